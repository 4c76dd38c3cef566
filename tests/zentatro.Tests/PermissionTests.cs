using System.IO;
using System.Threading;
using Xunit;

namespace zentatro.Tests {
    // setGridPerm of each page, with the operations that the site's Web.config allows on its FormID.
    public class PermissionTests {
        public PermissionTests() { Site.Reset(); }

        [Theory]
        [InlineData("src/portal_zentatro_visualizar_old/Web.config", "28596", false)]
        [InlineData("src/zentatro/Web.config", "28598", true)]
        public void DeniedOperationsHideTheirColumns(string ConfigFile, string FormID, bool Vacations) {
            string Config = Path.Combine(Site.Root, ConfigFile), Original = File.ReadAllText(Config);
            try {
                File.WriteAllText(Config, Original.Replace("<appSettings />", "<appSettings><add key=\"Permissoes." + FormID + "\" value=\"Update\" /></appSettings>"));
                Thread.Sleep(2000);
                var Page = new Site(Vacations ? Site.Vacations : Site.Listing);
                Assert.DoesNotContain("InitInsert", Page.Html);
                Assert.DoesNotContain("Delete|I0", Page.Html);
                Assert.Contains("Edit|I0", Page.Html);
            }
            finally {
                File.WriteAllText(Config, Original);
                Thread.Sleep(2000);
            }
            Assert.Contains("Delete|I0", new Site(Vacations ? Site.Vacations : Site.Listing).Html);
        }
    }
}
