/*
 * The wait form that SplashScreenManager shows: a centered "Por favor espere..." label.
 */
using DevExpress.XtraWaitForm;

namespace ObreLia.ProcesoExcelDJCP.UI
{
    public partial class WaitForm1 : WaitForm
    {
        public WaitForm1()
        {
            InitializeComponent();
        }
    }
}
