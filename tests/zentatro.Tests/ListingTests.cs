/*
 * Drives the employee listing grid over HTTP with the Site browser and checks what it shows and
 * what reaches tb_colaborador. Each test starts from the twelve seeded employees. Commands are
 * posted as the grid's own "Command|ItemID|Argument" strings to Grid1. Edited values are posted
 * under the editors' form names, such as "Grid1$I0$GridColumn4".
 */
using System.Linq;
using Xunit;

namespace zentatro.Tests {
    // TB_COLABORADOR_LISTAGEM.aspx, driven over HTTP. Cells: 0 edit, 1 ID, 2 STATUS, 3 NOME, 4 MATRICULA PREFEITURA, 5 RG, 6 CPF,
    // 7..13 the other fields, 14 row button, 15 delete.
    public class ListingTests {
        public ListingTests() { Site.Reset(); }

        [Fact]
        public void ListShowsTheEmployeesAPageAtATime() {
            var Page = new Site(Site.Listing);
            // Skip(1).Take(6) picks cells 1 to 6, that is ID, STATUS, NOME, registration, RG and
            // CPF. STATUS is expected empty.
            Assert.Equal(new[] { "1", "", "COLABORADOR 01", "1001", "1", "000.000.000-01" }, Page.Rows[0].Skip(1).Take(6));
            Assert.Equal(10, Page.Rows.Count);
            // Twelve employees at ten a page leave only IDs 11 and 12 on the second page.
            Assert.Equal(new[] { "11", "12" }, Page.Post("Grid1", "Page|P|1").Rows.Select(Row => Row[1]));
        }

        [Fact]
        public void FiltersAndSortNarrowAndOrderTheRows() {
            var Page = new Site(Site.Listing);
            Assert.Equal(new[] { "5" }, Page.Post("Grid1", "Filter|F|GridColumn1|EqualTo|5").Rows.Select(Row => Row[1]));
            // "R 1" matches only "COLABORADOR 10", "COLABORADOR 11" and "COLABORADOR 12". The
            // earlier ID filter is cleared first, or it would leave no row.
            Assert.Equal(new[] { "10", "11", "12" }, Page.Post("Grid1", "Filter|F|GridColumn1|NoFilter|").Post("Grid1", "Filter|F|GridColumn3|Contains|R 1").Rows.Select(Row => Row[1]));
            Page.Post("Grid1", "Filter|F|GridColumn3|NoFilter|").Post("Grid1", "Filter|F|GridColumn11|IsNull|");
            // Only employee 1 has a VALIDADE_CNH, so filtering that column by IsNull leaves
            // employee 2 first.
            Assert.Equal("2", Page.Rows[0][1]);
            // The first sort on NOME is ascending and the second descending. With the IsNull
            // filter still on, this gives 12 then 11.
            Assert.Equal(new[] { "12", "11" }, Page.Post("Grid1", "Sort|H|GridColumn3").Post("Grid1", "Sort|H|GridColumn3").Rows.Take(2).Select(Row => Row[1]));
            var Statuses = Page.Post("Grid1", "Filter|F|GridColumn11|NoFilter|").Post("Grid1", "Sort|H|GridColumn2").Rows.Concat(Page.Post("Grid1", "Page|P|1").Rows);
            // Sorting by STATUS and reading both pages must give all twelve IDs once each. So the
            // paging over the sorted rows neither repeats nor drops a row.
            Assert.Equal(12, Statuses.Select(Row => Row[1]).Distinct().Count());
        }

        [Fact]
        public void UpdateOfTheRegistrationShowsInTheVacationsCombo() {
            // GridColumn4 is the registration editor of row I0. The vacations page's employee cell
            // is expected to show the new value as "registration/name".
            var Page = new Site(Site.Listing).Post("Grid1", "Edit|I0").Post("Grid1", "Update|I0", "Grid1$I0$GridColumn4", "9001");
            Assert.Equal("9001", Page.Rows[0][4]);
            Assert.Equal("9001", Site.Query("SELECT RG_FUNCIONAL_PMJ FROM tb_colaborador WHERE ID = 1"));
            Assert.Equal("9001/COLABORADOR 01", new Site(Site.Vacations).Rows[0][2]);
        }

        [Fact]
        public void UpdateThatBreaksARuleOrTheColumnsTypeShowsWhyAndSavesNothing() {
            var Page = new Site(Site.Listing).Post("Grid1", "Edit|I0").Post("Grid1", "Update|I0", "Grid1$I0$GridColumn3", "", "Grid1$I0$GridColumn5", "99");
            Assert.Equal("NOME não pode ser vazio!", Page.Error);
            // RG is still 1 although "99" was posted with the empty name. This shows the rule
            // stops the whole update, not just the name.
            Assert.Equal("1", Site.Query("SELECT RG FROM tb_colaborador WHERE ID = 1"));
            Page.Post("Grid1", "Update|I0", "Grid1$I0$GridColumn3", "OUTRO", "Grid1$I0$GridColumn8", "abc");
            // "abc" in GridColumn8 is only expected to give some error. The name check then shows
            // that even the valid "OUTRO" was not saved.
            Assert.NotEqual("", Page.Error);
            Assert.Equal("COLABORADOR 01", Site.Query("SELECT NOME FROM tb_colaborador WHERE ID = 1"));
        }

        [Fact]
        public void InsertSavesANewEmployee() {
            new Site(Site.Listing).Post("Grid1", "InitInsert|C").Post("Grid1", "PerformInsert|N", "Grid1$N$GridColumn3", "NOVA",
                "Grid1$N$GridColumn4", "2000", "Grid1$N$GridColumn5", "20", "Grid1$N$GridColumn6", "111.222.333-44", "Grid1$N$GridColumn11_dateInput", "31/12/2030");
            Assert.Equal(1L, Site.Query("SELECT COUNT(*) FROM tb_colaborador WHERE NOME = 'NOVA' AND RG_FUNCIONAL_PMJ = '2000' AND VALIDADE_CNH = '2030-12-31'"));
        }

        [Fact]
        public void DeleteRemovesTheEmployee() {
            // Row I2 holds ID 3. Once it is gone, the third row shows ID 4.
            Assert.Equal("4", new Site(Site.Listing).Post("Grid1", "Delete|I2").Rows[2][1]);
            Assert.Equal(0L, Site.Query("SELECT COUNT(*) FROM tb_colaborador WHERE ID = 3"));
        }

        [Fact]
        public void RowButtonGoesToTheEmployeesRecord() {
            // Row I4 is employee 5. Its button answers with a redirect whose Location carries
            // Param_ID=5, which the client does not follow.
            var Page = new Site(Site.Listing).Post("Grid1", "GridColumn14|I4");
            Assert.EndsWith("/TB_COLABORADOR.aspx?Param_ID=5", Page.Response.Headers.Location.ToString());
        }
    }
}
