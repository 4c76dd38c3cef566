/*
 * Acts as a small browser over one page of the running sites. It GETs the page once, then keeps
 * the named inputs and selected options of each response. It posts them back with the event
 * target, argument and typed values, as a WebForms postback would. Tests read the grid rows and
 * the error label from the last HTML. They reseed the shared database through Reset and query it
 * with Query. Every test in the assembly runs one at a time, since all of them share that
 * database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using COMPONENTS.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace zentatro.Tests {
    // A browser of one page of a started site: it posts back the form's fields as the page rendered them, with the event and
    // the values that a test types in.
    public class Site {
        /// <summary>
        /// Found by walking up from the test binaries to the folder holding start.sh. Web.config
        /// paths are resolved against it.
        /// </summary>
        public static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
        public static readonly string Vacations = Environment.GetEnvironmentVariable("ZENTATRO_URL");
        public static readonly string Listing = Environment.GetEnvironmentVariable("PORTAL_URL");
        /// <summary>
        /// The database is reached with the "gcm" connection string of the vacations site's
        /// Web.config. That string is read once for the whole run.
        /// </summary>
        public static readonly DataAccessObject Db = new DataAccessObject(XDocument.Load(Path.Combine(Root, "src/zentatro/Web.config"))
            .Descendants("add").First(Add => (string)Add.Attribute("name") == "gcm").Attribute("connectionString").Value);

        /// <summary>
        /// Redirects are not followed, so a 302 stays the last response and its Location header can
        /// be checked.
        /// </summary>
        private readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        private readonly string Url;
        /// <summary>
        /// Names and values of the last response's form fields, including the view state. Each post
        /// starts from them.
        /// </summary>
        private Dictionary<string, string> Fields;
        public HttpResponseMessage Response;
        public string Html;

        public Site(string Url) {
            this.Url = Url;
            Read(Client.GetAsync(Url).Result);
        }

        // The rows of Grid1, each as the texts of its cells.
        public List<string[]> Rows {
            get {
                // Only rows whose id is Grid1_I followed by digits count. That excludes the
                // command, header, filter, insert ("N") and pager rows. Each cell loses its tags
                // and has its entities decoded and its whitespace trimmed.
                return Regex.Matches(Html, "<tr id=\"Grid1_I\\d+\">(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
                    .Select(Row => Regex.Matches(Row.Groups[1].Value, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Cast<Match>()
                        .Select(Cell => WebUtility.HtmlDecode(Regex.Replace(Cell.Groups[1].Value, "<[^>]*>", "")).Trim()).ToArray()).ToList();
            }
        }

        public string Error {
            // When the page has no labError span, the failed match gives an empty string.
            get { return WebUtility.HtmlDecode(Regex.Match(Html, "<span id=\"labError\"[^>]*>(.*?)</span>").Groups[1].Value); }
        }

        public Site Post(string Target, string Argument, params string[] NamesAndValues) {
            // The last response's fields are copied, so a post never changes them until the new
            // response replaces them.
            var Form = new Dictionary<string, string>(Fields) { ["__EVENTTARGET"] = Target, ["__EVENTARGUMENT"] = Argument };
            // NamesAndValues alternates name and value. A value replaces the field of the same
            // name or adds it; an odd count throws at the last name.
            for (int i = 0; i < NamesAndValues.Length; i += 2) Form[NamesAndValues[i]] = NamesAndValues[i + 1];
            string Body = string.Join("&", Form.Select(Field => WebUtility.UrlEncode(Field.Key) + "=" + WebUtility.UrlEncode(Field.Value)));
            Read(Client.PostAsync(Url, new StringContent(Body, Encoding.UTF8, "application/x-www-form-urlencoded")).Result);
            return this;
        }

        private void Read(HttpResponseMessage Message) {
            Response = Message;
            Html = Message.Content.ReadAsStringAsync().Result;
            // Only 200 and 302 pass. A failure shows the returned HTML as its message.
            Assert.True(Message.StatusCode == HttpStatusCode.OK || Message.StatusCode == HttpStatusCode.Found, Html);
            Fields = new Dictionary<string, string>();
            foreach (Match Input in Regex.Matches(Html, "<input [^>]*>")) {
                Match Name = Regex.Match(Input.Value, "name=\"([^\"]*)\"");
                // An input without a name is skipped. One without a value attribute posts an empty
                // string.
                if (Name.Success) Fields[WebUtility.HtmlDecode(Name.Groups[1].Value)] = Attribute(Input.Value, "value");
            }
            // A list posts its selected option, or its first one.
            foreach (Match Select in Regex.Matches(Html, "<select name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline)) {
                var Options = Regex.Matches(Select.Groups[2].Value, "<option [^>]*>").Cast<Match>().Select(Option => Option.Value).ToList();
                // An option counts as chosen when its tag contains "selected". A list with no
                // options posts nothing.
                string Chosen = Options.FirstOrDefault(Option => Option.Contains("selected")) ?? Options.FirstOrDefault();
                if (Chosen != null) Fields[WebUtility.HtmlDecode(Select.Groups[1].Value)] = Attribute(Chosen, "value");
            }
        }

        private static string Attribute(string Tag, string Name) {
            return WebUtility.HtmlDecode(Regex.Match(Tag, Name + "=\"([^\"]*)\"").Groups[1].Value);
        }

        public static object Query(string Sql) {
            return Db.ExecuteScalar(Sql);
        }

        // Twelve employees (ID 1..12, "COLABORADOR 01".., registration 1001..) and twelve days off (ID 1..12, "Folga 01"..,
        // of employees 1 and 2 in turn, of kinds 2, 3, 4, 1 in turn, starting on 2024-01-02..).
        public static void Reset() {
            // Days off are deleted before employees, since they point at them. seq_1_to_12 is
            // MariaDB's sequence table, giving one row per number from 1 to 12. For example seq 3
            // gives employee 3 with registration 1003. It also gives day off 3 of employee 2 - 3 %
            // 2 = 1, of kind 1 + 3 % 4 = 4. Only employee 1 gets a VALIDADE_CNH.
            Db.ExecuteScalar("DELETE FROM tb_folgas_ferias_colaborador; DELETE FROM tb_colaborador;"
                + "INSERT INTO tb_colaborador (ID, NOME, RG_FUNCIONAL_PMJ, RG, CPF, VALIDADE_CNH) SELECT seq, CONCAT('COLABORADOR ', LPAD(seq, 2, '0')), 1000 + seq, seq,"
                + " CONCAT('000.000.000-', LPAD(seq, 2, '0')), IF(seq = 1, '2030-01-01', NULL) FROM seq_1_to_12;"
                + "INSERT INTO tb_folgas_ferias_colaborador (FERIAS_ID, FERIAS_ID_COLABORADOR, FERIAS_DESCRICAO, FERIAS_TIPO_FOLGA, FERIAS_DATA_INICIO, FERIAS_DATA_TERMINO)"
                + " SELECT seq, 2 - seq % 2, CONCAT('Folga ', LPAD(seq, 2, '0')), 1 + seq % 4, '2024-01-01' + INTERVAL seq DAY, '2024-01-10' + INTERVAL seq DAY FROM seq_1_to_12;");
        }

        private static string FindRoot(string Folder) {
            // TrimEnd drops the trailing slash of the base directory, so that GetDirectoryName of
            // "a/b/" gives "a" rather than "a/b". start.sh must sit in that folder or an ancestor,
            // or the walk runs out at the root and fails.
            return File.Exists(Path.Combine(Folder, "start.sh")) ? Folder : FindRoot(Path.GetDirectoryName(Folder.TrimEnd('/')));
        }
    }
}
