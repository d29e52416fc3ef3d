/*
 * xUnit tests that drive frmViewData and VencimientosDA against a local MySQL test database. The
 * constructor empties and reseeds both tables, moves the working folder to a fresh temporary
 * directory, starts a timer and opens the form. Each tick finds the newest modal window, records
 * its message or title in Seen, and answers it with the next queued action. Tests queue their
 * answers with Answer before the click that opens the dialogs, then check the grid, the files
 * written and Seen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dapper;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MiniExcelLibs;
using MySqlConnector;
using ObreLia.ProcesoExcelDJCP.DA;
using ObreLia.ProcesoExcelDJCP.UI;
using Xunit;

// Each test runs frmViewData over the tests' own database; a timer answers its dialogs in order.
public class FormTests : IDisposable
{
    const string ConnectionString = "Server=localhost;Database=VencimientosTest;User ID=vencimientos;Password=vencimientos";
    readonly VencimientosDA DA = new VencimientosDA(ConnectionString);
    readonly List<string> Seen = new List<string>();
    readonly Queue<Action<Form>> Answers = new Queue<Action<Form>>();
    /// <summary>
    /// A Windows Forms timer, so ticks run on the UI thread even while a modal dialog's loop is
    /// running.
    /// </summary>
    readonly Timer Timer = new Timer { Interval = 100 };
    /// <summary>
    /// xUnit builds one instance per test, so each test gets its own folder and no files mix.
    /// </summary>
    readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
    readonly frmViewData Frm;

    public FormTests()
    {
        using (var Connection = new MySqlConnection(ConnectionString))
        {
            // Every test starts from the same data: codes A1, B1 and C1, with I1 and I2 on A1, I3
            // on B1 and nothing on C1.
            Connection.Execute("DELETE FROM CaratulaSintia; DELETE FROM DJCP");
            Connection.Execute("INSERT INTO DJCP VALUES (@CodDJCP, @NCM, @Marca, @Modelo, @Origen)", new[]
            {
                new DJCP { CodDJCP = "A1", NCM = "8471", Marca = "Acme", Modelo = "X200", Origen = "China" },
                new DJCP { CodDJCP = "B1", NCM = "8528", Marca = "Bolt", Modelo = "Y300", Origen = "Brasil" },
                new DJCP { CodDJCP = "C1", NCM = "9018", Marca = "Cruz", Modelo = "Z400", Origen = "Chile" },
            });
            Connection.Execute("INSERT INTO CaratulaSintia VALUES (@interno, @DJCP)", new[]
            {
                new CaratulaSintia { interno = "I1", DJCP = "A1" },
                new CaratulaSintia { interno = "I2", DJCP = "A1" },
                new CaratulaSintia { interno = "I3", DJCP = "B1" },
            });
        }
        // The file and folder dialogs open at the working folder, so pointing it at Dir makes
        // accepted dialogs read and write there.
        Environment.CurrentDirectory = Dir;
        Form Last = null;
        Timer.Tick += (s, e) =>
        {
            var Top = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
            // Last keeps one window from being answered twice, since the answer is posted and the
            // window stays open until it runs.
            if (Top == null || Top == Last) return;
            Last = Top;
            // For a message box, the text comes from the private msgbox_text field by reflection;
            // other dialogs are recorded by their title.
            Seen.Add(Top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(Top) as string ?? Top.Text);
            // With nothing queued, the dialog is cancelled, so an unexpected prompt cannot hang
            // the test.
            var Answer = Answers.Count > 0 ? Answers.Dequeue() : Say(DialogResult.Cancel);
            // BeginInvoke runs the answer after the tick returns, on the dialog's own message
            // loop.
            Top.BeginInvoke((Action)(() => Answer(Top)));
        };
        Timer.Start();
        Frm = new frmViewData(DA);
        Frm.Show();
    }

    /// <summary>
    /// The timer stops before the form is disposed, and the folder goes with every file the test
    /// wrote.
    /// </summary>
    public void Dispose()
    {
        Timer.Dispose();
        Frm.Dispose();
        Directory.Delete(Dir, true);
    }

    /// <summary>
    /// Setting DialogResult on a modal form closes it with that result.
    /// </summary>
    static Action<Form> Say(DialogResult Result) => x => x.DialogResult = Result;

    // Types into the dialog's text box or file name, if it has one, and accepts it.
    static Action<Form> Enter(string Text) => x =>
    {
        // Only a plain TextBox or an editable ComboBox counts. With Text null, the dialog is
        // accepted with its box as it stands, cleared or as offered.
        var Box = x.Controls.Cast<Control>().FirstOrDefault(c => c.GetType() == typeof(TextBox) || c is ComboBox Combo && Combo.DropDownStyle == ComboBoxStyle.DropDown);
        if (Box != null) Box.Text = Text;
        // The first button captioned OK, Open, Aceptar or Actualizar is clicked; without one,
        // First throws inside the answer.
        x.Controls.OfType<Button>().First(b => new[] { "OK", "Open", "Aceptar", "Actualizar" }.Contains(b.Text)).PerformClick();
    };

    void Answer(params Action<Form>[] Steps) => Array.ForEach(Steps, Answers.Enqueue);

    /// <summary>
    /// Invokes a private instance method by name, so that handlers can be driven without real mouse
    /// input.
    /// </summary>
    static object Call(object Target, string Method, params object[] Args) =>
        Target.GetType().GetMethod(Method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Target, Args);

    GridControl Grid => (GridControl)Frm.Controls["gridCDjcp"];

    /// <summary>
    /// The CodDJCP cell of each row, joined with commas, for example "A1,B1,C1" after seeding.
    /// </summary>
    string Codes() => string.Join(",", Grid.Rows.Cast<DataGridViewRow>().Select(x => x.Cells["CodDJCP"].Value));

    void Click(string Button) => ((Button)Frm.Controls[Button]).PerformClick();

    string WriteExcel(object Sheets)
    {
        var FileName = Path.Combine(Dir, "in.xlsx");
        // With printHeader false, the first item is the first row, so column A holds only the
        // codes.
        MiniExcel.SaveAs(FileName, Sheets, printHeader: false);
        return FileName;
    }

    [Fact]
    public void StartListsRowsWithReadOnlyDataAndButtonColumnLast()
    {
        Assert.Equal("A1,B1,C1", Codes());
        Assert.Equal("Mostrando 3.", Frm.Controls["lblHowMuchShowing"].Text);
        var Button = Grid.Columns["Button"];
        // The check is on display order, not collection order.
        Assert.Equal(Grid.Columns.Count - 1, Button.DisplayIndex);
        Grid.CurrentCell = Grid[0, 0];
        // BeginEdit gives false because OnCellBeginEdit cancels the edit on a read-only column.
        Assert.False(Grid.BeginEdit(false));
    }

    [Fact]
    public void DataAccessLimitsSearchesEachFieldAndMovesItems()
    {
        Assert.Equal(2, DA.GetDjcp(2).Count);
        var Fields = new[] { "CodDJCP", "NCM", "Marca", "Modelo", "Origen" };
        // Each search hits exactly one row through a different field; "a1" and "CRUZ" show that
        // the test expects case to be ignored.
        foreach (var Search in new[] { "a1", "8528", "CRUZ", "x200", "bras" })
        {
            Assert.Single(DA.GetDjcpByManyFields(Search, 500, Fields));
        }
        // "1" is in every code, so the limit of 2 is what cuts the result.
        Assert.Equal(2, DA.GetDjcpByManyFields("1", 2, Fields).Count);
        Assert.Empty(DA.GetCaratulasByDjcp("C1"));
        // I1 and I2 move from A1 to Z9.
        Assert.Equal(2, DA.CascadeUpdate("A1", "Z9"));
        Assert.Equal(new[] { "I1", "I2" }, DA.GetCaratulasByDjcp("Z9").Select(x => x.interno));
    }

    [Fact]
    public void BuscarFiltersCancelKeepsAndLimpiarRestores()
    {
        // The first Buscar gets "bras", which matches only Brasil, that is B1. The second Buscar
        // is cancelled, and the filter stays.
        Answer(Enter("bras"), Say(DialogResult.Cancel));
        Click("btnBuscarDJCP");
        Assert.Equal("B1", Codes());
        Click("btnBuscarDJCP");
        Assert.Equal("B1", Codes());
        // Limpiar brings back all three rows.
        Click("btnClearFilter");
        Assert.Equal("A1,B1,C1", Codes());
    }

    [Fact]
    public void InternosButtonListsAndExportsOrRejectsCancelledFolder()
    {
        var Column = Grid.Columns["Button"].Index;
        // Answers in order: Yes to export the items of A1, then the folder as offered. On the
        // second click: Yes again, Cancel for the folder, and OK on the invalid-path message.
        Answer(Say(DialogResult.Yes), Enter(null), Say(DialogResult.Yes), Say(DialogResult.Cancel), Say(DialogResult.OK));
        // Row 0 is A1, whose items are I1 and I2.
        Call(Grid, "OnCellClick", new DataGridViewCellEventArgs(Column, 0));
        Assert.Equal("I1, I2.\n¿Exportar a excel?", Seen[0]);
        Assert.Equal(new[] { "I1", "I2" }, MiniExcel.Query<CaratulaSintia>(Path.Combine(Dir, "Caratulas_A1.xlsx")).Select(x => x.interno));
        Call(Grid, "OnCellClick", new DataGridViewCellEventArgs(Column, 0));
        Assert.Equal("Ruta inválida", Seen.Last());
    }

    [Fact]
    public void ReporteListsCodesWithItems()
    {
        // Column A reads A1, blank, C1, B1. The report keeps only A1 and B1, as C1 has no items.
        var FileName = WriteExcel(new[] { new { A = "A1" }, new { A = "" }, new { A = "C1" }, new { A = "B1" } });
        // The first answer is the file to open; the second accepts the output folder as offered.
        Answer(Enter(FileName), Enter(null));
        Click("btnReporteDjcp");
        var Rows = MiniExcel.Query(Path.Combine(Dir, "ReporteCaratulasDjcp.xlsx"), true).Cast<IDictionary<string, object>>();
        Assert.Equal(new[] { "A1: I1, I2", "B1: I3" }, Rows.Select(x => $"{x["Djcp"]}: {x["Internos"]}"));
    }

    [Fact]
    public void ReemplazoMovesItemsOfTheSelectedSheet()
    {
        // Column A holds the old code and column B the new one; in Hoja2, B1 has a blank
        // replacement.
        var FileName = WriteExcel(new Dictionary<string, object>
        {
            ["Hoja1"] = new[] { new { A = "A1", B = "X1" } },
            ["Hoja2"] = new[] { new { A = "A1", B = "A2" }, new { A = "B1", B = "" }, new { A = "C1", B = "C2" } },
        });
        // The sheet prompt gets Hoja2, then OK closes the result message.
        Answer(Enter(FileName), Enter("Hoja2"), Say(DialogResult.OK));
        Click("btnMassiveReplace");
        // Only A1 to A2 moves items (I1, I2): B1 is skipped for its blank replacement, and C1 has
        // no items.
        Assert.Equal("Se actualizó la DJCP en 2 artículos.", Seen.Last());
        Assert.Equal(2, DA.GetCaratulasByDjcp("A2").Count);
        Assert.Single(DA.GetCaratulasByDjcp("B1"));
    }

    [Fact]
    public void UnreadableFileOnlyTellsSo()
    {
        var FileName = Path.Combine(Dir, "bad.xlsx");
        File.WriteAllText(FileName, "no es excel");
        // An unreadable file gives only the file picker and one error message, two dialogs in all.
        Answer(Enter(FileName), Say(DialogResult.OK));
        Click("btnReporteDjcp");
        Assert.StartsWith("No se pudo leer el archivo excel.", Seen.Last());
        Assert.Equal(2, Seen.Count);
    }

    [Fact]
    public void CascadeUpdateAsksForCodeAndMovesItems()
    {
        var Args = new PopupMenuShowingEventArgs(GridMenuType.Row, 0);
        // The menu handler is called directly for row 0 (A1) and leaves a single check item.
        Call(Frm, "gridVDjcp_PopupMenuShowing", Grid.MainView, Args);
        var Item = (DXMenuCheckItem)Args.Menu.Items.Single();
        // A blank code is refused first and its message is closed; then A9 moves the two items of
        // A1.
        Answer(Enter(" "), Say(DialogResult.OK), Enter("A9"), Say(DialogResult.OK));
        Call(Frm, "OnCascadeUpdateClick", Item, EventArgs.Empty);
        Assert.Equal(new[] { "Actualización en cascada", "Ingrese la nueva DJCP.", "Actualización en cascada", "Se actualizó la DJCP en 2 artículos." }, Seen);
        Assert.Equal(2, DA.GetCaratulasByDjcp("A9").Count);
        // With Tag set to C1, the same item now points at a code with no items, and only a message
        // comes up.
        Item.Tag = "C1";
        Call(Frm, "OnCascadeUpdateClick", Item, EventArgs.Empty);
        Assert.Equal("No hay internos para la DJCP C1", Seen.Last());
    }
}
