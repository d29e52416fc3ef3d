/*
 * Loads DJCP records from VencimientosDA when the form is constructed and shows them in a
 * DevExpress grid. The user can narrow the grid with a multi-field text search or restore the
 * first loaded set. A button column on each row lists the "interno" values of that DJCP's
 * caratulas and can export them to Excel. The row context menu opens a cascade-update dialog. Two
 * batch actions read an Excel sheet chosen by the user: one builds a DJCP-to-internos report from
 * column 0, the other treats columns 0 and 1 as old/new DJCP pairs for cascade updates. The shared
 * splash manager shows a wait form around slow calls, and finally blocks close it if it is still
 * visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alpha.UtilidadesCalnonix.GeneralLIb.Util;
using ObreLia.ProcesoExcelDJCP.DA;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections;
using Alpha.UtilidadesCalnonix.GeneralLIb.Models.Winforms;
using DevExpress.XtraSplashScreen;
using ObreLia.ProcesoExcelDJCP.Lib.Excel;
using RandomSolutions;

namespace ObreLia.ProcesoExcelDJCP.UI
{
    public partial class frmViewData : Form
    {
        /// <summary>
        /// Set once in the constructor; the clear-filter button rebinds it without querying DA
        /// again.
        /// </summary>
        private IEnumerable<DJCP> DefaultDataSource;
        private VencimientosDA DA;
        /// <summary>
        /// Row cap read from configuration; the text search reuses it, so results there have the
        /// same limit.
        /// </summary>
        int TopBase;
        public frmViewData(VencimientosDA DA)
        {
            InitializeComponent();
            this.DA = DA;
            // The query runs here, before Load, so a data-access failure is raised from the
            // constructor rather than from the Load handler.
            GetDjcps();
        }

        private void GetDjcps()
        {
            // A missing or non-numeric "TopBase" setting gives 500, "0" gives int.MaxValue (no
            // practical cap), and any other number, such as "200", is used as given.
            TopBase = int.TryParse(System.Configuration.ConfigurationManager.AppSettings["TopBase"], out int top)
              ? top == 0 ? int.MaxValue : top
              : 500;

            this.DefaultDataSource = DA.GetDjcp(TopBase);
        }

        /// <summary>
        /// The DJCP data is bound first; the button column is then appended, with its VisibleIndex
        /// set from the column count at that moment.
        /// </summary>
        private void frmViewData_Load(object sender, EventArgs e)
        {
            SetGridDataSource(DefaultDataSource);
            SetupGridButton();
        }

        private void SetupGridButton()
        {
            // ADD UNBOUND COL    
            var Col = gridVDjcp.Columns.AddField("Button");
            // Count already includes the new column, so Count - 1 makes it the last visible
            // column.
            Col.VisibleIndex = gridVDjcp.Columns.Count - 1;

            var rep = new RepositoryItemButtonEdit();

            // The repository item raises ButtonClick for any row's button; the handler works out
            // the row from the grid selection.
            rep.ButtonClick += Internos_ButtonClick;

            rep.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            rep.Buttons[0].Caption = "Internos";

            // Hiding the text editor leaves only the "Internos" glyph button in the cell.
            rep.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.gridCDjcp.RepositoryItems.Add(rep);
            Col.ColumnEdit = rep;
            Col.ShowButtonMode = ShowButtonModeEnum.ShowAlways;

            // The inner assignment sets ReadOnly to (Caption != "Button") and AllowEdit to its
            // negation. Every column with another caption becomes read-only and non-editable, and
            // a column captioned "Button" stays editable so its button can be pressed.
            gridVDjcp.Columns.ForEach(x => x.OptionsColumn.AllowEdit = !(x.OptionsColumn.ReadOnly =
                                            x.Caption != "Button"));
        }

        /// <summary>
        /// Any() and Count() each enumerate the source. An empty result shows "Sin resultados";
        /// three rows show "Mostrando 3.".
        /// </summary>
        private void SetGridDataSource(IEnumerable<DJCP> DataSource)
        {
            this.gridCDjcp.DataSource = DataSource;
            lblHowMuchShowing.Text = !DataSource.Any() ? "Sin resultados"
                : $"Mostrando {DataSource.Count()}.";
        }

        private void Internos_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                splashScreenManager1.ShowWaitForm();

                var SelectedRow = this.gridVDjcp.GetSelectedRows().FirstOrDefault();

                // A negative row handle is not a data row, for example the auto-filter row; the
                // handler stops, and the finally block closes the wait form.
                if (SelectedRow < 0) return;

                var DjcpName = this.gridVDjcp.GetRowCellValue(SelectedRow, "CodDJCP") as string;

                var Caratulas = DA.GetCaratulasByDjcp(DjcpName);

                // Closed before any message box so the prompt is not hidden behind the wait form.
                splashScreenManager1.CloseWaitForm();

                if (Caratulas.None())
                {
                    MessageBox.Show($"No hay internos para la DJCP {DjcpName}");
                    return;
                }

                // Internos are joined with ", ", e.g. "A1, B2.\n¿Exportar a excel?". Only a Yes
                // answer leads to the export.
                var PromptToExportToExcel = MessageBox.Show($"{string.Join(", ", Caratulas.Select(x => x.interno))}.\n¿Exportar a excel?", "Internos",
                                                            MessageBoxButtons.YesNo);

                if (PromptToExportToExcel != DialogResult.Yes)
                    return;

                ExportToExcel(Caratulas, DjcpName);
            }
            catch (Exception ex)
            {
                WinformsUtil.LogAndPromt(ex);
            }
            finally
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }
        /// <summary>
        /// Asks for a folder and writes the caratulas as Caratulas_{Djcp}.xlsx. If that file
        /// exists, a GUID replaces the DJCP in the name, e.g. Caratulas_&lt;guid&gt;.xlsx, so an
        /// existing file is not overwritten. On an IOException the user may retry, which calls this
        /// method again and shows a new folder dialog.
        /// </summary>
        private void ExportToExcel(IEnumerable<CaratulaSintia> Caratulas, string Djcp)
        {
            try
            {
                splashScreenManager1.ShowWaitForm();

                var Path = WinformsUtil.FileBrowserDialog();

                if (string.IsNullOrWhiteSpace(Path))
                {
                    MessageBox.Show("Ruta inválida", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Serialization happens before the file name is chosen, so a failure here writes
                // nothing.
                var bytes = Caratulas.ToExcel();

                var FinalName = File.Exists($@"{Path}\Caratulas_{Djcp}.xlsx")
                    ? $@"{Path}\Caratulas_{System.Guid.NewGuid()}.xlsx"
                    : $@"{Path}\Caratulas_{Djcp}.xlsx";

                File.WriteAllBytes(FinalName, bytes);

                GeneralUtil.OpenFolder(FinalName);
            }
            catch (IOException ex)
            {
                // Closed before the error and retry prompts; the recursive retry shows the wait
                // form again itself.
                splashScreenManager1.CloseWaitForm();
                WinformsUtil.LogAndPromt(ex, "Error al generar excel. Probablemente esté abierto el archivo.");

                if (MessageBox.Show("¿Reintentar generar reporte?", "Reintento.",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ExportToExcel(Caratulas, Djcp);
                }
            }
            catch (Exception ex)
            {
                splashScreenManager1.CloseWaitForm();
                WinformsUtil.LogAndPromt(ex, "Error al generar excel: ");
            }
            finally
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }

        /// <summary>
        /// Results come from DA limited to TopBase and are matched across the five listed fields.
        /// They replace the grid source, while DefaultDataSource stays unchanged for the
        /// clear-filter button.
        /// </summary>
        private void btnBuscarDJCP_Click(object sender, EventArgs e)
        {
            using (var prompt = new Prompt())
            {
                var TextToSearch = prompt.PromptForText("Buscar por DJCP, NCM, marca, modelo, origen:", "Buscar DJCP", 400, 150);
                // Cancelling the prompt leaves the grid as it is.
                if (prompt.DialogResult == DialogResult.OK)
                {
                    var Result = this.DA.GetDjcpByManyFields(TextToSearch, TopBase, new[] { "CodDJCP", "NCM", "Marca", "Modelo", "Origen" });
                    SetGridDataSource(Result);
                }
            }
        }

        private void btnClearFilter_Click(object sender, EventArgs e)
        {
            SetGridDataSource(this.DefaultDataSource);
        }

        /// <summary>
        /// Reads column 0 of the chosen sheet, skips blank cells and looks up the caratulas of each
        /// remaining DJCP. DJCPs without caratulas are left out of the report, so it can end up
        /// with no rows.
        /// </summary>
        private void btnReporteDjcp_Click(object sender, EventArgs e)
        {
            try
            {
                var FileName = WinformsUtil.OpenFileDialog(".xls", ".xlsx");

                if (string.IsNullOrWhiteSpace(FileName) || !File.Exists(FileName))
                    return;

                splashScreenManager1.ShowWaitForm();

                var ExcelFile = Shared.TryBuildExcel(FileName, splashScreenManager1);

                // TryBuildExcel returns null when the workbook can't be built; the finally block
                // then closes the wait form.
                if (ExcelFile == null)
                    return;

                if (ExcelFile.HasMoreThanOneSheet())
                {
                    // With several sheets the user picks one before the column is read.
                    Shared.SelectSheet(ExcelFile);
                }

                var DjcpColumnValues = ExcelFile.GetFullColumn(0);

                var DjcpInternos = new List<DjcpInternos>();

                var NoEmptyDJCP = DjcpColumnValues.Where(x => !string.IsNullOrWhiteSpace(x));

                foreach (var DjcpQuery in NoEmptyDJCP)
                {
                    // One DA query per non-blank cell, so a sheet with 300 DJCPs makes 300
                    // lookups.
                    var Caratulas = this.DA.GetCaratulasByDjcp(DjcpQuery);

                    if (Caratulas.None()) continue;

                    DjcpInternos.Add(new DjcpInternos
                    {
                        Djcp = DjcpQuery,
                        Internos = string.Join(", ", Caratulas.Select(x => x.interno))
                    });
                }

                splashScreenManager1.CloseWaitForm();

                ExportToExcel(DjcpInternos);
            }
            catch (Exception ex)
            {
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                WinformsUtil.LogAndPromt(ex);
            }
            finally
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }

        /// <summary>
        /// One report row per DJCP, with its internos joined into a single comma-separated string.
        /// </summary>
        class DjcpInternos
        {
            public string Djcp { get; set; }
            public string Internos { get; set; }
        }

        /// <summary>
        /// Same folder, collision and retry handling as the caratula export, but with the fixed
        /// base name ReporteCaratulasDjcp and without wait-form calls; the caller has already
        /// closed it.
        /// </summary>
        private void ExportToExcel(IEnumerable<DjcpInternos> DjcpCaratulas)
        {
            try
            {
                var Path = WinformsUtil.FileBrowserDialog();

                if (string.IsNullOrWhiteSpace(Path))
                {
                    MessageBox.Show("Ruta inválida", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                var bytes = DjcpCaratulas.ToExcel();

                var FinalFileName = File.Exists($@"{Path}\ReporteCaratulasDjcp.xlsx")
                    ? $@"{Path}\ReporteCaratulasDjcp_{Guid.NewGuid()}.xlsx"
                    : $@"{Path}\ReporteCaratulasDjcp.xlsx";

                File.WriteAllBytes(FinalFileName, bytes);

                GeneralUtil.OpenFolder(FinalFileName);
            }
            catch (IOException ex)
            {
                WinformsUtil.LogAndPromt(ex, "Error al generar excel. Probablemente esté abierto el archivo.");

                if (MessageBox.Show("¿Reintentar generar reporte?", "Reintento.",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ExportToExcel(DjcpCaratulas);
                }
            }
            catch (Exception ex)
            {
                WinformsUtil.LogAndPromt(ex, "Error al generar excel: ");
            }
        }

        private void gridVDjcp_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            GridView view = sender as GridView;

            // Only the row menu is replaced, by a single cascade-update item; other grid menus
            // keep their default items.
            if (e.MenuType == GridMenuType.Row)
            {
                // The handle comes from the hit test, so the item refers to the right-clicked row
                // rather than to the selection.
                var rowHandle = e.HitInfo.RowHandle;
                e.Menu.Items.Clear();
                var item = CreateMenuItemCascadeUpdate(view, rowHandle);
                item.BeginGroup = true;
                e.Menu.Items.Add(item);
            }
        }
        /// <summary>
        /// The item's checked state mirrors the view's AllowCellMerge option. Tag carries the row's
        /// CodDJCP value for the click handler.
        /// </summary>
        DXMenuCheckItem CreateMenuItemCascadeUpdate(GridView view, int rowHandle)
        {
            DXMenuCheckItem item = new DXMenuCheckItem("Actualización &en cascada", view.OptionsView.AllowCellMerge, null, OnCascadeUpdateClick);
            var DJCP = view.GetRowCellValue(rowHandle, "CodDJCP");
            item.Tag = DJCP;
            return item;
        }

        void OnCascadeUpdateClick(object sender, EventArgs e)
        {
            // A Tag that is not a string yields null here, and that null is passed on to the
            // lookup.
            var DJCP = (sender as DXMenuCheckItem).Tag as string;

            var Caratulas = this.DA.GetCaratulasByDjcp(DJCP);

            // The dialog opens only for a DJCP that has caratulas; it is modal, so this grid is
            // not reloaded while it is open.
            if (Caratulas.None())
            {
                MessageBox.Show($"No hay internos para la DJCP {DJCP}");
                return;
            }
            frmCascadeUpdate Frm = new frmCascadeUpdate(this.DA, DJCP);
            Frm.ShowDialog();
        }

        /// <summary>
        /// Pairs each cell in column 0 (current DJCP) with the cell at the same index in column 1
        /// (new DJCP) and sums the counts CascadeUpdate returns. For the pairs (A,B), (C,blank) and
        /// (D,E), where D has no caratulas, only A→B is updated.
        /// </summary>
        private void btnMassiveReplace_Click(object sender, EventArgs e)
        {
            try
            {
                var FileName = WinformsUtil.OpenFileDialog(".xls", ".xlsx");

                if (string.IsNullOrWhiteSpace(FileName) || !File.Exists(FileName))
                    return;

                splashScreenManager1.ShowWaitForm();

                var ExcelFile = Shared.TryBuildExcel(FileName, splashScreenManager1);

                if (ExcelFile == null)
                    return;

                if (ExcelFile.HasMoreThanOneSheet())
                {
                    Shared.SelectSheet(ExcelFile);
                }

                var RowsAffectedCount = 0;

                var OriginalDjcpColumnValues = ExcelFile.GetFullColumn(0);
                // Indexing assumes column 1 has at least as many entries as column 0; otherwise
                // the index throws and the catch logs it.
                var NewDjcpColumnValues = ExcelFile.GetFullColumn(1);

                for (int i = 0; i < OriginalDjcpColumnValues.Count; i++)
                {
                    var OriginalDJCP = OriginalDjcpColumnValues[i];
                    var NewDJCP = NewDjcpColumnValues[i];

                    // A blank new value means the row is skipped, so a DJCP is never replaced by
                    // an empty string.
                    if (!string.IsNullOrWhiteSpace(NewDJCP))
                    {
                        var Caratulas = this.DA.GetCaratulasByDjcp(OriginalDJCP);

                        if (Caratulas.Any())
                        {
                            RowsAffectedCount += this.DA.CascadeUpdate(OriginalDJCP, NewDJCP);
                        }
                    }
                }

                // Closed before the summary so the message box is visible; the grid data is not
                // refreshed after the updates.
                splashScreenManager1.CloseWaitForm();

                MessageBox.Show($"Se actualizó la DJCP en {RowsAffectedCount} artículos.",
                    "Ok!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                WinformsUtil.LogAndPromt(ex);
            }
            finally
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }
    }
}
