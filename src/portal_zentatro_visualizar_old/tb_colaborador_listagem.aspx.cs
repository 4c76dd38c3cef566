/*
 * Code-behind for a listing page over the tb_colaborador table: it shows rows in a Telerik RadGrid
 * (Grid1) with server-side paging, filtering and sorting, inline edit, insert and delete, and a
 * row command that opens a detail page. Data access is handed to the page provider built in
 * CreateProvider, and GetGridProvider maps Grid1 to that provider's Grid1Provider, which the grid
 * handlers use. Grid_NeedDataSource turns the column filter functions and sort expressions into
 * filter and order strings on that provider, then asks it for one page of rows. InitializeAlias
 * copies an item's formatted values into typed public fields and into the provider's alias
 * dictionary, and LoadItemFromControl calls it before validation. The edit, insert and delete
 * handlers gather grid values, pass them to the grid provider, and cancel the grid operation when
 * the provider reports errors.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using zentatro.DataProviders;
using COMPONENTS.Data;
using Telerik.Web.UI;
using System.Collections.Generic;
using zentatro.Security;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace zentatro.DataPages
{
	/// <summary>
	/// The overridden properties tell the GeneralDataPage base which table, database and page this
	/// is and which operations it allows; most of the work happens in the grid event handlers
	/// further down.
	/// </summary>
	public class TB_COLABORADOR_LISTAGEM : GeneralDataPage
    {
        /// <summary>
        /// Assigned in CreateProvider. It holds the main provider, the Grid1 provider and the
        /// AliasVariables dictionary that InitializeAlias rebuilds.
        /// </summary>
        protected zentatro.DataProviders.TB_COLABORADOR_LISTAGEMPageProvider PageProvider;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ScriptManager MainScriptManager;
        protected Label labModuleTitle;
        protected HtmlGenericControl Div1;
        protected RadGrid Grid1;
        protected Label labError;
        protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
        protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        protected HtmlForm Form1;

        /// <summary>
        /// FormID and ProjectID are opaque identifier strings returned unchanged to the base class.
        /// </summary>
        public override string FormID { get { return "28596"; } }
        public override string TableName { get { return "tb_colaborador"; } }
        public override string DatabaseName { get { return "gcm"; } }
        public override string PageName { get { return "TB_COLABORADOR_LISTAGEM.aspx"; } }
        public override string ProjectID { get { return "1E7059CF"; } }
        /// <summary>
        /// This is the string "false", not a bool, so whatever reads it compares text.
        /// </summary>
        public override string TableParameters { get { return "false"; } }
        /// <summary>
        /// With PageInsert false, OnInit calls DisableEnableContros(false), and ClearFields
        /// disables controls whenever the page is in Insert state.
        /// </summary>
        public override bool PageInsert { get { return false; } }        
		/// <summary>
		/// CanEdit, CanInsert and CanDelete are recomputed by the base validation methods on every
		/// read, so their values follow the current user and state rather than being cached.
		/// </summary>
		public override bool CanEdit { get { return UpdateValidation(); } }
        public override bool CanInsert { get { return InsertValidation(); } }
        public override bool CanDelete { get { return DeleteValidation(); } }
        public override bool CanView { get { return true; } }        
        public override bool OpenInEditMode { get { return false; } }

		/// <summary>
		/// These typed copies of the current item's columns are filled only by InitializeAlias.
		/// When a value is missing or fails to parse, numbers fall back to 0, text to an empty
		/// string and dates to null.
		/// </summary>
		public long IDField = 0;
        public long STATUSField = 0;
        public string NOMEField = "";
        public string RG_FUNCIONAL_TELRALIAField = "";
        public string RGField = "";
        public string CPFField = "";
        public string PAIField = "";
        public string MAEField = "";
        public Nullable<DateTime> DATA_NASCField = null;
        public string CARTEIRA_TRABALHOField = "";
        public long TITULO_ELEITORField = 0;
        public string CNHField = "";
        public string CATEG_CNHField = "";
        public Nullable<DateTime> VALIDADE_CNHField = null;
        public Nullable<DateTime> DATA_ADMISSAOField = null;
        public Nullable<DateTime> DATA_DEMISSAOField = null;
        public string FUNCAOField = "";
        public string TIPO_SANGUINEOField = "";
        public string NATURALIDADEField = "";
        public string NACIONALIDADEField = "";
        public string FATOR_RHField = "";
        public string TELEFONEField = "";
        public string CELULARField = "";
        public string CONTATOField = "";
        public string TIPO_LOGRADOUROField = "";
        public string LOGRADOUROField = "";
        public long NUMEROField = 0;
        public string BAIRROField = "";
        public string CIDADEField = "";
        public string UFField = "";
        public string CEPField = "";
        public string EMAILField = "";
        public string OBSERVACAOField = "";

        
        /// <summary>
        /// The page passes itself to the provider, so the provider can reach back into the page.
        /// </summary>
        public override void CreateProvider() { PageProvider = new TB_COLABORADOR_LISTAGEMPageProvider(this); }        
        
        /// <summary>
        /// Runs from DefinePageContent before the base version. It has no body on this page.
        /// </summary>
        private void InitializePageContent() {
            
        }

        /// <summary>
        /// Going back to page 0 and clearing DataSource makes Rebind raise Grid_NeedDataSource
        /// again, so the grid shows a fresh first page that reflects current filters and sorting.
        /// </summary>
        public override void GridRebind() {
            
            Grid1.CurrentPageIndex = 0;
            Grid1.DataSource = null;
            Grid1.Rebind();
        }

        /// <summary>
        /// AjaxPanel and ErrorLabel are assigned before base.OnInit(e) runs, so base initialization
        /// already has the AJAX panel and the error label.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            AjaxPanel = MainAjaxPanel;
            
            // On postbacks only, the response schedules the client function InitializeClient 100
            // ms after the AJAX update. RegisterClientValidateScript is scheduled on every
            // request.
            if (this.IsPostBack) {
                AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            }

            AjaxPanel.ResponseScripts.Add("setTimeout(\"RegisterClientValidateScript();\",100);");
            ErrorLabel = labError;
            // PageInsert is fixed to false, so this call always runs. DisableEnableContros has no
            // body here.
            if (!PageInsert) DisableEnableContros(false);
            
            
            base.OnInit(e);
        }

		/// <summary>
		/// The conditional block is empty, so the only effect is to refresh the alias fields and
		/// the dictionary from Item.
		/// </summary>
		public override void UpdateItemFromControl(GeneralDataProviderItem Item) {
            if ((this.PageState != FormStateEnum.Insert) && this.IsPostBack) { }

            InitializeAlias(Item);
        }

        /// <summary>
        /// Outside Insert state, the item comes from PageProvider.GetDataProviderItem. In Insert
        /// state, it is replaced by a new positioned item from the main provider's
        /// SelectItem(PageNumber, New).
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation) {
            var Item = PageProvider.GetDataProviderItem(this.DataProvider);

            if ((this.PageState != FormStateEnum.Insert)) { }
            else Item = PageProvider.MainProvider.DataProvider.SelectItem(this.PageNumber, FormPositioningEnum.New);            
            
            // Aliases are rebuilt before Validate, so any rules the provider evaluates through
            // AliasVariables see this item's values. Auxiliary tables are filled only in Update
            // state.
            if (EnableValidation) {
                InitializeAlias(Item);                
                if (this.PageState == FormStateEnum.Update) FillAuxiliarTables();
                PageProvider.Validate(Item);
            }

            // The null check stops errors from being collected off a missing item. The item is
            // still returned, possibly null.
            if(Item != null) this.PageErrors.Add(Item.Errors);
            return Item;
        }
        
        /// <summary>
        /// DefineMask and DefineStartScripts are base hooks with no body here. Grid editor masks
        /// are set in Grid1_ItemCreated instead.
        /// </summary>
        public override void DefineMask()
        {
			
            
        }
        public override void DefineStartScripts()
        {
            
        }

      	
        
		/// <summary>
		/// This has no body, so the calls from OnInit, ClearFields and PageEdit have no effect on
		/// this page.
		/// </summary>
		public override void DisableEnableContros(bool Action) {

			
        }

		/// <summary>
		/// The clearing branch is empty. Only the enable or disable decision below runs.
		/// </summary>
		public override void ClearFields(bool ShouldClearFields) {
			if (ShouldClearFields) {
                
            }

			// Controls are disabled in Insert state when inserts are not allowed, and enabled in
			// every other case. Because PageInsert is false, Insert state always disables them.
			if(!PageInsert && PageState == FormStateEnum.Insert) DisableEnableContros(false);
			else DisableEnableContros(true);
		}
		
        public override void ShowInitialValues()
        {
            
        }
		
        /// <summary>
        /// Controls are enabled before base.PageEdit runs, so the base edit logic works on enabled
        /// controls.
        /// </summary>
        public override void PageEdit() {

            DisableEnableContros(true);
            base.PageEdit();
        }


        public override void ShowFormulas() {
            
            
        }

        
        /// <summary>
        /// The local initializer runs before the base fills the page from Item.
        /// </summary>
        public override void DefinePageContent(GeneralDataProviderItem Item) {
            InitializePageContent(); base.DefinePageContent(Item);
        }


		/// <summary>
		/// This rebuilds the alias fields from Item. It creates a new dictionary on each call, so
		/// the Add calls below never meet keys left from an earlier call, which would make
		/// Dictionary.Add throw.
		/// </summary>
		public override void InitializeAlias(GeneralDataProviderItem Item) {
            PageProvider.AliasVariables = new Dictionary<string, object>();
            PageProvider.AliasVariables.Clear();
            // Any exception is caught, whether from the field lookup, GetFormattedValue or
            // parsing, and it sets the default. long.Parse with the current culture rejects
            // thousands separators, so "1.234" or "12a" gives 0.
            try { IDField = long.Parse(Item["ID"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch { IDField = 0; }
            try { STATUSField = long.Parse(Item["STATUS"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch { STATUSField = 0; }
            try { NOMEField = Item["NOME"].GetFormattedValue(); } catch { NOMEField = ""; }
            try { RG_FUNCIONAL_TELRALIAField = Item["RG_FUNCIONAL_TELRALIA"].GetFormattedValue(); } catch { RG_FUNCIONAL_TELRALIAField = ""; }
            try { RGField = Item["RG"].GetFormattedValue(); } catch { RGField = ""; }
            try { CPFField = Item["CPF"].GetFormattedValue(); } catch { CPFField = ""; }
            try { PAIField = Item["PAI"].GetFormattedValue(); } catch { PAIField = ""; }
            try { MAEField = Item["MAE"].GetFormattedValue(); } catch { MAEField = ""; }
            // Dates parse by the current culture's format. "31/12/1990" becomes 31 December 1990
            // under a day-first culture, but throws under a month-first culture and leaves
            // DATA_NASCField null.
            try { DATA_NASCField = DateTime.Parse(Item["DATA_NASC"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch { DATA_NASCField = null; }
            try { CARTEIRA_TRABALHOField = Item["CARTEIRA_TRABALHO"].GetFormattedValue(); } catch { CARTEIRA_TRABALHOField = ""; }
            // TITULO_ELEITOR and NUMERO are parsed as long like ID and STATUS, so a value with a
            // mask separator or one beyond long's range falls back to 0.
            try { TITULO_ELEITORField = long.Parse(Item["TITULO_ELEITOR"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch { TITULO_ELEITORField = 0; }
            try { CNHField = Item["CNH"].GetFormattedValue(); } catch { CNHField = ""; }
            try { CATEG_CNHField = Item["CATEG_CNH"].GetFormattedValue(); } catch { CATEG_CNHField = ""; }
            try { VALIDADE_CNHField = DateTime.Parse(Item["VALIDADE_CNH"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch { VALIDADE_CNHField = null; }
            try { DATA_ADMISSAOField = DateTime.Parse(Item["DATA_ADMISSAO"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch { DATA_ADMISSAOField = null; }
            try { DATA_DEMISSAOField = DateTime.Parse(Item["DATA_DEMISSAO"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch { DATA_DEMISSAOField = null; }
            try { FUNCAOField = Item["FUNCAO"].GetFormattedValue(); } catch { FUNCAOField = ""; }
            try { TIPO_SANGUINEOField = Item["TIPO_SANGUINEO"].GetFormattedValue(); } catch { TIPO_SANGUINEOField = ""; }
            try { NATURALIDADEField = Item["NATURALIDADE"].GetFormattedValue(); } catch { NATURALIDADEField = ""; }
            try { NACIONALIDADEField = Item["NACIONALIDADE"].GetFormattedValue(); } catch { NACIONALIDADEField = ""; }
            try { FATOR_RHField = Item["FATOR_RH"].GetFormattedValue(); } catch { FATOR_RHField = ""; }
            try { TELEFONEField = Item["TELEFONE"].GetFormattedValue(); } catch { TELEFONEField = ""; }
            try { CELULARField = Item["CELULAR"].GetFormattedValue(); } catch { CELULARField = ""; }
            try { CONTATOField = Item["CONTATO"].GetFormattedValue(); } catch { CONTATOField = ""; }
            try { TIPO_LOGRADOUROField = Item["TIPO_LOGRADOURO"].GetFormattedValue(); } catch { TIPO_LOGRADOUROField = ""; }
            try { LOGRADOUROField = Item["LOGRADOURO"].GetFormattedValue(); } catch { LOGRADOUROField = ""; }
            try { NUMEROField = long.Parse(Item["NUMERO"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch { NUMEROField = 0; }
            try { BAIRROField = Item["BAIRRO"].GetFormattedValue(); } catch { BAIRROField = ""; }
            try { CIDADEField = Item["CIDADE"].GetFormattedValue(); } catch { CIDADEField = ""; }
            try { UFField = Item["UF"].GetFormattedValue(); } catch { UFField = ""; }
            try { CEPField = Item["CEP"].GetFormattedValue(); } catch { CEPField = ""; }
            try { EMAILField = Item["EMAIL"].GetFormattedValue(); } catch { EMAILField = ""; }
            try { OBSERVACAOField = Item["OBSERVACAO"].GetFormattedValue(); } catch { OBSERVACAOField = ""; }
			// Each key is the column name plus "Field" and holds the same value as the matching
			// public field. The provider reads these entries by name, so renaming a key breaks
			// that lookup.
			PageProvider.AliasVariables.Add("IDField", IDField);
            PageProvider.AliasVariables.Add("STATUSField", STATUSField);
            PageProvider.AliasVariables.Add("NOMEField", NOMEField);
            PageProvider.AliasVariables.Add("RG_FUNCIONAL_TELRALIAField", RG_FUNCIONAL_TELRALIAField);
            PageProvider.AliasVariables.Add("RGField", RGField);
            PageProvider.AliasVariables.Add("CPFField", CPFField);
            PageProvider.AliasVariables.Add("PAIField", PAIField);
            PageProvider.AliasVariables.Add("MAEField", MAEField);
            PageProvider.AliasVariables.Add("DATA_NASCField", DATA_NASCField);
            PageProvider.AliasVariables.Add("CARTEIRA_TRABALHOField", CARTEIRA_TRABALHOField);
            PageProvider.AliasVariables.Add("TITULO_ELEITORField", TITULO_ELEITORField);
            PageProvider.AliasVariables.Add("CNHField", CNHField);
            PageProvider.AliasVariables.Add("CATEG_CNHField", CATEG_CNHField);
            PageProvider.AliasVariables.Add("VALIDADE_CNHField", VALIDADE_CNHField);
            PageProvider.AliasVariables.Add("DATA_ADMISSAOField", DATA_ADMISSAOField);
            PageProvider.AliasVariables.Add("DATA_DEMISSAOField", DATA_DEMISSAOField);
            PageProvider.AliasVariables.Add("FUNCAOField", FUNCAOField);
            PageProvider.AliasVariables.Add("TIPO_SANGUINEOField", TIPO_SANGUINEOField);
            PageProvider.AliasVariables.Add("NATURALIDADEField", NATURALIDADEField);
            PageProvider.AliasVariables.Add("NACIONALIDADEField", NACIONALIDADEField);
            PageProvider.AliasVariables.Add("FATOR_RHField", FATOR_RHField);
            PageProvider.AliasVariables.Add("TELEFONEField", TELEFONEField);
            PageProvider.AliasVariables.Add("CELULARField", CELULARField);
            PageProvider.AliasVariables.Add("CONTATOField", CONTATOField);
            PageProvider.AliasVariables.Add("TIPO_LOGRADOUROField", TIPO_LOGRADOUROField);
            PageProvider.AliasVariables.Add("LOGRADOUROField", LOGRADOUROField);
            PageProvider.AliasVariables.Add("NUMEROField", NUMEROField);
            PageProvider.AliasVariables.Add("BAIRROField", BAIRROField);
            PageProvider.AliasVariables.Add("CIDADEField", CIDADEField);
            PageProvider.AliasVariables.Add("UFField", UFField);
            PageProvider.AliasVariables.Add("CEPField", CEPField);
            PageProvider.AliasVariables.Add("EMAILField", EMAILField);
            PageProvider.AliasVariables.Add("OBSERVACAOField", OBSERVACAOField);
            // "BasePage" gives provider code access to the page instance itself, beside the column
            // values.
            PageProvider.AliasVariables.Add("BasePage", this);
		}
		
        /// <summary>
        /// Every server command goes straight to the base ExecuteLocalCommandRequest with its
        /// arguments unchanged.
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters) {
            ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }
        
        /// <summary>
        /// This builds an item from the grid's current row data. Only "Grid1" is handled; any other
        /// GridId returns null.
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId) {
            GeneralDataProviderItem Item = null;
            switch (GridId) {
                case "Grid1":
                    // The Grid1 provider's current item is reused when it has one. Otherwise a new
                    // item comes from GetDataProviderItem.
                    if (PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.DataProvider.Item == null) {
                        Item = PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.GetDataProviderItem(); }
                    else Item = PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.DataProvider.Item;
                    // Relation fields are set before the column copy, so values copied from
                    // GridData are written after whatever this call sets.
                    PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.RaiseSetRelationFields(PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider, Item);
                    // Thirteen columns are copied from GridData, the same thirteen that have
                    // editors in Grid1_ItemCreated. The others, such as PAI, MAE and the address
                    // fields, keep their values in the item.
                    Item.SetFieldValue(Item["ID"], PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.GridData["ID"]);
                    Item.SetFieldValue(Item["STATUS"], PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.GridData["STATUS"]);
                    Item.SetFieldValue(Item["NOME"], PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.GridData["NOME"]);
                    Item.SetFieldValue(Item["RG_FUNCIONAL_TELRALIA"], PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.GridData["RG_FUNCIONAL_TELRALIA"]);
                    Item.SetFieldValue(Item["RG"], PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.GridData["RG"]);
                    Item.SetFieldValue(Item["CPF"], PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.GridData["CPF"]);
                    Item.SetFieldValue(Item["CARTEIRA_TRABALHO"], PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.GridData["CARTEIRA_TRABALHO"]);
                    Item.SetFieldValue(Item["TITULO_ELEITOR"], PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.GridData["TITULO_ELEITOR"]);
                    Item.SetFieldValue(Item["CNH"], PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.GridData["CNH"]);
                    Item.SetFieldValue(Item["CATEG_CNH"], PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.GridData["CATEG_CNH"]);
                    Item.SetFieldValue(Item["VALIDADE_CNH"], PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.GridData["VALIDADE_CNH"]);
                    Item.SetFieldValue(Item["FUNCAO"], PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.GridData["FUNCAO"]);
                    Item.SetFieldValue(Item["CELULAR"], PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.GridData["CELULAR"]);
                    // The grid provider's aliases are built after all copies, so validation sees
                    // the copied values.
                    PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.InitializeAlias(Item);
                    
                    if (EnableValidation) { PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider.Validate(Item); }
                    
                    break;
            }
            return Item;
        }

        /// <summary>
        /// This hides grid parts by permission. The command item bar goes when inserts are not
        /// allowed, the first column when it is the edit command column and updates are not
        /// allowed, and the last column when it is a button column with command "Delete" and
        /// deletes are not allowed.
        /// </summary>
        public override void setGridPerm() {
            if (!PageOperations.AllowInsert)
            {
                Grid1.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            }
            if (Grid1.Columns[0] is GridEditCommandColumn && !PageOperations.AllowUpdate)
            {
                Grid1.Columns[(0)].Visible = false;
            }
            // The last column is checked by type and by CommandName "Delete", so only a delete
            // button column in that position is hidden.
            if (Grid1.Columns.Count > 0 && Grid1.Columns[Grid1.Columns.Count - 1] is GridButtonColumn && (Grid1.Columns[Grid1.Columns.Count - 1] as GridButtonColumn).CommandName == "Delete" && !PageOperations.AllowDelete)
            {
                Grid1.Columns[(Grid1.Columns.Count - 1)].Visible = false;
            }
        }

		/// <summary>
		/// This runs only for editable items in edit mode, the inline edit or insert form. It sets
		/// up every editor's width, mask and client attributes.
		/// </summary>
		protected void Grid1_ItemCreated(object sender, GridItemEventArgs e) {
             if (e.Item is GridEditableItem && e.Item.IsInEditMode) {
                //FORCE LOAD ON GRID PERMISSION
                if (Grid1.Columns[0].ColumnType == "GridEditCommandColumn" && PageOperations.AllowUpdate)
                {
                    // When the first column is the edit command column and updates are allowed,
                    // its width toggles on each call. Visible at 20 becomes 70; any other width or
                    // a hidden column becomes 20.
                    if (Grid1.Columns[0].HeaderStyle.Width == 20 && Grid1.Columns[0].Visible == true)
                    {
                        Grid1.Columns[0].HeaderStyle.Width = 70;
                    }
                    else
                    {
                        Grid1.Columns[0].HeaderStyle.Width = 20;
                    }
                }
                GridEditableItem editableItem = (GridEditableItem)e.Item;

                // Editors are found by column unique name, GridColumn1 through GridColumn13.
                // Renaming a column in the markup makes GetColumnEditor miss it and the cast or
                // the TextBoxControl access fail.
                TextBox hID = ((GridTextBoxColumnEditor)editableItem.EditManager.GetColumnEditor("GridColumn1")).TextBoxControl;
                hID.Width = 45;
                // ID, STATUS and TITULO_ELEITOR are the only editors that pass the extra true to
                // Mask.SetMask. The number after each mask is the length passed with it, such as
                // 10 here.
                Mask.SetMask(hID, "9999999999", 10, true);
                // Every editor gets the same onblur handler and an isGrid="true" attribute, then
                // ApplyMasks on the same control.
                hID.Attributes.Add("onblur", "OnMaskBlur();");
                hID.Attributes.Add("isGrid", "true");
                ApplyMasks(hID);

                TextBox hSTATUS = ((GridTextBoxColumnEditor)editableItem.EditManager.GetColumnEditor("GridColumn2")).TextBoxControl;
                hSTATUS.Width = 78;
                Mask.SetMask(hSTATUS, "9999999999", 10, true);
                hSTATUS.Attributes.Add("onblur", "OnMaskBlur();");
                hSTATUS.Attributes.Add("isGrid", "true");
                ApplyMasks(hSTATUS);

                TextBox hNOME = ((GridTextBoxColumnEditor)editableItem.EditManager.GetColumnEditor("GridColumn3")).TextBoxControl;
                hNOME.Width = 220;
                // Required columns carry data-validation-engine attributes that call a client
                // function named after the column, plus a message. Only NOME,
                // RG_FUNCIONAL_TELRALIA, RG and CPF have them.
                hNOME.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn3_Validation]]");
                hNOME.Attributes.Add("data-validation-message", "NOME não pode ser vazio!");
                Mask.SetMask(hNOME, "@!", 50);
                hNOME.Attributes.Add("onblur", "OnMaskBlur();");
                hNOME.Attributes.Add("isGrid", "true");
                ApplyMasks(hNOME);

                TextBox hRG_FUNCIONAL_TELRALIA = ((GridTextBoxColumnEditor)editableItem.EditManager.GetColumnEditor("GridColumn4")).TextBoxControl;
                hRG_FUNCIONAL_TELRALIA.Width = 116;
                hRG_FUNCIONAL_TELRALIA.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn4_Validation]]");
                hRG_FUNCIONAL_TELRALIA.Attributes.Add("data-validation-message", "MATRICULA PREFEITURA não pode ser vazio!");
                Mask.SetMask(hRG_FUNCIONAL_TELRALIA, "@!", 10);
                hRG_FUNCIONAL_TELRALIA.Attributes.Add("onblur", "OnMaskBlur();");
                hRG_FUNCIONAL_TELRALIA.Attributes.Add("isGrid", "true");
                ApplyMasks(hRG_FUNCIONAL_TELRALIA);

                TextBox hRG = ((GridTextBoxColumnEditor)editableItem.EditManager.GetColumnEditor("GridColumn5")).TextBoxControl;
                hRG.Width = 78;
                hRG.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn5_Validation]]");
                hRG.Attributes.Add("data-validation-message", "RG não pode ser vazio!");
                Mask.SetMask(hRG, "@!", 15);
                hRG.Attributes.Add("onblur", "OnMaskBlur();");
                hRG.Attributes.Add("isGrid", "true");
                ApplyMasks(hRG);

                TextBox hCPF = ((GridTextBoxColumnEditor)editableItem.EditManager.GetColumnEditor("GridColumn6")).TextBoxControl;
                hCPF.Width = 78;
                hCPF.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn6_Validation]]");
                hCPF.Attributes.Add("data-validation-message", "CPF não pode ser vazio!");
                // CPF and CELULAR use literal pattern masks, "999.999.999-99" with length 14 and
                // "(99) 99999-9999" with length 15. Each length equals the character count of its
                // pattern.
                Mask.SetMask(hCPF, "999.999.999-99", 14);
                hCPF.Attributes.Add("onblur", "OnMaskBlur();");
                hCPF.Attributes.Add("isGrid", "true");
                ApplyMasks(hCPF);

                TextBox hCARTEIRA_TRABALHO = ((GridTextBoxColumnEditor)editableItem.EditManager.GetColumnEditor("GridColumn7")).TextBoxControl;
                hCARTEIRA_TRABALHO.Width = 78;
                Mask.SetMask(hCARTEIRA_TRABALHO, "@!", 20);
                hCARTEIRA_TRABALHO.Attributes.Add("onblur", "OnMaskBlur();");
                hCARTEIRA_TRABALHO.Attributes.Add("isGrid", "true");
                ApplyMasks(hCARTEIRA_TRABALHO);

                TextBox hTITULO_ELEITOR = ((GridTextBoxColumnEditor)editableItem.EditManager.GetColumnEditor("GridColumn8")).TextBoxControl;
                hTITULO_ELEITOR.Width = 78;
                Mask.SetMask(hTITULO_ELEITOR, "9999999999999999999", 19, true);
                hTITULO_ELEITOR.Attributes.Add("onblur", "OnMaskBlur();");
                hTITULO_ELEITOR.Attributes.Add("isGrid", "true");
                ApplyMasks(hTITULO_ELEITOR);

                TextBox hCNH = ((GridTextBoxColumnEditor)editableItem.EditManager.GetColumnEditor("GridColumn9")).TextBoxControl;
                hCNH.Width = 78;
                Mask.SetMask(hCNH, "@!", 15);
                hCNH.Attributes.Add("onblur", "OnMaskBlur();");
                hCNH.Attributes.Add("isGrid", "true");
                ApplyMasks(hCNH);

                TextBox hCATEG_CNH = ((GridTextBoxColumnEditor)editableItem.EditManager.GetColumnEditor("GridColumn10")).TextBoxControl;
                hCATEG_CNH.Width = 78;
                Mask.SetMask(hCATEG_CNH, "@!", 10);
                hCATEG_CNH.Attributes.Add("onblur", "OnMaskBlur();");
                hCATEG_CNH.Attributes.Add("isGrid", "true");
                ApplyMasks(hCATEG_CNH);

                // VALIDADE_CNH is a date column, so its editor is a RadDatePicker. The mask and
                // attributes go on its DateInput, the text box inside the picker.
                RadDatePicker hVALIDADE_CNH = ((GridDateTimeColumnEditor)editableItem.EditManager.GetColumnEditor("GridColumn11")).PickerControl;
                hVALIDADE_CNH.Width = 78;
                Mask.SetMask(hVALIDADE_CNH.DateInput, "dd/MM/yyyy", 10);
                hVALIDADE_CNH.DateInput.Attributes.Add("onblur", "OnMaskBlur();");
                hVALIDADE_CNH.DateInput.Attributes.Add("isGrid", "true");
                ApplyMasks(hVALIDADE_CNH.DateInput);

                TextBox hFUNCAO = ((GridTextBoxColumnEditor)editableItem.EditManager.GetColumnEditor("GridColumn12")).TextBoxControl;
                hFUNCAO.Width = 78;
                Mask.SetMask(hFUNCAO, "@!", 20);
                hFUNCAO.Attributes.Add("onblur", "OnMaskBlur();");
                hFUNCAO.Attributes.Add("isGrid", "true");
                ApplyMasks(hFUNCAO);

                TextBox hCELULAR = ((GridTextBoxColumnEditor)editableItem.EditManager.GetColumnEditor("GridColumn13")).TextBoxControl;
                hCELULAR.Width = 78;
                Mask.SetMask(hCELULAR, "(99) 99999-9999", 15);
                hCELULAR.Attributes.Add("onblur", "OnMaskBlur();");
                hCELULAR.Attributes.Add("isGrid", "true");
                ApplyMasks(hCELULAR);

				// The client validation engine is attached to #Grid1 after all editors have their
				// attributes, then the base finishing step runs for the same item.
				AjaxPanel.ResponseScripts.Add("jQuery(\"#Grid1\").validationEngine();");
                GridItemCreatedFinished(sender, e);
             }
            }
        
        
		/// <summary>
		/// The page-size combo box and its label are hidden in the pager, so users cannot change
		/// PageSize. The casts assume the pager template contains both controls.
		/// </summary>
		protected void Grid1_ItemDataBound(object sender, GridItemEventArgs e) {
            if (e.Item is GridPagerItem) {
                GridPagerItem pager = (GridPagerItem)e.Item;
                RadComboBox combo = (RadComboBox)pager.FindControl("PageSizeComboBox");
                combo.Visible=false;
                Label lblchange = (Label)pager.FindControl("ChangePageSizeLabel");
                lblchange.Visible=false;
            }
        }

        protected void Grid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            RadGrid Grid = (RadGrid)source;

            // Starting an insert closes any open edit forms, and starting an edit clears the
            // insert flag. Only one inline form is open at a time.
            if (e.CommandName == RadGrid.InitInsertCommandName) { /* Cancel all edit operations before InitInsert */ Grid.MasterTableView.ClearEditItems(); }
            if (e.CommandName == RadGrid.EditCommandName) { e.Item.OwnerTableView.IsItemInserted = false; }

            // Expanding a row collapses every other expanded row in the same table view, leaving
            // at most one open.
            if (e.CommandName == RadGrid.ExpandCollapseCommandName)
            {
                foreach (GridItem item in e.Item.OwnerTableView.Items)
                {
                    if(item.Expanded == true && item != e.Item)
                    {
                        item.Expanded = false;
                    }
                }
            }
            
            // For any export, paging is turned off and ignored, so the exported file holds all
            // rows rather than the current page. It opens in a new window.
            if ( e.CommandName == RadGrid.ExportToWordCommandName 
                || e.CommandName == RadGrid.ExportToPdfCommandName 
                || e.CommandName == RadGrid.ExportToExcelCommandName 
                || e.CommandName == RadGrid.ExportToCsvCommandName)
            {
                Grid.AllowPaging = false;
                Grid.ExportSettings.IgnorePaging = true;
                Grid.ExportSettings.OpenInNewWindow = true;
            }

            // For commands on existing data rows, except Cancel, Update and Insert, the row's keys
            // are loaded into the grid provider before the command runs.
            if ((!(e.Item is GridDataInsertItem)) && e.Item is GridDataItem && e.CommandName != "Cancel" && e.CommandName != "Update" && e.CommandName != "Insert")
            {
                #region "Select Array Item Grid"
                /*
                 * Para possibilitar o uso de Grids de forma mais performática
                 * Quando for detectado uma operação na grid o item selecionado será carregado do DataProvider
                 */

                var GridProvider = GetGridProvider(Grid);
                Hashtable keys = new Hashtable();                
                GridDataItem gridEditableItem = (GridDataItem)e.Item;
                // A numeric CommandArgument picks a row by index in the owner table view instead
                // of e.Item. With "3", Items[3] is used. A non-numeric argument is ignored.
                if (e.CommandArgument != null && e.CommandArgument.ToString() != "")
                {
                    int index = 0;
                    if(Int32.TryParse(e.CommandArgument.ToString(), out index))
                        gridEditableItem = (GridDataItem)e.Item.OwnerTableView.Items[index];
                }
                gridEditableItem.ExtractValues(keys);
                // Data key values overwrite the extracted values. Each one is stored under the
                // provider's field alias when GetFieldAliasByFieldName returns a non-empty alias,
                // otherwise under the raw key name.
                foreach (string key in gridEditableItem.OwnerTableView.DataKeyNames)
                {
                    if (GridProvider.DataProvider.Item.GetFieldAliasByFieldName(key) != "")
                        keys[GridProvider.DataProvider.Item.GetFieldAliasByFieldName(key)] = gridEditableItem.GetDataKeyValue(key);
                    else
                        keys[key] = gridEditableItem.GetDataKeyValue(key);
                }

                // This loads the provider's DataProvider.Item from these keys. The GridColumn14
                // block below reads ID from that item.
                GridProvider.SelectItem(this, Grid.ID, keys);

                #endregion
                

                #region "Command Blocks"
                switch (e.CommandName)
                {
                     // GridColumn14 opens the detail page for the selected row. With ID 57, the
                     // first navigation parameter is "TB_COLABORADOR.aspx?Param_ID=57".
                     case "GridColumn14":
                        {bool result = true; // This variable is used in the try-catch block, because that if we do a Response.Redirect inside the try-catch, it will throw an error. And we already finished the event executing, so there's no problem with continuing the page normally.

                        try
                        {
                            try
                            {
                                // Convert.ToInt32 throws when ID is missing or out of int range.
                                // That exception, and any from PageNavigate, is caught and dropped
                                // by the inner catch.
                                string[] prms = {"TB_COLABORADOR.aspx"+"?Param_ID="+Convert.ToInt32(GridProvider.DataProvider.Item["ID"].GetValue()).ToString()};
                                PageNavigate(prms);
                            }
                            catch (Exception) { }
                        }
                        catch (Exception exc) { result = false; PageErrors.Add("Error", exc.Message); ShowErrors(); } break;
                        }
                }
                #endregion
            }
            // For a filter command, CommandArgument is a Pair: First is the filter function name
            // and Second is the column unique name. Enum.Parse throws on a name that
            // GridKnownFunction does not define.
            if (e.CommandName == "Filter")
            {
                Pair argument = (Pair)e.CommandArgument;
                RadGrid Grid1 = (RadGrid)source;
                // Setting CurrentFilterFunction on the column is what Grid_NeedDataSource reads
                // when it builds the filter string.
                Grid1.MasterTableView.Columns.FindByUniqueName(argument.Second.ToString()).CurrentFilterFunction = (GridKnownFunction)Enum.Parse(typeof(GridKnownFunction), argument.First.ToString());
            }
        }
        
        /// <summary>
        /// This maps a .NET type name to the FieldType that Dao.ToSql uses. "Int32" gives Integer,
        /// "Decimal" and "Double" both give Float, and any unlisted name, "String" included, gives
        /// VarChar.
        /// </summary>
        protected COMPONENTS.Data.FieldType ReplaceDataType(string dataType)
        {
            switch (dataType)
            {
                case "Binary": return COMPONENTS.Data.FieldType.Binary;
                case "Boolean": return COMPONENTS.Data.FieldType.Boolean;
                case "DateTime": return COMPONENTS.Data.FieldType.Date;
                case "Decimal": return COMPONENTS.Data.FieldType.Float;
                case "Int32": return COMPONENTS.Data.FieldType.Integer;
                case "Int64": return COMPONENTS.Data.FieldType.LongInteger;
                case "Double": return COMPONENTS.Data.FieldType.Float;
                case "Long": return COMPONENTS.Data.FieldType.LongInteger;
                case "Memo": return COMPONENTS.Data.FieldType.Memo;

                default: return FieldType.VarChar;
            }
        }

        /// <summary>
        /// On record navigation, open edit forms and any pending insert form in Grid1 are closed.
        /// </summary>
        public override void RefreshOnNavigation() {
            Grid1.MasterTableView.ClearEditItems();
            Grid1.MasterTableView.IsItemInserted = false;
        }

        /// <summary>
        /// This removes Between and NotBetween from the filter menu, since Grid_NeedDataSource has
        /// no case for them.
        /// </summary>
        protected void Grid_Init(object sender, EventArgs e)
        {
            RadGrid Grid = (RadGrid)sender;
            GridFilterMenu menu = Grid.FilterMenu;
            int i = 0;
            while (i < menu.Items.Count)
            {
                // The index advances only when nothing is removed, because RemoveAt shifts later
                // items down. For [EqualTo, Between, NotBetween], Between is removed at index 1,
                // NotBetween shifts into index 1 and is removed next.
                if (menu.Items[i].Value == "Between" || menu.Items[i].Value == "NotBetween")
                {
                    menu.Items.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            } 
        }
        
        /// <summary>
        /// This builds a filter string and an ORDER BY string for the grid provider, then fetches
        /// one page. Each column with an active filter function adds a clause, and clauses are
        /// joined with " AND ".
        /// </summary>
        protected void Grid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            var Grid = (RadGrid)source;
            int VirtualItemCount = 0;
            string grdFilter = "";
            foreach (GridColumn col in Grid.MasterTableView.Columns)
            {
                switch (col.CurrentFilterFunction.ToString())
                {
                    // Contains, DoesNotContain, StartsWith and EndsWith wrap the value in % before
                    // it goes to Dao.ToSql, typed by ReplaceDataType. Contains with "ana" on NOME
                    // adds the quoted NOME column, " LIKE ", and ToSql of "%ana%".
                    case "Contains":
                        if (!string.IsNullOrEmpty(grdFilter))
                            grdFilter += " AND ";
                        var field = ((GridEditableColumn)col).GetActiveDataField();
                        grdFilter += Dao.PoeColAspas(field) + " LIKE " + Dao.ToSql("%" + col.CurrentFilterValue + "%", ReplaceDataType(((GridEditableColumn)col).DataType.Name));
                        break;
                    // Only columns with a matching case are cast to GridEditableColumn. Columns
                    // with NoFilter or any unlisted function fall to the default case and add
                    // nothing.
                    case "DoesNotContain":
                        if (!string.IsNullOrEmpty(grdFilter))
                            grdFilter += " AND ";
                        field = ((GridEditableColumn)col).GetActiveDataField();
                        grdFilter += Dao.PoeColAspas(field) + " NOT LIKE " + Dao.ToSql("%" + col.CurrentFilterValue + "%", ReplaceDataType(((GridEditableColumn)col).DataType.Name));
                        break;
                    case "StartsWith":
                        if (!string.IsNullOrEmpty(grdFilter))
                            grdFilter += " AND ";
                        field = ((GridEditableColumn)col).GetActiveDataField();
                        grdFilter += Dao.PoeColAspas(field) + " LIKE " + Dao.ToSql(col.CurrentFilterValue + "%", ReplaceDataType(((GridEditableColumn)col).DataType.Name));
                        break;
                    case "EndsWith":
                        if (!string.IsNullOrEmpty(grdFilter))
                            grdFilter += " AND ";
                        field = ((GridEditableColumn)col).GetActiveDataField();
                        grdFilter += Dao.PoeColAspas(field) + " LIKE " + Dao.ToSql("%" + col.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)col).DataType.Name));
                        break;
                    // EqualTo and the comparison cases pass the raw filter value to Dao.ToSql, so
                    // a numeric column's value is formatted by its mapped FieldType.
                    case "EqualTo":
                        if (!string.IsNullOrEmpty(grdFilter))
                            grdFilter += " AND ";
                        field = ((GridEditableColumn)col).GetActiveDataField();
                        grdFilter += Dao.PoeColAspas(field) + " = " + Dao.ToSql(col.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)col).DataType.Name));
                        break;
                    case "NotEqualTo":
                        if (!string.IsNullOrEmpty(grdFilter))
                            grdFilter += " AND ";
                        field = ((GridEditableColumn)col).GetActiveDataField();
                        grdFilter += "Not " + field + " = " + Dao.ToSql(col.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)col).DataType.Name));
                        break;
                    case "GreaterThan":
                        if (!string.IsNullOrEmpty(grdFilter))
                            grdFilter += " AND ";
                        field = ((GridEditableColumn)col).GetActiveDataField();
                        grdFilter += field + " > " + Dao.ToSql(col.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)col).DataType.Name));
                        break;
                    case "LessThan":
                        if (!string.IsNullOrEmpty(grdFilter))
                            grdFilter += " AND ";
                        field = ((GridEditableColumn)col).GetActiveDataField();
                        grdFilter += field + " < " + Dao.ToSql(col.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)col).DataType.Name));
                        break;
                    case "GreaterThanOrEqualTo":
                        if (!string.IsNullOrEmpty(grdFilter))
                            grdFilter += " AND ";
                        field = ((GridEditableColumn)col).GetActiveDataField();
                        grdFilter += field + " >= " + Dao.ToSql(col.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)col).DataType.Name));
                        break;
                    case "LessThanOrEqualTo":
                        if (!string.IsNullOrEmpty(grdFilter))
                            grdFilter += " AND ";
                        field = ((GridEditableColumn)col).GetActiveDataField();
                        grdFilter += field + " <= " + Dao.ToSql(col.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)col).DataType.Name));
                        break;
                    // IsEmpty and NotIsEmpty compare against the empty string literal, while
                    // IsNull and NotIsNull test for SQL NULL. A NULL value matches neither IsEmpty
                    // nor NotIsEmpty.
                    case "IsEmpty":
                        if (!string.IsNullOrEmpty(grdFilter))
                            grdFilter += " AND ";
                        field = ((GridEditableColumn)col).GetActiveDataField();
                        grdFilter += field + " = ''";
                        break;
                    case "NotIsEmpty":
                        if (!string.IsNullOrEmpty(grdFilter))
                            grdFilter += " AND ";
                        field = ((GridEditableColumn)col).GetActiveDataField();
                        grdFilter += field + " <> ''";
                        break;
                    case "IsNull":
                        if (!string.IsNullOrEmpty(grdFilter))
                            grdFilter += " AND ";
                        field = ((GridEditableColumn)col).GetActiveDataField();
                        grdFilter += field + " IS NULL ";
                        break;
                    case "NotIsNull":
                        if (!string.IsNullOrEmpty(grdFilter))
                            grdFilter += " AND ";
                        field = ((GridEditableColumn)col).GetActiveDataField();
                        grdFilter += field + " IS NOT NULL ";
                        break;
                    default:
                        break;
                }
            }            
            
            // When any clause was built, the grid's own FilterExpression is cleared and the string
            // becomes the provider's InitialFilter, so filtering happens in the provider's query.
            if (grdFilter != "")
            {
                Grid.MasterTableView.FilterExpression = "";
                ((RecordDataProviderBase)GetGridProvider(Grid).DataProvider).InitialFilter = grdFilter; 
            }            

            // Each sort expression adds a quoted column name, ASC or DESC, and ", ". The trailing
            // two characters are then removed. Sorting by NOME ascending then ID descending gives
            // the quoted NOME with " ASC, " and the quoted ID with " DESC".
            if (Grid.MasterTableView.SortExpressions.Count > 0)
            {
                string order = "";
                foreach (GridSortExpression sortExpr in Grid.MasterTableView.SortExpressions)
                {
                    order += GetGridProvider(Grid).DataProvider.Dao.PoeColAspas(sortExpr.FieldName) +
                        " " + sortExpr.SortOrderAsString() + ", ";
                }
                ((RecordDataProviderBase)GetGridProvider(Grid).DataProvider).OrderBy = order.Remove(order.Length - 2);
            }
            // The provider returns only the rows of the current page and reports the total count
            // through the out parameter. With PageSize 10 and 95 matching rows, VirtualItemCount
            // is 95 and the pager shows 10 pages.
            Grid.DataSource = GetGridProvider(Grid).DataProvider.SelectItems(Grid.CurrentPageIndex, Grid.PageSize, out VirtualItemCount);
            Grid.VirtualItemCount = VirtualItemCount;
        }

        /// <summary>
        /// An inline edit is saved through the grid provider. FillGridValues returns the extracted
        /// values with key columns added, and a copy keyed by field alias; the first goes through
        /// DefineGridInsertValues.
        /// </summary>
        protected void Grid_UpdateCommand(object source, GridCommandEventArgs e)
        {
            var editableItem = (GridEditableItem)e.Item;
            RadGrid Grid = (RadGrid)source;
            var values = FillGridValues(editableItem, Grid);

            GetGridProvider(Grid).UpdateItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, values.Item1), values.Item2);
            // A non-null PageErrors on the provider means the update failed. Canceling keeps the
            // edit form open and copies the errors to the page. On success the grid is re-queried
            // and the page is shown again.
            if (GetGridProvider(Grid).PageErrors != null)
            {
                e.Canceled = true;
                PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else
            {
                Grid.DataSource = null;
                Grid.Rebind();
                PageShow(FormPositioningEnum.New, true);
            }
        }

        /// <summary>
        /// An insert sends only the extracted editor values, after DefineGridInsertValues. No data
        /// key values are added, since the row has no keys yet.
        /// </summary>
        protected void Grid_InsertCommand(object source, GridCommandEventArgs e)
        {
            var editableItem = (GridEditableItem)e.Item;
            RadGrid Grid = (RadGrid)source;
            Hashtable new_values = new Hashtable();
            e.Item.OwnerTableView.ExtractValuesFromItem(new_values, editableItem);
            GetGridProvider(Grid).InsertItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, new_values));
            if (GetGridProvider(Grid).PageErrors != null)
            {
                e.Canceled = true;
                PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else PageShow(FormPositioningEnum.New, true);
        }

        /// <summary>
        /// A delete goes through DeleteGrid in single-row mode. Provider errors cancel the grid
        /// command in the same way as update and insert.
        /// </summary>
        protected void Grid_DeleteCommand(object source, GridCommandEventArgs e)
        {
            RadGrid Grid = (RadGrid)source;
            DeleteGrid(Grid, false, (GridEditableItem)e.Item);
            if (GetGridProvider(Grid).PageErrors != null) {
                e.Canceled = true;
                PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else PageShow(FormPositioningEnum.New, true);
        }

        public override void DeleteChildItens() {

            base.DeleteChildItens();

        }



        /// <summary>
        /// In single-row mode, this deletes the item at SingleItem's index once and rebinds. In
        /// all-rows mode it rebinds from page 0, then deletes page 0 row by row and re-reads it
        /// until the grid is empty or PageErrors has entries.
        /// </summary>
        public void DeleteGrid(RadGrid Grid, bool DeleteAllItems, GridEditableItem SingleItem)
        {
            int Index = 0;
            // Index stays 0 in all-rows mode, so each pass starts at the first row of the freshly
            // rebound first page.
            if (!DeleteAllItems) Index = SingleItem.ItemIndex;
            else {
                Grid.DataSource = null; Grid.CurrentPageIndex = 0; Grid.Rebind();
            }

            while (Grid.Items.Count != 0 && PageErrors.Count == 0) {
                for (int i = Index; Grid.MasterTableView.Items.Count > i; i++) {
                    var editableItem = Grid.MasterTableView.Items[i];
                    var values = FillGridValues(editableItem, Grid);
                    GetGridProvider(Grid).DeleteItem(this, Grid.ID, values.Item1, values.Item2);
                    // Provider errors go to the page's PageErrors. The while condition checks
                    // PageErrors.Count, so all-rows mode stops after the pass in which an error
                    // appears.
                    if (GetGridProvider(Grid).PageErrors != null) PageErrors.Add(GetGridProvider(Grid).PageErrors);
                    if (!DeleteAllItems) break;
                }
                Grid.DataSource = null;
                if (DeleteAllItems) Grid.CurrentPageIndex = 0;
                // Items.Count is read before Rebind, so it is the count of the page that held the
                // deleted row. Deleting the only row on page index 2 moves the grid back to index
                // 1.
                if (!DeleteAllItems && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0) Grid.CurrentPageIndex -= 1;
                Grid.Rebind();
                if (!DeleteAllItems) return;
            }
        }

        /// <summary>
        /// This returns two tables. Item1 holds the values extracted from the editors, plus any
        /// missing data key under its key name. Item2 is a copy in which each key value is stored
        /// under the provider field's dictionary key whose Name equals the key name.
        /// </summary>
        private Tuple<Hashtable, Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid)
        {
            var hash = new Hashtable();
            editableItem.OwnerTableView.ExtractValuesFromItem(hash, editableItem);
            var new_values = (Hashtable)hash.Clone();
            foreach (string key in Grid.MasterTableView.DataKeyNames)
            {
                // Each data key name must match a field Name in the provider's item. Otherwise
                // _key is null, and the Hashtable calls below throw ArgumentNullException.
                string _key = GetGridProvider(Grid).DataProvider.Item.Fields.Where(f => f.Value.Name == key).Select(f => f.Key).FirstOrDefault();
                if (!hash.ContainsKey(key))
                    hash.Add(key, editableItem.GetDataKeyValue(key));
                // In the alias-keyed copy, a key value always replaces any extracted value, so it
                // holds the value from GetDataKeyValue rather than the editor text.
                if (!new_values.ContainsKey(_key))
                    new_values.Add(_key, editableItem.GetDataKeyValue(key));
                else
                    new_values[_key] = editableItem.GetDataKeyValue(key);
            }
            return new Tuple<Hashtable, Hashtable>(hash, new_values);
        }

        /// <summary>
        /// Only "Grid1" maps to a provider, and any other grid ID returns null. Every grid handler
        /// above gets its provider through this method.
        /// </summary>
        public override GeneralGridProvider GetGridProvider(RadGrid Grid)
        {
            switch (Grid.ID)
            {
                case "Grid1": return PageProvider.TB_COLABORADOR_LISTAGEM_Grid1Provider;
                default: return null;
            }
        }        
        
		/// <summary>
		/// These are typed views of the current context's profile and application instance. The new
		/// modifier hides the inherited ApplicationInstance with one cast to ASP.global_asax.
		/// </summary>
		protected DefaultProfile Profile { get { return (DefaultProfile)this.Context.Profile; } }
        protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }
        
    }
}
