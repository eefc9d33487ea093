using System;
using System.Net;
using System.Windows.Forms;

namespace DataPopulation
{
	//##########################################################################
	//#                              Program                                   #
	//##########################################################################

	internal static class Program
	{
		/// <summary>
		/// Takes the PWA site's URL, for example http://localhost:8080/pwa, points the proxies at
		/// its PSI services and runs the Cleanup dialog.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			string		siteUrl;

			if(args.Length != 1)
			{
				MessageBox.Show("Usage: DataPopulation.exe <PWA site URL>");
				return;
			}
			siteUrl = args[0].TrimEnd('/');
			Helper.resource.Url = siteUrl + "/_vti_bin/psi/resource.asmx";
			Helper.resource.Credentials = CredentialCache.DefaultCredentials;
			Helper.project.Url = siteUrl + "/_vti_bin/psi/project.asmx";
			Helper.project.Credentials = CredentialCache.DefaultCredentials;

			Application.EnableVisualStyles();
			Application.Run(new CleanupDlg());
		}
	}
}
