namespace ObreLia.ProcesoExcelDJCP.UI
{
    partial class frmViewData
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
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmViewData));
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(WaitForm1), true, false);
            this.gridCDjcp = new DevExpress.XtraGrid.GridControl();
            this.gridVDjcp = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblHowMuchShowing = new System.Windows.Forms.Label();
            this.btnBuscarDJCP = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearFilter = new DevExpress.XtraEditors.SimpleButton();
            this.btnReporteDjcp = new DevExpress.XtraEditors.SimpleButton();
            this.btnMassiveReplace = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridCDjcp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridVDjcp)).BeginInit();
            this.SuspendLayout();
            // 
            // splashScreenManager1
            // 
            this.splashScreenManager1.ClosingDelay = 500;
            // 
            // gridCDjcp
            // 
            this.gridCDjcp.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.RelationName = "Level1";
            this.gridCDjcp.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridCDjcp.Location = new System.Drawing.Point(0, 0);
            this.gridCDjcp.MainView = this.gridVDjcp;
            this.gridCDjcp.Name = "gridCDjcp";
            this.gridCDjcp.Size = new System.Drawing.Size(800, 450);
            this.gridCDjcp.TabIndex = 0;
            this.gridCDjcp.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridVDjcp});
            // 
            // gridVDjcp
            // 
            this.gridVDjcp.GridControl = this.gridCDjcp;
            this.gridVDjcp.Name = "gridVDjcp";
            this.gridVDjcp.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridVDjcp.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridVDjcp.OptionsCustomization.AllowRowSizing = true;
            this.gridVDjcp.OptionsFind.FindDelay = 100;
            this.gridVDjcp.OptionsView.ShowAutoFilterRow = true;
            this.gridVDjcp.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridVDjcp_PopupMenuShowing);
            // 
            // lblHowMuchShowing
            // 
            this.lblHowMuchShowing.AutoSize = true;
            this.lblHowMuchShowing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHowMuchShowing.Location = new System.Drawing.Point(619, 9);
            this.lblHowMuchShowing.Name = "lblHowMuchShowing";
            this.lblHowMuchShowing.Size = new System.Drawing.Size(74, 13);
            this.lblHowMuchShowing.TabIndex = 1;
            this.lblHowMuchShowing.Text = "Mostrando: ";
            // 
            // btnBuscarDJCP
            // 
            this.btnBuscarDJCP.Image = ((System.Drawing.Image)(resources.GetObject("btnBuscarDJCP.Image")));
            this.btnBuscarDJCP.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnBuscarDJCP.Location = new System.Drawing.Point(530, 2);
            this.btnBuscarDJCP.Name = "btnBuscarDJCP";
            this.btnBuscarDJCP.Size = new System.Drawing.Size(83, 27);
            this.btnBuscarDJCP.TabIndex = 2;
            this.btnBuscarDJCP.Text = "Buscar";
            this.btnBuscarDJCP.Click += new System.EventHandler(this.btnBuscarDJCP_Click);
            // 
            // btnClearFilter
            // 
            this.btnClearFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnClearFilter.Image")));
            this.btnClearFilter.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnClearFilter.Location = new System.Drawing.Point(497, 2);
            this.btnClearFilter.Name = "btnClearFilter";
            this.btnClearFilter.Size = new System.Drawing.Size(27, 27);
            this.btnClearFilter.TabIndex = 3;
            this.btnClearFilter.Click += new System.EventHandler(this.btnClearFilter_Click);
            // 
            // btnReporteDjcp
            // 
            this.btnReporteDjcp.Image = ((System.Drawing.Image)(resources.GetObject("btnReporteDjcp.Image")));
            this.btnReporteDjcp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnReporteDjcp.Location = new System.Drawing.Point(400, 2);
            this.btnReporteDjcp.Name = "btnReporteDjcp";
            this.btnReporteDjcp.Size = new System.Drawing.Size(91, 27);
            this.btnReporteDjcp.TabIndex = 4;
            this.btnReporteDjcp.Text = "Internos";
            this.btnReporteDjcp.Click += new System.EventHandler(this.btnReporteDjcp_Click);
            // 
            // btnMassiveReplace
            // 
            this.btnMassiveReplace.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnMassiveReplace.ImageUri.Uri = "Refresh;Size16x16";
            this.btnMassiveReplace.Location = new System.Drawing.Point(303, 2);
            this.btnMassiveReplace.Name = "btnMassiveReplace";
            this.btnMassiveReplace.Size = new System.Drawing.Size(91, 27);
            this.btnMassiveReplace.TabIndex = 5;
            this.btnMassiveReplace.Text = "Reemplazo";
            this.btnMassiveReplace.Click += new System.EventHandler(this.btnMassiveReplace_Click);
            // 
            // frmViewData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.btnMassiveReplace);
            this.Controls.Add(this.btnReporteDjcp);
            this.Controls.Add(this.btnClearFilter);
            this.Controls.Add(this.btnBuscarDJCP);
            this.Controls.Add(this.lblHowMuchShowing);
            this.Controls.Add(this.gridCDjcp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmViewData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Datos actuales";
            this.Load += new System.EventHandler(this.frmViewData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridCDjcp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridVDjcp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridCDjcp;
        private DevExpress.XtraGrid.Views.Grid.GridView gridVDjcp;
        private System.Windows.Forms.Label lblHowMuchShowing;
        private DevExpress.XtraEditors.SimpleButton btnBuscarDJCP;
        private DevExpress.XtraEditors.SimpleButton btnClearFilter;
        private DevExpress.XtraEditors.SimpleButton btnReporteDjcp;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private DevExpress.XtraEditors.SimpleButton btnMassiveReplace;
    }
}
