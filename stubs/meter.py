#!/usr/bin/env python3
"""Stand-in for the water flow meter, a serial device these machines lack.

Opens a pseudo-terminal, links a name to it (COM1 in the current folder by default: Mono opens a
port name as a path) and answers the command set of ../shared/meter-protocol.md, keeping what is
set. Readings come from a text file, one a line ("T_in T_out flow power", then optionally the four
development fields), sent one a second and cycling while EM 1 and mode 3 or 6.

    python3 stubs/meter.py stubs/readings.txt [--link COM1] [--code WM] [--version 1.13]
"""
import argparse
import os
import pty
import select
import signal
import sys
import time
import tty

LOADER_VERSION = "1.00"


class Meter:
    def __init__(self, args, readings):
        self.args = args
        self.readings = readings
        self.index = 0
        self.latest = readings[0].split()
        self.loader = args.code == "WD"
        self.code = "WM" if self.loader else args.code  # the application's, once the loader is left
        self.mode = 1
        self.em = 0
        self.offset = 0
        self.saved_offset = 0
        self.wavelengths = args.wavelengths.split(",")
        self.active = 1
        self.global_factor = 1.0
        self.factors = [1.0] * len(self.wavelengths)
        self.low, self.high = 0.5, 10.0
        self.baud = 9600
        self.tubing = None if args.no_tubing else [2000, 10000]
        self.flash = {}
        self.next_reading = None

    def streaming(self):
        return not self.loader and self.em == 1 and self.mode in (3, 6)

    def reading(self):
        self.latest = self.readings[self.index % len(self.readings)].split()
        self.index += 1
        return "*" + " ".join(self.latest if self.mode == 6 else self.latest[:4])

    def factors_answer(self):
        return "* %.4f %.4f " % (self.global_factor, self.factors[self.active - 1])

    def answer(self, line):
        words = line.split()
        if not words:
            return None
        cmd, rest = words[0], words[1:]
        if cmd == "HP":
            return "*"
        if cmd == "VE":
            return "*" + ("WD" + LOADER_VERSION if self.loader else self.code + self.args.version)
        if cmd == "HI":
            return "* TH %s %s" % (self.args.serial, self.args.name)
        if self.loader:
            return self.loader_answer(cmd, rest)
        if cmd == "SX":
            return "*" + self.args.over_power
        if cmd == "EM" and rest:
            self.em = int(rest[0])
            return "*OK"
        if cmd == "CS" and rest:
            if rest[0] == "0":
                return "*%d" % self.mode
            self.mode = int(rest[0])
            return "*OK"
        if cmd == "OT":
            if rest == ["2"]:
                self.offset = round((float(self.latest[1]) - float(self.latest[0])) * 1000)
            elif rest[:1] == ["1"]:
                self.offset = int(rest[1])
            elif rest == ["3"]:
                return "*%d" % self.saved_offset
            return "*%d" % self.offset
        if cmd == "HC":
            self.saved_offset = self.offset
            return "*OK"
        if cmd == "AW":
            return "*DISCRETE %d %s" % (self.active, " ".join(self.wavelengths))
        if cmd == "WI" and rest:
            self.active = int(rest[0])
            return "*OK"
        if cmd == "CQ":
            if rest[:1] == ["1"]:
                self.global_factor = int(rest[1]) / 10000
            elif rest[:1] == ["2"]:
                self.factors[self.active - 1] = int(rest[1]) / 10000
            return self.factors_answer()
        if cmd == "CV":
            return "*%.3f" % self.low
        if cmd.startswith("CV"):
            self.low = int(cmd[2:]) / 1000
            return "*OK"
        if cmd == "FL" and rest:
            if rest[0] == "0":
                return "*%.3f %.3f" % (self.low, self.high)
            if rest[0] == "1":
                self.low = float(rest[1])
            else:
                self.high = float(rest[1])
            return "*OK"
        if cmd == "BD":
            if rest:
                self.baud = int(rest[0])
            return "*%d" % self.baud
        if cmd == "PM":
            if rest:
                self.tubing = [int(rest[0]), int(rest[1])]
                return "*OK"
            return "*No" if self.tubing is None else "*%d %d" % tuple(self.tubing)
        if cmd == "PMDV":
            length, diameter = self.tubing or [0, 0]
            return "*PMDV 0.050 %g %g" % (diameter / 1000000, length / 1000)
        if line == "DL 777":
            self.loader = True
            return None
        return "?"

    def loader_answer(self, cmd, rest):
        if cmd == "RF" and rest:
            address = int(rest[0], 16)
            return "*" + " ".join("%04X" % self.flash.get(address + 2 * k, 0xFFFF) for k in range(8))
        if cmd == "WF" and len(rest) == 9:
            address = int(rest[0], 16)
            for k in range(8):
                self.flash[address + 2 * k] = int(rest[1 + k], 16)
            return "*OK"
        if cmd == "DL" and rest == ["0"]:
            self.loader = False
            return "*OK"
        return "?"


def main():
    parser = argparse.ArgumentParser(description="Stand-in water flow meter on a pseudo-terminal")
    parser.add_argument("readings", help="text file, one reading a line")
    parser.add_argument("--link", default="COM1", help="name linked to the pseudo-terminal")
    parser.add_argument("--code", default="WM", help="device code that VE gives: WM, WD (loader) or another")
    parser.add_argument("--version", default="1.13", help="firmware version that VE gives")
    parser.add_argument("--serial", default="1234")
    parser.add_argument("--name", default="WFM-10")
    parser.add_argument("--over-power", default="1000", help="SX answer, watts")
    parser.add_argument("--wavelengths", default="1064nm,532nm,808nm")
    parser.add_argument("--no-tubing", action="store_true", help="PM answers No")
    args = parser.parse_args()
    with open(args.readings) as f:
        readings = [line for line in f.read().splitlines() if line.strip()]
    meter = Meter(args, readings)

    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave), args.link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    buffer = b""
    try:
        while True:
            if meter.streaming():
                if meter.next_reading is None:
                    meter.next_reading = time.monotonic() + 1
                if time.monotonic() >= meter.next_reading:
                    os.write(master, (meter.reading() + "\r\n").encode())
                    meter.next_reading += 1
            else:
                meter.next_reading = None
            if select.select([master], [], [], 0.05)[0]:
                buffer += os.read(master, 4096)
                while b"\r" in buffer:
                    frame, buffer = buffer.split(b"\r", 1)
                    reply = meter.answer(frame.decode(errors="replace").strip().lstrip("$"))
                    if reply is not None:
                        os.write(master, (reply + "\r\n").encode())
    finally:
        os.remove(args.link)


if __name__ == "__main__":
    main()
