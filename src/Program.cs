/*
 * Entry point: Main sets up visual styles and text rendering, makes one more startup call, then
 * runs Form1 until it closes. RM reads texts from the CaldeBex.Strings resources, and LoadProduct
 * reads Product.xml from the program folder.
 */
using System;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace CaldeBex
{
	internal static class Program
	{
		internal static readonly System.Resources.ResourceManager RM = new System.Resources.ResourceManager("CaldeBex.Strings", typeof(Program).Assembly, typeof(System.Resources.ResXResourceSet));

		// The product's data (title, version, links, offer) ships beside the program as Product.xml.
		internal static Product LoadProduct()
		{
			// A missing or malformed Product.xml throws here; the using block closes the file
			// either way.
			using (System.IO.FileStream stream = System.IO.File.OpenRead(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Product.xml")))
			{
				return (Product)new XmlSerializer(typeof(Product)).Deserialize(stream);
			}
		}

		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			PBEH6rJENkYhZxdKVj.lgS81VB8SHMfjBida5.MjGhL1vzR3QDs();
			Application.Run(new Form1());
		}
	}
}
