/*
 * Runs each check twice, once on the vacations page and once on the listing page, through the Site
 * browser. Every test starts from the same rows because the constructor resets the database before
 * each one.
 */
using System.IO;
using System.Threading;
using Xunit;

namespace zentatro.Tests {
    // What both pages do, each through its own code.
    public class BothPagesTests {
        public BothPagesTests() { Site.Reset(); }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ServerCommandRebindsTheGridItTargets(bool Vacations) {
            // Goes to the second page and puts that page's first row in edit mode. This gives the
            // panel's rebind a grid state to undo.
            var Page = new Site(Vacations ? Site.Vacations : Site.Listing).Post("Grid1", "Page|P|1").Post("Grid1", "Edit|I0");
            Page.Post("MainAjaxPanel", "Rebind|Grid1");
            // After the panel's "Rebind|Grid1" event, the grid is expected to show "1" in cell 1
            // of its first row. No row may stay in edit mode, so no Update link is left for I0.
            Assert.Equal("1", Page.Rows[0][1]);
            Assert.DoesNotContain("Update|I0", Page.Html);
        }

        // setGridPerm, with the operations that the site's Web.config allows on the page's FormID.
        [Theory]
        [InlineData("src/portal_zentatro_visualizar_old/Web.config", "28596", false)]
        [InlineData("src/zentatro/Web.config", "28598", true)]
        public void DeniedOperationsHideTheirColumns(string ConfigFile, string FormID, bool Vacations) {
            string Config = Path.Combine(Site.Root, ConfigFile), Original = File.ReadAllText(Config);
            try {
                // Grants only Update to this FormID, so the insert and delete links must vanish
                // while Edit stays.
                File.WriteAllText(Config, Original.Replace("<appSettings />", "<appSettings><add key=\"Permissoes." + FormID + "\" value=\"Update\" /></appSettings>"));
                // The pause gives the site time to take up its changed Web.config before the page
                // is requested.
                Thread.Sleep(2000);
                var Page = new Site(Vacations ? Site.Vacations : Site.Listing);
                Assert.DoesNotContain("InitInsert", Page.Html);
                Assert.DoesNotContain("Delete|I0", Page.Html);
                Assert.Contains("Edit|I0", Page.Html);
            }
            finally {
                File.WriteAllText(Config, Original);
                // The same pause lets the restored Web.config take effect before the check below
                // and before the next test.
                Thread.Sleep(2000);
            }
            // With the original config back, the delete link must show again. This proves the
            // hiding came from the added key.
            Assert.Contains("Delete|I0", new Site(Vacations ? Site.Vacations : Site.Listing).Html);
        }
    }
}
