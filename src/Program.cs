/*
 * Starts the Windows Forms app: it reads the "Vencimientos" connection string from the config
 * file, builds one VencimientosDA with it, and runs frmViewData over it until that form closes.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using ObreLia.ProcesoExcelDJCP.DA;
using ObreLia.ProcesoExcelDJCP.UI;

namespace ObreLia.ProcesoExcelDJCP
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var DA = new VencimientosDA(ConfigurationManager.ConnectionStrings["Vencimientos"].ConnectionString);
            Application.Run(new frmViewData(DA));
        }
    }
}
