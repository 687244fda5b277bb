using System.Windows.Forms;

namespace WaterMeter
{
	public partial class TextTerminal : Form
	{
		public TextTerminal(Main main)
		{
			InitializeComponent();
			SendToCOM.KeyPress += new KeyPressEventHandler(main.Stream);
		}

		/// <summary>
		/// Main creates the terminal once, so closing it by the user only hides it.
		/// </summary>
		private void TextTerminal_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}
	}
}
