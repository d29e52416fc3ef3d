// Stand-in for the Alpha.UtilidadesCalnonix.GeneralLIb library: the members that the project calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Alpha.UtilidadesCalnonix.GeneralLIb.Util
{
    public static class WinformsUtil
    {
        public static void LogAndPromt(Exception ex)
        {
            LogAndPromt(ex, "Ocurrió un error.");
        }

        // Appends the date and the exception to error.log beside the program, then shows the message.
        public static void LogAndPromt(Exception ex, string message)
        {
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "error.log"), $"{DateTime.Now}: {ex}{Environment.NewLine}");
            MessageBox.Show($"{message}{Environment.NewLine}{ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // The chosen folder, or null. The dialog starts at the working folder.
        public static string FileBrowserDialog()
        {
            using (var Dialog = new FolderBrowserDialog { SelectedPath = Environment.CurrentDirectory })
            {
                return Dialog.ShowDialog() == DialogResult.OK ? Dialog.SelectedPath : null;
            }
        }

        // The chosen file, or null. The dialog starts at the working folder.
        public static string OpenFileDialog(params string[] extensions)
        {
            var Pattern = string.Join(";", extensions.Select(x => "*" + x));
            using (var Dialog = new OpenFileDialog { Filter = $"Excel ({Pattern})|{Pattern}", InitialDirectory = Environment.CurrentDirectory })
            {
                return Dialog.ShowDialog() == DialogResult.OK ? Dialog.FileName : null;
            }
        }
    }

    public static class GeneralUtil
    {
        // Asks the desktop to open the folder that holds the file.
        public static void OpenFolder(string filePath)
        {
            var Folder = Path.GetDirectoryName(filePath.Replace('\\', Path.DirectorySeparatorChar));
            Process.Start(new ProcessStartInfo("xdg-open", $"\"{Folder}\"") { UseShellExecute = false });
        }

        public static bool None<T>(this IEnumerable<T> source)
        {
            return !source.Any();
        }
    }
}

namespace Alpha.UtilidadesCalnonix.GeneralLIb.Models.Winforms
{
    public class Prompt : Form
    {
        // Shows the text, a text box and "Aceptar"; DialogResult is OK only when accepted.
        public string PromptForText(string text, string caption, int width, int height)
        {
            Text = caption;
            Size = new System.Drawing.Size(width, height);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            var Box = new TextBox { Left = 10, Top = 35, Width = width - 40 };
            var Accept = new Button { Left = width - 110, Top = 65, Text = "Aceptar", DialogResult = DialogResult.OK };
            Controls.Add(new Label { Left = 10, Top = 10, Width = width - 40, Text = text });
            Controls.Add(Box);
            Controls.Add(Accept);
            AcceptButton = Accept;
            ShowDialog();
            return Box.Text;
        }
    }
}
