/*
 * Turns on visual styles and GDI+-compatible text defaults before any window exists, then runs the
 * message loop with FormMain as the main form.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace FENSAREX.SharePoint.WinApp.SPEM.Remover {
    static class Program {
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
