/*
 * xUnit facts drive the employee day-off and vacation grid page over HTTP through Site, posting
 * grid commands such as paging, filtering, sorting, editing, inserting and deleting. Each fact
 * then checks the rendered rows and HTML, and reads the table directly through Site.Query. Every
 * fact relies on the seeded data being restored by the constructor.
 */
using System;
using System.Linq;
using Xunit;

namespace zentatro.Tests {
    // Consulta_de_Folgas_F_rias___Colaborador.aspx, driven over HTTP. Cells: 0 edit, 1 id, 2 employee, 3 description, 4 kind,
    // 5 start, 6 end, 7..9 row buttons, 10 delete.
    public class VacationsTests {
        /// <summary>
        /// xUnit builds a new instance for every fact, so Reset runs before each test. Facts assume
        /// the same twelve seeded records, such as record 1 described as "Folga 01".
        /// </summary>
        public VacationsTests() { Site.Reset(); }

        private static string Description(long Id) {
            // Id is a long, so it is concatenated without quotes. The delete fact expects null
            // here once the row is gone.
            return (string)Site.Query("SELECT FERIAS_DESCRICAO FROM tb_folgas_ferias_colaborador WHERE FERIAS_ID = " + Id);
        }

        [Fact]
        public void ListShowsEmployeeAndKindAPageAtATime() {
            var Page = new Site(Site.Vacations);
            // Pages hold ten rows; page index 1 (zero-based) then shows only ids 11 and 12.
            Assert.Equal(10, Page.Rows.Count);
            // Skip(1) drops the edit cell, and Take(5) covers id through start date.
            Assert.Equal(new[] { "1", "1001/COLABORADOR 01", "Folga 01", "Folga", "02/01/2024" }, Page.Rows[0].Skip(1).Take(5));
            Assert.Equal(new[] { "11", "12" }, Page.Post("Grid1", "Page|P|1").Rows.Select(Row => Row[1]));
        }

        [Fact]
        public void FiltersAndSortNarrowAndOrderTheRows() {
            var Page = new Site(Site.Vacations);
            // "Folga 1" matches descriptions "Folga 10" to "Folga 12" but not "Folga 01".
            Assert.Equal(new[] { "10", "11", "12" }, Page.Post("Grid1", "Filter|F|GridColumn3|Contains|Folga 1").Rows.Select(Row => Row[1]));
            // Filters accumulate: this start-date filter narrows the description filter's three
            // rows to two. Dates are written dd/MM/yyyy.
            Assert.Equal(new[] { "11", "12" }, Page.Post("Grid1", "Filter|F|GridColumn5|GreaterThan|11/01/2024").Rows.Select(Row => Row[1]));
            // Month 25 makes the date invalid, and the grid then shows no rows at all.
            Assert.Empty(Page.Post("Grid1", "Filter|F|GridColumn5|GreaterThan|13/25/2024").Rows);
            Page.Post("Grid1", "Filter|F|GridColumn3|NoFilter|").Post("Grid1", "Filter|F|GridColumn5|NoFilter|");
            // A second sort post on the same column reverses the first order, putting id 12 on
            // top.
            Assert.Equal("12", Page.Post("Grid1", "Sort|H|GridColumn3").Post("Grid1", "Sort|H|GridColumn3").Rows[0][1]);
        }

        [Fact]
        public void KindComboFiltersByItsChoiceAndTodosClearsIt() {
            var Page = new Site(Site.Vacations).Post("Grid1", "Filter|F|GridColumn4|EqualTo|1");
            // Kind 1 falls on every fourth seeded record.
            Assert.Equal(new[] { "4", "8", "12" }, Page.Rows.Select(Row => Row[1]));
            // The combo's shown text keeps its leading space.
            Assert.Contains("value=\" Férias\"", Page.Html);
            Assert.Equal(10, Page.Post("Grid1", "Filter|F|GridColumn4|NoFilter|").Rows.Count);
        }

        [Fact]
        public void UpdateSavesTheRowAndCancelLeavesEditMode() {
            var Page = new Site(Site.Vacations).Post("Grid1", "Edit|I0");
            Assert.Contains("mask=\"dd/MM/yyyy\"", Page.Html);
            // Posted field names follow the grid's naming pattern of grid, item and column. The
            // date is read day first, so 15/03/2024 is stored as 15 March 2024.
            Page.Post("Grid1", "Update|I0", "Grid1$I0$GridColumn3", "Editada", "Grid1$I0$GridColumn5_dateInput", "15/03/2024");
            Assert.Equal("Editada", Description(1));
            Assert.Equal(new DateTime(2024, 3, 15), Site.Query("SELECT FERIAS_DATA_INICIO FROM tb_folgas_ferias_colaborador WHERE FERIAS_ID = 1"));
            Assert.DoesNotContain("Update|I0", Page.Html);
            // Cancel discards the posted description, so record 2 keeps "Folga 02".
            Page.Post("Grid1", "Edit|I1").Post("Grid1", "Cancel|I1", "Grid1$I1$GridColumn3", "Ignorada");
            Assert.Equal("Folga 02", Description(2));
            Assert.DoesNotContain("Update|I1", Page.Html);
        }

        [Fact]
        public void UpdateWithoutEmployeeShowsTheDatabasesAnswerAndSavesNothing() {
            // An empty combo value reaches the database as null. Its error text is shown as is,
            // and the row stays in edit mode.
            var Page = new Site(Site.Vacations).Post("Grid1", "Edit|I0").Post("Grid1", "Update|I0", "Grid1$I0$GridColumn2_ComboBox_Value", "", "Grid1$I0$GridColumn3", "Nada");
            Assert.Equal("Column 'FERIAS_ID_COLABORADOR' cannot be null", Page.Error);
            Assert.Contains("Update|I0", Page.Html);
            Assert.Equal("Folga 01", Description(1));
        }

        [Fact]
        public void InsertSavesANewRecord() {
            // The insert row's fields are named with N instead of an item index.
            var Page = new Site(Site.Vacations).Post("Grid1", "InitInsert|C");
            Page.Post("Grid1", "PerformInsert|N", "Grid1$N$GridColumn2_ComboBox_Value", "3", "Grid1$N$GridColumn4_ComboBox_Value", "2",
                "Grid1$N$GridColumn3", "Nova", "Grid1$N$GridColumn5_dateInput", "01/02/2025");
            // An empty Error means the insert raised nothing.
            Assert.Equal("", Page.Error);
            Assert.Equal(1L, Site.Query("SELECT COUNT(*) FROM tb_folgas_ferias_colaborador WHERE FERIAS_DESCRICAO = 'Nova' AND FERIAS_ID_COLABORADOR = 3 AND FERIAS_TIPO_FOLGA = 2 AND FERIAS_DATA_INICIO = '2025-02-01'"));
        }

        [Fact]
        public void DeleteRemovesTheRecord() {
            var Page = new Site(Site.Vacations).Post("Grid1", "Delete|I1");
            Assert.Null(Description(2));
            // After the delete the grid rebinds, so index 1 now holds id 3.
            Assert.Equal("3", Page.Rows[1][1]);
            // A row can be deleted while it is in edit mode.
            Page.Post("Grid1", "Edit|I0").Post("Grid1", "Delete|I0");
            Assert.Null(Description(1));
        }

        [Fact]
        public void CombosLoadTheirItemsAndAnEditedRowOpensWithItsChoice() {
            var Page = new Site(Site.Vacations).Post("Grid1", "Edit|I1");
            Assert.Contains("<option value=\"2\" selected> 1002/COLABORADOR 02</option>", Page.Html);
            // Typing into the combo narrows its items. "colaborador 1" matches employees 10 to 12
            // but not 01.
            Page.Post("Grid1", "Cancel|I1").Post("Grid1", "InitInsert|C").Post("Grid1$N$GridColumn2_ComboBox", "Text", "Grid1$N$GridColumn2_ComboBox", "colaborador 1");
            Assert.Equal(new[] { "10", "11", "12" }, System.Text.RegularExpressions.Regex.Matches(Page.Html, "<option value=\"(\\d+)\"> 10\\d\\d/COLABORADOR").Cast<System.Text.RegularExpressions.Match>().Select(Match => Match.Groups[1].Value));
            // A new Site resets the page state, but the database keeps the earlier changes.
            Page = new Site(Site.Vacations).Post("Grid1", "Edit|I0").Post("Grid1", "Update|I0", "Grid1$I0$GridColumn2_ComboBox_Value", "7");
            Assert.Equal(7L, Site.Query("SELECT FERIAS_ID_COLABORADOR FROM tb_folgas_ferias_colaborador WHERE FERIAS_ID = 1"));
            Assert.Equal("1007/COLABORADOR 07", Page.Rows[0][2]);
        }

        [Fact]
        public void RowButtonsGoToTheirAddressesWithTheRowsId() {
            // The redirect carries the id of item 2, which is 3, not the item index.
            var Page = new Site(Site.Vacations).Post("Grid1", "GridColumn7|I2");
            Assert.EndsWith("/Cadastro_de_Folgas_Ferias_Colaborador.aspx?Param_FERIAR_ID=3", Page.Response.Headers.Location.ToString());
            Page = new Site(Site.Vacations);
            Assert.Contains("<script>NavigateTargetByReference('../RELATORIOS/aviso_ferias_colaborador.aspx?ParamAviso=4','WindowHome'", Page.Post("Grid1", "GridColumn8|I3").Html);
            Assert.Contains("<script>NavigateTargetByReference('../RELATORIOS/licenca_premio_colaborador.aspx?ParamLicenca=5','WindowHome'", Page.Post("Grid1", "GridColumn9|I4").Html);
        }
    }
}
