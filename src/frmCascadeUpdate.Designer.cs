namespace ObreLia.ProcesoExcelDJCP.UI
{
    partial class frmCascadeUpdate
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblDjcp = new System.Windows.Forms.Label();
            this.txtNewDjcp = new System.Windows.Forms.TextBox();
            this.btnActualizar = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblDjcp
            // 
            this.lblDjcp.AutoSize = true;
            this.lblDjcp.Location = new System.Drawing.Point(12, 12);
            this.lblDjcp.Name = "lblDjcp";
            this.lblDjcp.TabIndex = 0;
            // 
            // txtNewDjcp
            // 
            this.txtNewDjcp.Location = new System.Drawing.Point(12, 36);
            this.txtNewDjcp.Name = "txtNewDjcp";
            this.txtNewDjcp.Size = new System.Drawing.Size(200, 20);
            this.txtNewDjcp.TabIndex = 1;
            // 
            // btnActualizar
            // 
            this.btnActualizar.Location = new System.Drawing.Point(218, 32);
            this.btnActualizar.Name = "btnActualizar";
            this.btnActualizar.Size = new System.Drawing.Size(83, 27);
            this.btnActualizar.TabIndex = 2;
            this.btnActualizar.Text = "Actualizar";
            this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // frmCascadeUpdate
            // 
            this.AcceptButton = this.btnActualizar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(313, 71);
            this.Controls.Add(this.btnActualizar);
            this.Controls.Add(this.txtNewDjcp);
            this.Controls.Add(this.lblDjcp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCascadeUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Actualización en cascada";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblDjcp;
        private System.Windows.Forms.TextBox txtNewDjcp;
        private DevExpress.XtraEditors.SimpleButton btnActualizar;
    }
}
