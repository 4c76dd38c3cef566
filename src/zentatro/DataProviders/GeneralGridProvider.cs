/*
 * Handles grid edits, plus the validation and combo services shared by a page. GeneralGridProvider
 * takes a grid's submitted values and asks the page to build an item from them with validation
 * enabled. Only when that leaves no errors does it run the insert, update or delete, and it turns
 * any exception into PageErrors for the caller. GeneralPageProvider holds the page's main grid
 * provider and hands that provider's records to the page as DataProvider. It loads combo items in
 * batches of 50, with optional filtering by the typed text.
 */
namespace zentatro.DataProviders {
    using COMPONENTS.Data;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Telerik.Web.UI;
    using zentatro.DataPages;

    // Joins a grid of a page to its records: the grid's values come in as GridData, the page loads them into an item, the
    // provider validates it and writes it.
    public class GeneralGridProvider {
        /// <summary>
        /// Used only by InitializeAlias; the select, insert, update and delete methods use the page
        /// passed to them instead.
        /// </summary>
        private readonly GeneralDataPage Page;
        public RecordDataProviderBase DataProvider;
        /// <summary>
        /// Kept after the call, so it holds the last submitted row until the next update or insert.
        /// </summary>
        public Hashtable GridData;
        /// <summary>
        /// Null means the last operation may proceed or succeeded. A non-null list stops Write and
        /// carries the messages to show.
        /// </summary>
        public GeneralErrors PageErrors;

        public event Action<GeneralGridProvider, GeneralDataProviderItem> SetRelationFields;

        public GeneralGridProvider(GeneralDataPage Page, RecordDataProviderBase DataProvider) {
            this.Page = Page;
            this.DataProvider = DataProvider;
        }

        public GeneralDataProviderItem GetDataProviderItem() {
            return DataProvider.GetDataProviderItem();
        }

        public void RaiseSetRelationFields(GeneralGridProvider Provider, GeneralDataProviderItem Item) {
            // The null check covers the case where no handler is attached.
            if (SetRelationFields != null) SetRelationFields(Provider, Item);
        }

        public void InitializeAlias(GeneralDataProviderItem Item) {
            Page.InitializeAlias(Item);
        }

        // A field with a RequiredMessage must not be empty.
        public void Validate(GeneralDataProviderItem Item) {
            // Earlier errors are cleared first, so validating the same item twice does not
            // duplicate messages.
            Item.Errors.Clear();
            // Blank is tested after Trim, so null or "  " fails, while 0 formats as "0" and
            // passes.
            foreach (var Field in Item.Fields.Where(Field => Field.Value.RequiredMessage != null && Field.Value.GetFormattedValue().Trim() == ""))
                Item.Errors.Add(Field.Key, Field.Value.RequiredMessage);
        }

        public void SelectItem(GeneralDataPage Page, string GridId, Hashtable Keys) {
            // Key values are looked up by alias, for example Keys["ID"], and the loaded row
            // replaces the shared DataProvider.Item.
            DataProvider.Item = DataProvider.SelectItem(Alias => Keys[Alias]);
        }

        public void UpdateItem(GeneralDataPage Page, string GridId, Hashtable NewValues, Hashtable Keys) {
            GeneralDataProviderItem Item = LoadItem(Page, GridId, NewValues);
            // The update runs only when LoadItem produced no errors.
            Write(() => DataProvider.UpdateItem(Item, Alias => Keys[Alias]));
        }

        public void InsertItem(GeneralDataPage Page, string GridId, Hashtable NewValues) {
            GeneralDataProviderItem Item = LoadItem(Page, GridId, NewValues);
            Write(() => DataProvider.InsertItem(Item));
        }

        public void DeleteItem(GeneralDataPage Page, string GridId, Hashtable Values, Hashtable Keys) {
            // Deletes skip validation, so errors left from an earlier operation are reset to let
            // Write proceed.
            PageErrors = null;
            Write(() => DataProvider.DeleteItem(Alias => Keys[Alias]));
        }

        private GeneralDataProviderItem LoadItem(GeneralDataPage Page, string GridId, Hashtable NewValues) {
            GridData = NewValues;
            GeneralDataProviderItem Item = Page.LoadItemFromGridControl(true, GridId);
            // The item's own error list is kept when it has entries, otherwise PageErrors becomes
            // null; a clean load re-enables writing.
            PageErrors = Item.Errors.Count > 0 ? Item.Errors : null;
            return Item;
        }

        private void Write(Action Operation) {
            // When validation failed, the database call is skipped and those errors stay for the
            // caller.
            if (PageErrors != null) return;
            try {
                Operation();
            }
            catch (Exception Error) {
                // A failure replaces PageErrors with the exception's message under the key Error,
                // and the exception is not rethrown.
                PageErrors = new GeneralErrors();
                PageErrors.Add("Error", Error.Message);
            }
        }
    }

    // Base of the page providers: the page's main records, the alias variables, the rules and the combos' items.
    public class GeneralPageProvider {
        protected readonly GeneralDataPage Page;
        public GeneralGridProvider MainProvider;
        public Dictionary<string, object> AliasVariables = new Dictionary<string, object>();

        public GeneralPageProvider(GeneralDataPage Page, GeneralGridProvider MainProvider) {
            this.Page = Page;
            this.MainProvider = MainProvider;
            // The page's navigation and PageShow then work on the same record provider as the main
            // grid.
            Page.DataProvider = MainProvider.DataProvider;
        }

        public GeneralDataProviderItem GetDataProviderItem(RecordDataProviderBase Provider) {
            return Provider.GetDataProviderItem();
        }

        public void Validate(GeneralDataProviderItem Item) {
            MainProvider.Validate(Item);
        }

        // Loads the next items of a combo, narrowed by the typed text where AllowFilter; true when there are no more.
        protected bool FillCombo(RadComboBox Combo, string Table, string ValueField, string DisplayField, int NumberOfItems, string Text, bool AllowFilter) {
            // For example, NumberOfItems 50 and Text "Ana" give LIKE '%Ana%' and LIMIT 50, 50,
            // which is the second batch. Filtering uses the display expression, so it matches the
            // label, not the key.
            const int ItemsPerRequest = 50;
            DataTable Items = Page.Dao.GetDataTable("SELECT " + ComboColumns(ValueField, DisplayField) + " FROM " + Table
                + (AllowFilter && !string.IsNullOrEmpty(Text) ? " WHERE " + DisplayField + " LIKE " + Page.Dao.ToSql("%" + Text.Trim() + "%", FieldType.VarChar) : "")
                + " ORDER BY DISPLAY_FIELD LIMIT " + NumberOfItems + ", " + ItemsPerRequest);
            foreach (DataRow Row in Items.Rows) Combo.Items.Add(new RadComboBoxItem(Row["DISPLAY_FIELD"].ToString(), Row[ValueField].ToString()));
            // A batch shorter than 50 signals the end. When exactly 50 rows remain, this returns
            // false, and the next request returns none.
            return Items.Rows.Count < ItemsPerRequest;
        }

        protected DataRow GetComboItem(string Table, string ValueField, string DisplayField, string Value) {
            // The value is rendered as LongInteger, so these lookups expect numeric keys; when no
            // row matches, the result is null.
            DataTable Items = Page.Dao.GetDataTable("SELECT " + ComboColumns(ValueField, DisplayField) + " FROM " + Table + " WHERE " + Page.Dao.PoeColAspas(ValueField) + " = " + Page.Dao.ToSql(Value, FieldType.LongInteger));
            return Items.Rows.Count > 0 ? Items.Rows[0] : null;
        }

        private string ComboColumns(string ValueField, string DisplayField) {
            // The display expression goes in unquoted because it is SQL, such as a Concat. The
            // alias DISPLAY_FIELD is what FillCombo sorts by and reads.
            return Page.Dao.PoeColAspas(ValueField) + ", " + DisplayField + " AS DISPLAY_FIELD";
        }
    }
}
