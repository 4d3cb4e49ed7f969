using System;
using System.Windows.Forms;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
    static class Program
    {
        /// <summary>
        /// Set by the "/novalidation" argument. The wizard then takes the administrator and
        /// database pages as entered, without looking up the account or the database server.
        /// </summary>
        internal static bool NoValidation = false;

        [STAThread]
        static void Main(string[] args)
        {
            foreach (string arg in args)
            {
                if (string.Equals(arg, "/novalidation", StringComparison.OrdinalIgnoreCase))
                {
                    NoValidation = true;
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
