/*
 * Enables visual styles, then runs Form1 on the message loop until it closes.
 */
using System;
using System.Windows.Forms;

namespace HexSiteTemplateManager
{
	static class Program
	{
		/// <summary>
		/// Programmets start.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new Form1());
		}
	}
}
