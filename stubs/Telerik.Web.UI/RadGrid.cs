// Stand-in for the grid of Telerik UI for ASP.NET AJAX (Telerik.Web.UI, commercial, served by no registry): only the members that
// the zentatro pages call, written from their calls. It renders a plain HTML table and posts its commands back to itself as
// "Command|ItemID|Argument", so that a browser or an HTTP client can page, sort, filter, edit, insert and delete.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI {

    public enum GridKnownFunction { NoFilter, Contains, DoesNotContain, StartsWith, EndsWith, EqualTo, NotEqualTo, GreaterThan, LessThan, GreaterThanOrEqualTo, LessThanOrEqualTo, Between, NotBetween, IsEmpty, NotIsEmpty, IsNull, NotIsNull }

    public enum GridCommandItemDisplay { None, Top }

    public enum GridSortOrder { None, Ascending, Descending }

    public delegate void GridNeedDataSourceEventHandler(object sender, GridNeedDataSourceEventArgs e);

    public delegate void GridItemEventHandler(object sender, GridItemEventArgs e);

    public delegate void GridCommandEventHandler(object sender, GridCommandEventArgs e);

    public class GridNeedDataSourceEventArgs : EventArgs { }

    public class GridItemEventArgs : EventArgs {
        public GridItemEventArgs(GridItem Item) { this.Item = Item; }
        public GridItem Item { get; private set; }
    }

    public class GridCommandEventArgs : CommandEventArgs {
        public GridCommandEventArgs(GridItem Item, string CommandName, object CommandArgument) : base(CommandName, CommandArgument) { this.Item = Item; }
        public GridItem Item { get; private set; }
        public bool Canceled { get; set; }
    }

    public class GridSortExpression {
        public string FieldName { get; set; }
        public GridSortOrder SortOrder { get; set; }
        public string SortOrderAsString() { return SortOrder == GridSortOrder.Descending ? "DESC" : "ASC"; }
    }

    public class GridFilterMenu {
        public ListItemCollection Items { get; } = new ListItemCollection();
    }

    public class GridExportSettings {
        public bool IgnorePaging { get; set; }
        public bool OpenInNewWindow { get; set; }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class RadGrid : WebControl, INamingContainer, IPostBackEventHandler {
        public const string InitInsertCommandName = "InitInsert", EditCommandName = "Edit", UpdateCommandName = "Update", PerformInsertCommandName = "PerformInsert",
            CancelCommandName = "Cancel", DeleteCommandName = "Delete", ExpandCollapseCommandName = "ExpandCollapse", ExportToWordCommandName = "ExportToWord",
            ExportToPdfCommandName = "ExportToPdf", ExportToExcelCommandName = "ExportToExcel", ExportToCsvCommandName = "ExportToCsv";

        private bool RebindPending;
        private GridTableView TableView;

        public RadGrid() : base(HtmlTextWriterTag.Div) {
            MasterTableView = new GridTableView();
            foreach (string Function in Enum.GetNames(typeof(GridKnownFunction))) FilterMenu.Items.Add(Function);
        }

        public event GridNeedDataSourceEventHandler NeedDataSource;
        public event GridItemEventHandler ItemCreated, ItemDataBound;
        public event GridCommandEventHandler ItemCommand, UpdateCommand, InsertCommand, DeleteCommand;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableView MasterTableView {
            get { return TableView; }
            set { TableView = value; value.OwnerGrid = this; }
        }
        public GridColumnCollection Columns { get { return MasterTableView.Columns; } }
        public List<GridDataItem> Items { get { return MasterTableView.Items; } }
        public GridFilterMenu FilterMenu { get; } = new GridFilterMenu();
        public GridExportSettings ExportSettings { get; } = new GridExportSettings();
        public object DataSource { get; set; }
        public bool AllowPaging { get; set; }
        public bool AllowSorting { get; set; }
        public bool AllowFilteringByColumn { get; set; }
        public int PageSize { get; set; } = 10;
        public int VirtualItemCount { get { return (int)(ViewState["Count"] ?? 0); } set { ViewState["Count"] = value; } }
        public int CurrentPageIndex { get { return (int)(ViewState["Page"] ?? 0); } set { ViewState["Page"] = value; } }
        internal StateBag State { get { return ViewState; } }

        protected override void OnInit(EventArgs e) {
            foreach (GridColumn Column in Columns) Column.Owner = this;
            base.OnInit(e);
        }

        // On a postback the rows come back as they were last shown (from the view state), so that the posted values reach their editors.
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if (ViewState["Rows"] != null) CreateItems(ViewState["Rows"]);
        }

        protected override void OnPreRender(EventArgs e) {
            if (RebindPending || ViewState["Rows"] == null) Rebind();
            base.OnPreRender(e);
        }

        public void Rebind() {
            RebindPending = false;
            if (NeedDataSource != null) NeedDataSource(this, new GridNeedDataSourceEventArgs());
            ViewState["Rows"] = DataSource ?? new object[0];
            CreateItems(ViewState["Rows"]);
        }

        private void CreateItems(object Source) {
            IEnumerable Rows = Source is IListSource ? ((IListSource)Source).GetList() : (IEnumerable)Source;
            Controls.Clear();
            Items.Clear();
            var Table = new Table { ID = "T", EnableViewState = false };
            Controls.Add(Table);
            if (MasterTableView.CommandItemDisplay != GridCommandItemDisplay.None) AddItem(Table, new GridCommandItem(), "C", null, CommandLink("Adicionar novo registro", "InitInsert|C"));
            AddItem(Table, new GridHeaderItem(), "H", null);
            if (AllowFilteringByColumn) AddItem(Table, new GridFilteringItem(), "F", null);
            if (MasterTableView.IsItemInserted) AddItem(Table, new GridDataInsertItem { IsInEditMode = true }, "N", null);
            int Index = 0;
            // Every bound row is shown as given: this stub neither pages, sorts nor filters the
            // data source. Telerik does these itself on a bound source by default, so here the
            // page has to hand over only the rows to show.
            foreach (object Row in Rows) {
                var Item = new GridDataItem { ItemIndex = Index, IsInEditMode = Index == MasterTableView.EditIndex };
                Items.Add(Item);
                AddItem(Table, Item, "I" + Index++, Row);
            }
            if (!AllowPaging) return;
            var Pager = new List<Control>();
            // The page count comes only from VirtualItemCount: 12 rows at PageSize 10 give (12 +
            // 9) / 10 = 2 pages. It stays zero, with no page links, unless the page sets it.
            // Telerik counts the bound rows unless custom paging is on.
            for (int Page = 0; Page < (VirtualItemCount + PageSize - 1) / PageSize; Page++)
                Pager.Add(Page == CurrentPageIndex ? new LiteralControl(" <b>" + (Page + 1) + "</b> ") : CommandLink(" " + (Page + 1) + " ", "Page|P|" + Page));
            Pager.Add(new Label { ID = "ChangePageSizeLabel", Text = "Registros por página:" });
            Pager.Add(new RadComboBox { ID = "PageSizeComboBox", Text = PageSize.ToString(CultureInfo.CurrentCulture) });
            AddItem(Table, new GridPagerItem(), "P", null, Pager.ToArray());
        }

        private void AddItem(Table Table, GridItem Item, string ID, object DataItem, params Control[] Content) {
            Item.ID = ID;
            Item.OwnerTableView = MasterTableView;
            Item.DataItem = DataItem;
            Table.Rows.Add(Item);
            if (Content.Length > 0) {
                var Cell = new TableCell { ColumnSpan = Columns.Count };
                Item.Cells.Add(Cell);
                foreach (Control Control in Content) Cell.Controls.Add(Control);
            }
            else foreach (GridColumn Column in Columns) {
                var Cell = new TableCell { Visible = Column.Visible };
                Item.Cells.Add(Cell);
                Column.InitializeCell(Cell, Item);
            }
            if (ItemCreated != null) ItemCreated(this, new GridItemEventArgs(Item));
            Item.DataBind();
            if (ItemDataBound != null) ItemDataBound(this, new GridItemEventArgs(Item));
        }

        internal Control CommandLink(string Text, string Argument) {
            return new LiteralControl("<a href=\"javascript:" + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, Argument)) + "\">" + Text + "</a>");
        }

        internal string FilterScript(string ColumnName, string Function, string Value) {
            Page.ClientScript.GetPostBackEventReference(this, "");
            return "__doPostBack('" + UniqueID + "','Filter|F|" + ColumnName + "|'+" + Function + "+'|'+" + Value + ")";
        }

        // Argument: "Command|ItemID", "Page|P|index", "Sort|H|column", "Filter|F|column|function|value".
        public void RaisePostBackEvent(string Argument) {
            string[] Part = Argument.Split(new[] { '|' }, 5);
            var Item = (GridItem)FindControl(Part[1]);
            GridColumn Column = Part.Length > 2 ? MasterTableView.GetColumn(Part[2]) : null;
            // A date column filters by a date, as Telerik's date picker gives it: text that is not a date leaves the value empty.
            if (Part[0] == "Filter") Column.CurrentFilterValue = Column is GridDateTimeColumn && !DateTime.TryParse(Part[4], out DateTime Date) ? "" : Part[4];
            var Args = new GridCommandEventArgs(Item, Part[0], Part[0] == "Filter" ? new Pair(Part[3], Part[2]) : (object)"");
            if (ItemCommand != null) ItemCommand(this, Args);
            // The export and expand-collapse command names fall through here and reach only
            // ItemCommand, so no file is written. Telerik, by contrast, exports the grid on its
            // export commands.
            switch (Args.Canceled ? "" : Part[0]) {
                case "Page":
                    CurrentPageIndex = int.Parse(Part[2], CultureInfo.InvariantCulture);
                    break;
                case "Sort":
                    var Current = MasterTableView.SortExpressions.FirstOrDefault(Sort => Sort.FieldName == Column.SortExpression);
                    ViewState["SortOrder"] = Current == null ? 1 : ((int)Current.SortOrder + 1) % 3;
                    ViewState["SortField"] = Column.SortExpression;
                    break;
                case "Filter":
                    if (Column.CurrentFilterFunction == GridKnownFunction.NoFilter) Column.CurrentFilterValue = "";
                    CurrentPageIndex = 0;
                    break;
                case "InitInsert":
                    MasterTableView.IsItemInserted = true;
                    break;
                case "Edit":
                    MasterTableView.EditIndex = Item.ItemIndex;
                    break;
                case "Cancel":
                    MasterTableView.ClearEditItems();
                    MasterTableView.IsItemInserted = false;
                    break;
                case "Update":
                    Raise(UpdateCommand, Args, MasterTableView.ClearEditItems);
                    break;
                case "PerformInsert":
                    Raise(InsertCommand, Args, () => MasterTableView.IsItemInserted = false);
                    break;
                case "Delete":
                    Raise(DeleteCommand, Args, () => { });
                    break;
            }
            RebindPending = !Args.Canceled;
        }

        private void Raise(GridCommandEventHandler Command, GridCommandEventArgs Args, Action Done) {
            if (Command != null) Command(this, Args);
            if (!Args.Canceled) Done();
        }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class GridTableView {
        public RadGrid OwnerGrid { get; internal set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public List<GridDataItem> Items { get; } = new List<GridDataItem>();
        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataKeyNames { get; set; }
        public GridCommandItemDisplay CommandItemDisplay { get; set; }
        /// <summary>
        /// Only stored. Filtering a column never writes it here, unlike Telerik, which builds the
        /// filter expression from the columns' current filters.
        /// </summary>
        public string FilterExpression { get; set; }
        public bool IsItemInserted { get { return OwnerGrid.State["Inserted"] != null; } set { OwnerGrid.State["Inserted"] = value ? (object)true : null; } }
        internal int EditIndex { get { return (int)(OwnerGrid.State["Edit"] ?? -1); } set { OwnerGrid.State["Edit"] = value; } }

        public List<GridSortExpression> SortExpressions {
            get {
                var Order = (GridSortOrder)(OwnerGrid.State["SortOrder"] ?? 0);
                var List = new List<GridSortExpression>();
                if (Order != GridSortOrder.None) List.Add(new GridSortExpression { FieldName = (string)OwnerGrid.State["SortField"], SortOrder = Order });
                return List;
            }
        }

        public void ClearEditItems() { EditIndex = -1; }

        public GridColumn GetColumn(string UniqueName) { return Columns.FindByUniqueName(UniqueName); }

        public void ExtractValuesFromItem(Hashtable Values, GridEditableItem Item) {
            foreach (var Column in Columns.OfType<GridBoundColumn>()) {
                GridColumnEditorBase Editor;
                if (Item.EditManager.Editors.TryGetValue(Column.UniqueName, out Editor)) Values[Column.DataField] = Editor.Value;
            }
        }
    }

    public class GridColumnCollection : List<GridColumn> {
        public GridColumn FindByUniqueName(string UniqueName) { return Find(Column => Column.UniqueName == UniqueName); }
    }
}
