/*
 * Starts the EBICS admin window: it allows TLS 1.0 to 1.2, sets up Windows Forms rendering, then
 * opens the admin form on the contact folder that EbicsCmdHelper.GetContactFolder picks.
 */
using System;
using System.Windows.Forms;

namespace EbicsAdmin
{
	static class EbicsAdminMain
	{
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// This is set before any network use so that later connections can negotiate these
			// protocols.
			System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls |
															  System.Net.SecurityProtocolType.Tls11 |
															  System.Net.SecurityProtocolType.Tls12;
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.DoEvents();

			EbicsCmd.EbicsCmdHelper hHelper = new EbicsCmd.EbicsCmdHelper(new Subsembly.AppBase.AppArgs(),null);
			Application.Run(new Subsembly.EBICS.Admin.EbicsAdminForm(hHelper.GetContactFolder(),true));
		}
	}
}
