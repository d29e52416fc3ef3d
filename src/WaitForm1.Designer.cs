namespace ObreLia.ProcesoExcelDJCP.UI
{
    partial class WaitForm1
    {
        private void InitializeComponent()
        {
            this.lblEspere = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblEspere
            // 
            this.lblEspere.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEspere.Name = "lblEspere";
            this.lblEspere.Text = "Por favor espere...";
            this.lblEspere.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // WaitForm1
            // 
            this.ClientSize = new System.Drawing.Size(220, 60);
            this.Controls.Add(this.lblEspere);
            this.Name = "WaitForm1";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblEspere;
    }
}
