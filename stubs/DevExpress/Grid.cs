// Stand-in for the DevExpress grid (XtraGrid): the members that frmViewData and its designer call,
// on a Windows Forms DataGridView. It has no auto filter row, find panel or cell merging:
// ShowAutoFilterRow, FindDelay and AllowCellMerge are kept as plain settings.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        public GridControl()
        {
            AutoGenerateColumns = false;
        }

        public GridView MainView { get; set; }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public GridLevelNode LevelTree { get; } = new GridLevelNode();
        public List<RepositoryItemButtonEdit> RepositoryItems { get; } = new List<RepositoryItemButtonEdit>();

        // The first binding adds a column for each public property of the items; later ones keep them.
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                if (MainView.Columns.Count == 0)
                {
                    foreach (PropertyDescriptor Property in ListBindingHelper.GetListItemProperties(value))
                    {
                        MainView.Columns.AddField(Property.Name).Inner.DataPropertyName = Property.Name;
                    }
                }
                base.DataSource = value;
            }
        }

        private GridColumn ColumnAt(int index)
        {
            return index < 0 ? null : (GridColumn)Columns[index].Tag;
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            // Here ReadOnly refuses to open the editor at all, and AllowEdit false does not stop
            // text editing. In DevExpress, AllowEdit false stops editing, and ReadOnly opens the
            // editor but keeps the value unchanged.
            e.Cancel = ColumnAt(e.ColumnIndex).OptionsColumn.ReadOnly;
            base.OnCellBeginEdit(e);
        }

        // A click on a button cell moves to its row and raises the editor's ButtonClick.
        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            var Column = ColumnAt(e.ColumnIndex);
            if (e.RowIndex >= 0 && Column?.ColumnEdit != null && Column.OptionsColumn.AllowEdit)
            {
                CurrentCell = this[e.ColumnIndex, e.RowIndex];
                Column.ColumnEdit.RaiseButtonClick();
            }
        }

        // A right click on a row raises PopupMenuShowing and shows the items its handlers leave.
        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            if (e.Button != MouseButtons.Right || e.RowIndex < 0) return;
            var Args = new PopupMenuShowingEventArgs(GridMenuType.Row, e.RowIndex);
            MainView.RaisePopupMenuShowing(Args);
            var Menu = new ContextMenuStrip();
            foreach (var Item in Args.Menu.Items)
            {
                Menu.Items.Add(new ToolStripMenuItem(Item.Caption, Item.Image, (s, a) => Item.Click?.Invoke(Item, a))
                {
                    Checked = (Item as DXMenuCheckItem)?.Checked == true
                });
            }
            if (Menu.Items.Count > 0) Menu.Show(MousePosition);
        }
    }

    public class GridLevelNode
    {
        public string RelationName { get; set; }
        public List<GridLevelNode> Nodes { get; } = new List<GridLevelNode>();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        internal DataGridViewColumn Inner;
        private RepositoryItemButtonEdit Edit;

        public string FieldName => Inner.Name;
        public string Caption => Inner.HeaderText;
        /// <summary>
        /// A VisibleIndex of -1 goes straight to DisplayIndex, which DataGridView rejects, unlike
        /// DevExpress, where -1 hides the column.
        /// </summary>
        public int VisibleIndex { get => Inner.DisplayIndex; set => Inner.DisplayIndex = value; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        // A button editor turns the column into buttons that show its first button's caption.
        public RepositoryItemButtonEdit ColumnEdit
        {
            get => Edit;
            set
            {
                Edit = value;
                var Grid = Inner.DataGridView;
                var Index = Inner.Index;
                var Display = Inner.DisplayIndex;
                Grid.Columns.RemoveAt(Index);
                Inner = new DataGridViewButtonColumn { Name = FieldName, HeaderText = Caption, Tag = this, Text = value.Buttons[0].Caption, UseColumnTextForButtonValue = true };
                Grid.Columns.Insert(Index, Inner);
                Inner.DisplayIndex = Display;
            }
        }
    }

    public class OptionsColumn
    {
        public bool ReadOnly { get; set; }
        public bool AllowEdit { get; set; } = true;
    }

    public class GridColumnCollection : List<GridColumn>
    {
        internal GridView View;

        public GridColumn AddField(string fieldName)
        {
            var Column = new GridColumn { Inner = new DataGridViewTextBoxColumn { Name = fieldName, HeaderText = fieldName } };
            Column.Inner.Tag = Column;
            View.GridControl.Columns.Add(Column.Inner);
            Add(Column);
            return Column;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView
    {
    }

    public enum ShowButtonModeEnum { Default, ShowAlways }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : BaseView, ISupportInitialize
    {
        public GridView()
        {
            Columns = new GridColumnCollection { View = this };
        }

        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public GridColumnCollection Columns { get; }
        // One settings object serves the four groups of options that the form sets.
        public GridOptions OptionsBehavior { get; } = new GridOptions();
        public GridOptions OptionsCustomization => OptionsBehavior;
        public GridOptions OptionsFind => OptionsBehavior;
        public GridOptions OptionsView => OptionsBehavior;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        // The row the user is on; none when there is none.
        public int[] GetSelectedRows()
        {
            var Row = GridControl.CurrentCellAddress.Y;
            return Row < 0 ? new int[0] : new[] { Row };
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return GridControl.Rows[rowHandle].Cells[fieldName].Value;
        }

        internal void RaisePopupMenuShowing(PopupMenuShowingEventArgs e)
        {
            PopupMenuShowing?.Invoke(this, e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            GridControl.AllowUserToAddRows = OptionsBehavior.AllowAddRows != DefaultBoolean.False;
            GridControl.AllowUserToDeleteRows = OptionsBehavior.AllowDeleteRows != DefaultBoolean.False;
            GridControl.AllowUserToResizeRows = OptionsBehavior.AllowRowSizing;
        }
    }

    public class GridOptions
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool AllowRowSizing { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool AllowCellMerge { get; set; }
        public int FindDelay { get; set; }
    }

    public enum GridMenuType { Column, Row }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, int rowHandle)
        {
            MenuType = menuType;
            HitInfo = new GridHitInfo { RowHandle = rowHandle };
        }

        public GridMenuType MenuType { get; }
        public GridHitInfo HitInfo { get; }
        public DXPopupMenu Menu { get; } = new DXPopupMenu();
    }

    public class GridHitInfo
    {
        public int RowHandle { get; set; }
    }
}
