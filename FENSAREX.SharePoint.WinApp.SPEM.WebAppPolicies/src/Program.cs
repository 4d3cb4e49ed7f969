using System;
using System.Windows.Forms;

namespace FENSAREX.SharePoint.WinApp.SPEM.WebAppPolicies
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
