// Stand-in for the columns, items and editors of Telerik UI for ASP.NET AJAX's grid (Telerik.Web.UI, commercial, served by no
// registry): only the members that the zentatro pages call, written from their calls, each column filling its cell of each row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI {

    public abstract class GridColumn {
        internal RadGrid Owner;

        public string UniqueName { get; set; }
        public string HeaderText { get; set; }
        public string SortExpression { get; set; }
        public bool Visible { get; set; } = true;
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle HeaderStyle { get; } = new TableItemStyle();
        public string ColumnType { get { return GetType().Name; } }
        public GridKnownFunction CurrentFilterFunction {
            get { return (GridKnownFunction)(Owner.State["Function" + UniqueName] ?? 0); }
            set { Owner.State["Function" + UniqueName] = (int)value; }
        }
        public string CurrentFilterValue {
            get { return (string)Owner.State["Value" + UniqueName] ?? ""; }
            set { Owner.State["Value" + UniqueName] = value; }
        }

        internal virtual void InitializeCell(TableCell Cell, GridItem Item) {
            if (!(Item is GridHeaderItem)) return;
            Cell.ApplyStyle(HeaderStyle);
            if (!Owner.AllowSorting || string.IsNullOrEmpty(SortExpression)) Cell.Text = HeaderText;
            else Cell.Controls.Add(Owner.CommandLink(HeaderText, "Sort|H|" + UniqueName));
        }
    }

    public class GridButtonColumn : GridColumn {
        public string CommandName { get; set; }
        public string Text { get; set; }

        internal override void InitializeCell(TableCell Cell, GridItem Item) {
            base.InitializeCell(Cell, Item);
            if (Item is GridDataItem && !(Item is GridDataInsertItem)) Cell.Controls.Add(Owner.CommandLink(Text, CommandName + "|" + Item.ID));
        }
    }

    public class GridEditCommandColumn : GridColumn {
        internal override void InitializeCell(TableCell Cell, GridItem Item) {
            base.InitializeCell(Cell, Item);
            if (!(Item is GridDataItem)) return;
            // The link texts are fixed Portuguese words here, unlike Telerik, whose edit column
            // takes them from EditText, UpdateText, InsertText and CancelText, by default in
            // English.
            if (!Item.IsInEditMode) Cell.Controls.Add(Owner.CommandLink("Editar", "Edit|" + Item.ID));
            else {
                Cell.Controls.Add(Item is GridDataInsertItem ? Owner.CommandLink("Inserir", "PerformInsert|" + Item.ID) : Owner.CommandLink("Atualizar", "Update|" + Item.ID));
                Cell.Controls.Add(Owner.CommandLink(" Cancelar", "Cancel|" + Item.ID));
            }
        }
    }

    public abstract class GridEditableColumn : GridColumn {
        private string Field;

        public string DataField { get { return Field; } set { Field = value; SortExpression = SortExpression ?? value; } }
        public Type DataType { get; set; } = typeof(string);

        public string GetActiveDataField() { return DataField; }

        internal override void InitializeCell(TableCell Cell, GridItem Item) {
            base.InitializeCell(Cell, Item);
            if (Item is GridFilteringItem) InitializeFilterCell(Cell);
            if (Item is GridDataItem) InitializeDataCell(Cell, (GridDataItem)Item, Item.DataItem == null ? null : DataBinder.GetPropertyValue(Item.DataItem, DataField));
        }

        // A text box, the filter menu's functions (those on text only for a text column) and a link that posts both.
        internal virtual void InitializeFilterCell(TableCell Cell) {
            var Functions = new DropDownList { ID = UniqueName + "_Function", AppendDataBoundItems = true };
            string[] TextFunctions = { "Contains", "DoesNotContain", "StartsWith", "EndsWith", "IsEmpty", "NotIsEmpty" };
            foreach (ListItem Function in Owner.FilterMenu.Items)
                if (DataType == typeof(string) || !TextFunctions.Contains(Function.Value)) Functions.Items.Add(Function.Value);
            Functions.SelectedValue = CurrentFilterFunction.ToString();
            Cell.Controls.Add(new TextBox { ID = UniqueName + "_FilterValue", Text = CurrentFilterValue });
            Cell.Controls.Add(Functions);
            // The filter cell here holds a list of functions and a "Filtrar" link beside the text
            // box. In Telerik, the filter row instead shows a button that opens the grid's filter
            // menu.
            Cell.Controls.Add(new LiteralControl("<a href=\"#\" onclick=\"var c=this.parentNode.children;" + HttpUtility.HtmlAttributeEncode(Owner.FilterScript(UniqueName, "c[1].value", "c[0].value")) + ";return false;\">Filtrar</a>"));
        }

        internal abstract void InitializeDataCell(TableCell Cell, GridDataItem Item, object Value);
    }

    public class GridBoundColumn : GridEditableColumn {
        public string DataFormatString { get; set; } = "{0}";

        internal override void InitializeDataCell(TableCell Cell, GridDataItem Item, object Value) {
            if (!Item.IsInEditMode) {
                Cell.Text = HttpUtility.HtmlEncode(string.Format(CultureInfo.CurrentCulture, DataFormatString, Value));
                return;
            }
            GridColumnEditorBase Editor = CreateEditor(Value);
            Item.EditManager.Editors[UniqueName] = Editor;
            Cell.Controls.Add(Editor.Control);
        }

        internal virtual GridColumnEditorBase CreateEditor(object Value) { return new GridTextBoxColumnEditor(UniqueName, Value); }
    }

    public class GridDateTimeColumn : GridBoundColumn {
        public GridDateTimeColumn() {
            DataType = typeof(DateTime);
            DataFormatString = "{0:dd/MM/yyyy}";
        }

        internal override GridColumnEditorBase CreateEditor(object Value) { return new GridDateTimeColumnEditor(UniqueName, Value); }
    }

    public class GridTemplateColumn : GridEditableColumn {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate ItemTemplate { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate EditItemTemplate { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate FilterTemplate { get; set; }

        // The choice of a list in the filter template filters the column by that value ("" clears the filter).
        internal override void InitializeFilterCell(TableCell Cell) {
            if (FilterTemplate == null) return;
            FilterTemplate.InstantiateIn(Cell);
            // Any select list in the template filters on change, with EqualTo for a value and
            // NoFilter for an empty one. In Telerik, a filter template has to call the table
            // view's filter from its own client script.
            Cell.Attributes["onchange"] = "var v=event.target.value;if(event.target.tagName=='SELECT')" + Owner.FilterScript(UniqueName, "(v?'EqualTo':'NoFilter')", "v");
        }

        // An edited row keeps its item template (as Telerik's edit form keeps the row shown) beside its edit template.
        internal override void InitializeDataCell(TableCell Cell, GridDataItem Item, object Value) {
            if (ItemTemplate != null && !(Item is GridDataInsertItem)) ItemTemplate.InstantiateIn(Cell);
            if (Item.IsInEditMode && EditItemTemplate != null) EditItemTemplate.InstantiateIn(Cell);
        }
    }

    public abstract class GridColumnEditorBase {
        public abstract Control Control { get; }
        public abstract object Value { get; }
    }

    public class GridTextBoxColumnEditor : GridColumnEditorBase {
        public GridTextBoxColumnEditor(string ID, object Value) { TextBoxControl = new TextBox { ID = ID, Text = Convert.ToString(Value, CultureInfo.CurrentCulture) }; }

        public TextBox TextBoxControl { get; private set; }
        public override Control Control { get { return TextBoxControl; } }
        public override object Value { get { return TextBoxControl.Text == "" ? null : TextBoxControl.Text; } }
    }

    public class GridDateTimeColumnEditor : GridColumnEditorBase {
        public GridDateTimeColumnEditor(string ID, object Value) { PickerControl = new RadDatePicker { ID = ID, SelectedDate = Value as DateTime? }; }

        public RadDatePicker PickerControl { get; private set; }
        public override Control Control { get { return PickerControl; } }
        public override object Value { get { return PickerControl.SelectedDate; } }
    }

    public class GridEditManager {
        internal Dictionary<string, GridColumnEditorBase> Editors = new Dictionary<string, GridColumnEditorBase>();

        public GridColumnEditorBase GetColumnEditor(string UniqueName) { return Editors[UniqueName]; }
    }

    public class GridTableRow : TableRow { }

    public class GridItem : GridTableRow, INamingContainer, IDataItemContainer {
        public GridTableView OwnerTableView { get; internal set; }
        public object DataItem { get; internal set; }
        public int ItemIndex { get; internal set; }
        public bool IsInEditMode { get; internal set; }
        public bool Expanded { get; set; }
        int IDataItemContainer.DataItemIndex { get { return ItemIndex; } }
        int IDataItemContainer.DisplayIndex { get { return ItemIndex; } }
    }

    public class GridHeaderItem : GridItem { }

    public class GridCommandItem : GridItem { }

    public class GridFilteringItem : GridItem { }

    public class GridPagerItem : GridItem { }

    public class GridEditableItem : GridItem {
        public GridEditManager EditManager { get; } = new GridEditManager();

        public TableCell this[string ColumnUniqueName] { get { return Cells[OwnerTableView.Columns.IndexOf(OwnerTableView.GetColumn(ColumnUniqueName))]; } }

        public object GetDataKeyValue(string KeyName) { return DataItem == null ? null : DataBinder.GetPropertyValue(DataItem, KeyName); }

        public void ExtractValues(Hashtable Values) { OwnerTableView.ExtractValuesFromItem(Values, this); }
    }

    public class GridDataItem : GridEditableItem { }

    public interface IGridInsertItem { }

    public class GridDataInsertItem : GridDataItem, IGridInsertItem { }
}
