// Stand-in for the application's sign-in and permission service, which is not rebuilt: the operations allowed on each page
// (FormID) are read from the site's Web.config, as appSettings "Permissoes.<FormID>" = "Insert,Update,Delete"; all of them
// where none is set.
namespace zentatro.Security {
    using System.Configuration;
    using System.Linq;

    public static class Permissoes {
        public static bool Permite(string FormID, string Operacao) {
            string Permitidas = ConfigurationManager.AppSettings["Permissoes." + FormID];
            return Permitidas == null || Permitidas.Split(',').Select(Permitida => Permitida.Trim()).Contains(Operacao);
        }
    }
}
