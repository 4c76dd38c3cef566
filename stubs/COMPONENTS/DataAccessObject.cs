// Stand-in for COMPONENTS, the code generator's runtime library (its maker's, not served by any registry):
// only what the zentatro pages and providers call, written from their calls, running SQL on MariaDB through MySqlConnector.
using System;
using System.Data;
using System.Globalization;
using MySqlConnector;

namespace COMPONENTS.Data {

    public enum FieldType { Binary, Boolean, Date, Integer, Memo, Float, Number, LongInteger, Long, VarChar, String }

    public class DataAccessObject {

        private readonly string ConnectionString;

        public DataAccessObject(string ConnectionString) {
            this.ConnectionString = ConnectionString;
        }

        public string PoeColAspas(string Name) {
            return "`" + Name.Replace("`", "``") + "`";
        }

        public string ToSql(object Value, FieldType Type) {
            if (Value == null || Value == DBNull.Value || (Value is string && (string)Value == "" && Type != FieldType.VarChar && Type != FieldType.String && Type != FieldType.Memo))
                return "NULL";
            switch (Type) {
                case FieldType.Boolean:
                    return Convert.ToBoolean(Value, CultureInfo.CurrentCulture) ? "1" : "0";
                case FieldType.Date:
                    return "'" + Convert.ToDateTime(Value, CultureInfo.CurrentCulture).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                case FieldType.Integer:
                case FieldType.LongInteger:
                case FieldType.Long:
                    return Convert.ToInt64(Value, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture);
                case FieldType.Float:
                case FieldType.Number:
                    return Convert.ToDecimal(Value, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture);
                case FieldType.Binary:
                    return "X'" + BitConverter.ToString((byte[])Value).Replace("-", "") + "'";
                default:
                    return "'" + Convert.ToString(Value, CultureInfo.CurrentCulture).Replace("\\", "\\\\").Replace("'", "''") + "'";
            }
        }

        public DataTable GetDataTable(string Sql) {
            using (var Connection = new MySqlConnection(ConnectionString))
            using (var Adapter = new MySqlDataAdapter(Sql, Connection)) {
                var Table = new DataTable();
                Adapter.Fill(Table);
                return Table;
            }
        }

        public object ExecuteScalar(string Sql) {
            using (var Connection = new MySqlConnection(ConnectionString))
            using (var Command = new MySqlCommand(Sql, Connection)) {
                Connection.Open();
                return Command.ExecuteScalar();
            }
        }
    }
}
