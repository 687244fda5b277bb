/*
 * Shows Main's manufacturer and product names above the text it is given.
 */
using System.Windows.Forms;

namespace WaterMeter
{
	public partial class About : Form
	{
		public About(string text)
		{
			InitializeComponent();
			ManufactureLabel.Text = Main.ManufactureName;
			ProductLabel.Text = Main.ProdName;
			AboutText.Text = text;
		}
	}
}
