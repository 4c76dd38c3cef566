/*
 * Provides the base for data-bound web pages. Subclasses supply the table, database and permission
 * settings, plus hooks for building providers, filling controls and running commands, while this
 * base drives the page lifecycle. OnInit builds the providers, takes a snapshot of the Can* flags
 * and routes AJAX panel requests to ExecuteServerCommandRequest. On the first request the page
 * sets up scripts and masks, shows the record at PageNumber and may switch to Update state. Before
 * rendering, it writes the collected PageErrors into ErrorLabel. PageState and PageNumber persist
 * across postbacks through ViewState.
 */
namespace zentatro.DataPages {
    using COMPONENTS.Data;
    using System;
    using System.Collections;
    using System.Configuration;
    using System.Linq;
    using System.Web;
    using System.Web.UI.WebControls;
    using Telerik.Web.UI;
    using zentatro.DataProviders;
    using zentatro.Security;

    public enum FormStateEnum { Normal, Insert, Update, Duplicate }

    public enum FormPositioningEnum { Current, New }

    /// <summary>
    /// A snapshot of CanInsert, CanEdit and CanDelete taken in OnInit; unlike InsertValidation and
    /// its siblings, it does not consult Permissoes.
    /// </summary>
    public class PageOperations {
        public bool AllowInsert;
        public bool AllowUpdate;
        public bool AllowDelete;
    }

    // Base of the generated data pages: creates the page's providers, answers its permissions and calls the page's hooks.
    public abstract class GeneralDataPage : System.Web.UI.Page {

        /// <summary>
        /// Created on first use by Dao, then reused for the rest of this page instance.
        /// </summary>
        private DataAccessObject _Dao;

        public RadAjaxPanel AjaxPanel;

        public Label ErrorLabel;

        /// <summary>
        /// Assigned by the GeneralPageProvider constructor during CreateProvider, and null before
        /// that; PageShow dereferences it.
        /// </summary>
        public RecordDataProviderBase DataProvider;

        /// <summary>
        /// Errors collected during one request; ShowErrors renders them at PreRender, and each new
        /// page instance starts with an empty list.
        /// </summary>
        public GeneralErrors PageErrors = new GeneralErrors();

        public PageOperations PageOperations;

        public abstract string FormID { get; }
        public abstract string TableName { get; }
        public abstract string DatabaseName { get; }
        public abstract string PageName { get; }
        public abstract string ProjectID { get; }
        public abstract string TableParameters { get; }
        public abstract bool PageInsert { get; }
        public abstract bool CanEdit { get; }
        public abstract bool CanInsert { get; }
        public abstract bool CanDelete { get; }
        public abstract bool CanView { get; }
        public abstract bool OpenInEditMode { get; }

        public abstract void CreateProvider();
        public abstract void GridRebind();
        public abstract void UpdateItemFromControl(GeneralDataProviderItem Item);
        public abstract GeneralDataProviderItem LoadItemFromControl(bool EnableValidation);
        public abstract void DefineMask();
        public abstract void DefineStartScripts();
        public abstract void DisableEnableContros(bool Action);
        public abstract void ClearFields(bool ShouldClearFields);
        public abstract void ShowInitialValues();
        public abstract void ShowFormulas();
        public abstract void InitializeAlias(GeneralDataProviderItem Item);
        public abstract void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters);
        public abstract GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId);
        public abstract void setGridPerm();
        public abstract void RefreshOnNavigation();
        public abstract GeneralGridProvider GetGridProvider(RadGrid Grid);

        public DataAccessObject Dao {
            // The connection string is looked up by DatabaseName. A name missing from the
            // configuration makes the indexer return null, and reading ConnectionString then
            // throws.
            get { return _Dao ?? (_Dao = new DataAccessObject(ConfigurationManager.ConnectionStrings[DatabaseName].ConnectionString)); }
        }

        public FormStateEnum PageState {
            // A missing entry gives 0, which is Normal. The value is stored as an int so that the
            // cast unboxes an int before converting it to the enum.
            get { return (FormStateEnum)(ViewState["PageState"] ?? 0); }
            set { ViewState["PageState"] = (int)value; }
        }

        public int PageNumber {
            // A zero-based record index, used as the page index with a page size of one in
            // SelectItems; it defaults to the first record.
            get { return (int)(ViewState["PageNumber"] ?? 0); }
            set { ViewState["PageNumber"] = value; }
        }

        protected override void OnInit(EventArgs e) {
            // CreateProvider must come first, because its GeneralPageProvider assigns
            // DataProvider, which PageShow needs later in OnLoad.
            CreateProvider();
            PageOperations = new PageOperations { AllowInsert = CanInsert, AllowUpdate = CanEdit, AllowDelete = CanDelete };
            setGridPerm();
            // A server command comes as "CommandName|TargetName|Parameter|...".
            AjaxPanel.AjaxRequest += (sender, Request) => {
                // For example, "Refresh|Grid1|a|b" gives command Refresh, target Grid1 and
                // parameters [a, b], while "Refresh" alone gives target "" and no parameters.
                string[] Parts = Request.Argument.Split('|');
                ExecuteServerCommandRequest(Parts[0], Parts.Length > 1 ? Parts[1] : "", Parts.Skip(2).ToArray());
            };
            base.OnInit(e);
        }

        protected override void OnLoad(EventArgs e) {
            // This runs only on the first request; on postbacks the controls and the
            // ViewState-backed state carry over instead.
            if (!IsPostBack) {
                DefineStartScripts();
                DefineMask();
                PageShow(FormPositioningEnum.Current, true);
                if (OpenInEditMode) PageEdit();
            }
            base.OnLoad(e);
        }

        protected override void OnPreRender(EventArgs e) {
            ShowErrors();
            base.OnPreRender(e);
        }

        /// <summary>
        /// These check the configured permissions for FormID each time they are called, rather than
        /// the snapshot in PageOperations.
        /// </summary>
        public bool InsertValidation() { return Permissoes.Permite(FormID, "Insert"); }

        public bool UpdateValidation() { return Permissoes.Permite(FormID, "Update"); }

        public bool DeleteValidation() { return Permissoes.Permite(FormID, "Delete"); }

        /// <summary>
        /// RefreshOnNavigation runs before the select, so the page can adjust the provider's filter
        /// or order first. Position New yields a blank item without a query. Initial values are
        /// applied after ClearFields, so they are not wiped by it.
        /// </summary>
        public void PageShow(FormPositioningEnum Position, bool UpdateFormulas, bool ShouldClearFields = false, bool InitialValues = false) {
            RefreshOnNavigation();
            DefinePageContent(DataProvider.SelectItem(PageNumber, Position));
            if (UpdateFormulas) ShowFormulas();
            ClearFields(ShouldClearFields);
            if (InitialValues) ShowInitialValues();
        }

        public virtual void DefinePageContent(GeneralDataProviderItem Item) {
            // The base only stores the item; putting its values into controls is left to
            // overrides.
            DataProvider.Item = Item;
        }

        public virtual void PageEdit() {
            // Only the state changes, and it persists through ViewState across postbacks.
            PageState = FormStateEnum.Update;
        }

        // Hooks that a page may extend.
        public virtual void DeleteChildItens() { }

        public virtual void FillAuxiliarTables() { }

        public virtual void GridItemCreatedFinished(object sender, GridItemEventArgs e) { }

        /// <summary>
        /// By default the values come back unchanged.
        /// </summary>
        public virtual Hashtable DefineGridInsertValues(string GridId, Hashtable Values) {
            return Values;
        }

        public void PageNavigate(string[] Targets) {
            // Only the first target is used, and an empty array throws. Passing false lets the
            // current request finish instead of ending the response at once.
            Response.Redirect(Targets[0], false);
        }

        public void ShowErrors() {
            // Each message is HTML-encoded before the join, so its text shows literally. With no
            // errors, the label is set to an empty string.
            ErrorLabel.Text = string.Join("<br/>", PageErrors.Select(Error => HttpUtility.HtmlEncode(Error.Value)));
        }

        // The client applies the control's mask (Mask.SetMask) to the value that it shows.
        public void ApplyMasks(TextBox Control) {
            // The script is queued at the control's PreRender, when its ClientID is final. Each
            // call adds another handler, so two calls for one control queue the script twice.
            Control.PreRender += (sender, e) => AjaxPanel.ResponseScripts.Add("ApplyMask(document.getElementById('" + Control.ClientID + "'));");
        }

        // A page command rebinds the grid that it targets.
        public void ExecuteLocalCommandRequest(string CommandName, string TargetName, string[] Parameters) {
            // Any target that is not a RadGrid is ignored, including a name FindControl does not
            // find, which gives null.
            if (!(FindControl(TargetName) is RadGrid)) return;
            RefreshOnNavigation();
            GridRebind();
        }
    }
}
