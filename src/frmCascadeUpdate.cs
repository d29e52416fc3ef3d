/*
 * A dialog that moves every CaratulaSintia row from one DJCP code to a code the user types. The
 * constructor keeps the data access and the old code and shows that code in the label. The
 * Actualizar button runs VencimientosDA.CascadeUpdate, reports how many rows moved, and closes.
 */
using System;
using System.Windows.Forms;
using Alpha.UtilidadesCalnonix.GeneralLIb.Util;
using ObreLia.ProcesoExcelDJCP.DA;

namespace ObreLia.ProcesoExcelDJCP.UI
{
    public partial class frmCascadeUpdate : Form
    {
        private VencimientosDA DA;
        private string DJCP;
        public frmCascadeUpdate(VencimientosDA DA, string DJCP)
        {
            InitializeComponent();
            this.DA = DA;
            this.DJCP = DJCP;
            lblDjcp.Text = $"DJCP a reemplazar: {DJCP}";
        }

        private void btnActualizar_Click(object sender, EventArgs e)
        {
            try
            {
                // A blank code changes nothing, as Reemplazo skips blank replacements.
                if (string.IsNullOrWhiteSpace(txtNewDjcp.Text))
                {
                    MessageBox.Show("Ingrese la nueva DJCP.");
                    return;
                }

                // The typed text goes in untrimmed, so a code with spaces around it is stored as
                // typed.
                var RowsAffectedCount = this.DA.CascadeUpdate(DJCP, txtNewDjcp.Text);

                MessageBox.Show($"Se actualizó la DJCP en {RowsAffectedCount} artículos.",
                    "Ok!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            catch (Exception ex)
            {
                // On a failure the form stays open, so the user can try again.
                WinformsUtil.LogAndPromt(ex);
            }
        }
    }
}
