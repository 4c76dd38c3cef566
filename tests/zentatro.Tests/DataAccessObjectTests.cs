using System;
using COMPONENTS.Data;
using Xunit;

namespace zentatro.Tests {
    // The SQL literals that the grids' filters and the providers' writes are built from.
    public class DataAccessObjectTests {
        private readonly DataAccessObject Dao = new DataAccessObject("");

        [Fact]
        public void ToSqlWritesEachTypeAsItsLiteral() {
            Assert.Equal("'it''s \\\\ 100%'", Dao.ToSql("it's \\ 100%", FieldType.VarChar));
            Assert.Equal("''", Dao.ToSql("", FieldType.Memo));
            Assert.Equal("42", Dao.ToSql("42", FieldType.LongInteger));
            Assert.Equal("2.5", Dao.ToSql(2.5m, FieldType.Number));
            Assert.Equal("1", Dao.ToSql(true, FieldType.Boolean));
            Assert.Equal("'2024-01-31 00:00:00'", Dao.ToSql(new DateTime(2024, 1, 31), FieldType.Date));
            Assert.Equal("X'0AFF'", Dao.ToSql(new byte[] { 10, 255 }, FieldType.Binary));
            Assert.Equal("`a``b`", Dao.PoeColAspas("a`b"));
        }

        [Fact]
        public void ToSqlWritesNullForMissingAndEmptyNonTextValues() {
            Assert.Equal("NULL", Dao.ToSql(null, FieldType.String));
            Assert.Equal("NULL", Dao.ToSql(DBNull.Value, FieldType.Date));
            Assert.Equal("NULL", Dao.ToSql("", FieldType.Integer));
            Assert.Throws<FormatException>(() => Dao.ToSql("abc", FieldType.Long));
        }
    }
}
