/*
 * Models records as items of named fields and turns them into MySQL-style SQL for one table. An
 * item's fields are keyed by alias, and each holds its column name, type, required message, value
 * and a changed flag. RecordDataProviderBase builds its SELECT once from a factory item. It pages
 * through the rows for navigation and grids, loads single rows by key, and writes only the changed
 * fields on update or insert. Key values are fetched by alias through a callback, while WHERE
 * clauses use the column names.
 */
namespace zentatro.DataProviders {
    using COMPONENTS.Data;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using zentatro.DataPages;

    /// <summary>
    /// A list rather than a dictionary, so one key can carry several messages; Add(GeneralErrors)
    /// ignores null.
    /// </summary>
    public class GeneralErrors : List<KeyValuePair<string, string>> {
        public void Add(string Key, string Message) {
            Add(new KeyValuePair<string, string>(Key, Message));
        }

        public void Add(GeneralErrors Errors) {
            if (Errors != null) AddRange(Errors);
        }
    }

    public class GeneralDataProviderField {
        public string Name;
        public FieldType Type;
        public string RequiredMessage;
        public object Value;
        /// <summary>
        /// In this code only SetFieldValue sets this flag, and Load does not, so a freshly loaded
        /// item writes nothing until its fields are set.
        /// </summary>
        public bool Changed;

        public GeneralDataProviderField(string Name, FieldType Type, string RequiredMessage) {
            this.Name = Name;
            this.Type = Type;
            this.RequiredMessage = RequiredMessage;
        }

        public object GetValue() {
            return Value;
        }

        public string GetFormattedValue() {
            // Null becomes an empty string, which Validate treats as blank.
            return Convert.ToString(Value, CultureInfo.CurrentCulture);
        }
    }

    // A record: its fields by alias, each with its column Name.
    public class GeneralDataProviderItem {
        public Dictionary<string, GeneralDataProviderField> Fields = new Dictionary<string, GeneralDataProviderField>();
        public GeneralErrors Errors = new GeneralErrors();

        public GeneralDataProviderField this[string Alias] {
            // Throws KeyNotFoundException for an unknown alias.
            get { return Fields[Alias]; }
        }

        public GeneralDataProviderItem Add(string Alias, string Name, FieldType Type, string RequiredMessage = null) {
            // Dictionary.Add throws on a duplicate alias, so each alias appears once; the item is
            // returned so calls can be chained.
            Fields.Add(Alias, new GeneralDataProviderField(Name, Type, RequiredMessage));
            return this;
        }

        public void SetFieldValue(GeneralDataProviderField Field, object Value) {
            Field.Value = Value;
            Field.Changed = true;
        }

        public string GetFieldAliasByFieldName(string Name) {
            // Returns the alias mapped to the column, or "" when none is. If two aliases share a
            // column, Dictionary does not define which one comes first.
            return Fields.Where(Field => Field.Value.Name == Name).Select(Field => Field.Key).FirstOrDefault() ?? "";
        }
    }

    // The records of one table (with the columns that its joins add), read and written by its key columns.
    public class RecordDataProviderBase {
        private readonly Func<GeneralDataProviderItem> NewItem;
        private readonly string TableName;
        private readonly string[] Keys;
        private readonly string SelectCommand;
        private readonly string KeyOrder;
        public DataAccessObject Dao;
        public GeneralDataProviderItem Item;
        public string InitialFilter = "";
        public string OrderBy;

        public RecordDataProviderBase(DataAccessObject Dao, string TableName, string[] Keys, Func<GeneralDataProviderItem> NewItem, string ExtraColumns = "", string Joins = "") {
            this.Dao = Dao;
            this.TableName = TableName;
            this.Keys = Keys;
            this.NewItem = NewItem;
            // This one factory item builds the SELECT, and later Where uses it to map key columns
            // to their aliases and types.
            Item = NewItem();
            // For example, the fields ID→ID and RG_FUNCIONAL_TELRALIA→RG_FUNCIONAL_PMJ give SELECT
            // `ID` AS `ID`, `RG_FUNCIONAL_PMJ` AS `RG_FUNCIONAL_TELRALIA` FROM tb_colaborador.
            // Rows therefore carry alias names, which Load reads back.
            SelectCommand = "SELECT " + string.Join(", ", Item.Fields.Select(Field => Dao.PoeColAspas(Field.Value.Name) + " AS " + Dao.PoeColAspas(Field.Key))) + ExtraColumns + " FROM " + TableName + Joins;
            // Keys {ID} give `ID`. OrderBy starts as the key order and may be replaced, while
            // KeyOrder stays fixed.
            OrderBy = KeyOrder = string.Join(", ", Keys.Select(Dao.PoeColAspas));
        }

        public GeneralDataProviderItem GetDataProviderItem() {
            return NewItem();
        }

        public DataTable SelectItems(int PageIndex, int PageSize, out int Total) {
            // The SELECT is wrapped as T, so InitialFilter and OrderBy refer to alias names rather
            // than raw columns.
            string Sql = "SELECT * FROM (" + SelectCommand + ") T" + (string.IsNullOrEmpty(InitialFilter) ? "" : " WHERE " + InitialFilter);
            // The filtered rows are counted before the page is fetched. PageIndex 3 with PageSize
            // 10 gives LIMIT 30, 10, which is rows 31 to 40.
            Total = Convert.ToInt32(Dao.ExecuteScalar("SELECT COUNT(*) FROM (" + Sql + ") C"));
            // The keys come last, so that rows that sort alike keep one order from page to page.
            return Dao.GetDataTable(Sql + " ORDER BY " + OrderBy + ", " + KeyOrder + " LIMIT " + PageIndex * PageSize + ", " + PageSize);
        }

        public GeneralDataProviderItem SelectItem(int PageNumber, FormPositioningEnum Position) {
            int Total;
            // Any position other than New reads the record at PageNumber as a page of one row.
            // Past the end no row returns, and Load gives a blank item.
            return Position == FormPositioningEnum.New ? GetDataProviderItem() : Load(SelectItems(PageNumber, 1, out Total));
        }

        public GeneralDataProviderItem SelectItem(Func<string, object> KeyValue) {
            // No InitialFilter applies here, unlike SelectItems; the key columns are matched
            // unaliased against the joined SELECT.
            return Load(Dao.GetDataTable(SelectCommand + " WHERE " + Where(KeyValue)));
        }

        public void UpdateItem(GeneralDataProviderItem Changed, Func<string, object> KeyValue) {
            // Only fields marked Changed are written, and the key comes from the callback, not
            // from the item's values.
            Dao.ExecuteScalar("UPDATE " + TableName + " SET " + Assignments(Changed) + " WHERE " + Where(KeyValue));
        }

        public void InsertItem(GeneralDataProviderItem Changed) {
            // This is MySQL's INSERT ... SET form; fields that are not marked Changed are left out
            // of the statement.
            Dao.ExecuteScalar("INSERT INTO " + TableName + " SET " + Assignments(Changed));
        }

        public void DeleteItem(Func<string, object> KeyValue) {
            Dao.ExecuteScalar("DELETE FROM " + TableName + " WHERE " + Where(KeyValue));
        }

        private GeneralDataProviderItem Load(DataTable Table) {
            GeneralDataProviderItem Loaded = GetDataProviderItem();
            // Only the first row is used, read by alias, and database nulls become null. An empty
            // table leaves every value null.
            if (Table.Rows.Count > 0) foreach (var Field in Loaded.Fields) Field.Value.Value = Table.Rows[0][Field.Key] == DBNull.Value ? null : Table.Rows[0][Field.Key];
            return Loaded;
        }

        private string Assignments(GeneralDataProviderItem Changed) {
            // Each value becomes an SQL literal through Dao.ToSql, according to the field's type.
            return string.Join(", ", Changed.Fields.Values.Where(Field => Field.Changed).Select(Field => Dao.PoeColAspas(Field.Name) + " = " + Dao.ToSql(Field.Value, Field.Type)));
        }

        private string Where(Func<string, object> KeyValue) {
            // Each key column is mapped back to its alias, because the callback looks values up by
            // alias, and the alias's type decides the quoting. For example, key ID with value 5
            // gives `ID` = 5. A key column with no field gives alias "", and the indexer throws.
            return string.Join(" AND ", Keys.Select(Key => {
                string Alias = Item.GetFieldAliasByFieldName(Key);
                return Dao.PoeColAspas(Key) + " = " + Dao.ToSql(KeyValue(Alias), Item[Alias].Type);
            }));
        }
    }
}
