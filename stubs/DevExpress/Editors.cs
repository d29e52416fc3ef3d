// Stand-in for DevExpress editors, menus, splash screen and wait form: the members that frmViewData,
// its designer and the project's forms call, on Windows Forms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
}

namespace DevExpress.Utils.Menu
{
    public class DXPopupMenu
    {
        public List<DXMenuItem> Items { get; } = new List<DXMenuItem>();
    }

    public class DXMenuItem
    {
        internal EventHandler Click;
        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
    }

    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler click)
        {
            Caption = caption;
            Checked = check;
            Image = image;
            Click = click;
        }

        public bool Checked { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { MiddleCenter = ContentAlignment.MiddleCenter, MiddleLeft = ContentAlignment.MiddleLeft }

    public class SimpleButton : Button
    {
        public ImageLocation ImageLocation { get => (ImageLocation)ImageAlign; set => ImageAlign = (ContentAlignment)value; }
        // Kept only: there is no image gallery.
        public DxImageUri ImageUri { get; } = new DxImageUri();
    }

    public class DxImageUri
    {
        public string Uri { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Glyph }

    public enum TextEditStyles { Standard, HideTextEditor }

    public class EditorButton
    {
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
    }

    /// <summary>
    /// The args carry nothing here, unlike DevExpress, whose ButtonPressedEventArgs tells through
    /// Button which button was pressed.
    /// </summary>
    public class ButtonPressedEventArgs : EventArgs
    {
    }
}

namespace DevExpress.XtraEditors.Repository
{
    // The grid shows only its first button; the text editor is never shown.
    public class RepositoryItemButtonEdit
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton> { new EditorButton() };
        public TextEditStyles TextEditStyle { get; set; }
        public event EventHandler<ButtonPressedEventArgs> ButtonClick;

        internal void RaiseButtonClick()
        {
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs());
        }
    }
}

namespace DevExpress.XtraSplashScreen
{
    // Shows the wait form as a window owned by the parent, on the same thread, without fading.
    public class SplashScreenManager
    {
        private readonly Form ParentForm;
        private readonly Type WaitFormType;
        private Form WaitForm;

        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut)
        {
            ParentForm = parentForm;
            WaitFormType = waitFormType;
        }

        /// <summary>
        /// ClosingDelay is only stored, so the wait form closes at once, unlike DevExpress, where
        /// it sets a delay before the form closes.
        /// </summary>
        public int ClosingDelay { get; set; }
        public bool IsSplashFormVisible => WaitForm != null;

        public void ShowWaitForm()
        {
            WaitForm = (Form)Activator.CreateInstance(WaitFormType);
            WaitForm.Show(ParentForm);
            WaitForm.Refresh();
        }

        public void CloseWaitForm()
        {
            WaitForm?.Close();
            WaitForm = null;
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    public class WaitForm : Form
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
