using System;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace CaldeBex
{
	internal static class Program
	{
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
