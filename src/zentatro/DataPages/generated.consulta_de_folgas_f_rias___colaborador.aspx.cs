/*
 * Code-behind for a web page that lists the rows of one table in a Telerik RadGrid with
 * server-side filtering, sorting and paging, inline edit, insert and delete, and row buttons that
 * open another page or report windows. OnInit wires the Ajax panel and error label, and
 * CreateProvider builds the page provider that every later step goes through. Grid_NeedDataSource
 * turns the grid's column filters and sort expressions into filter and order-by strings on the
 * grid provider, then fetches one page. The edit, insert and delete handlers gather row values
 * with FillGridValues and FillGridComboValues, pass them to that provider, and copy its PageErrors
 * back onto the page. InitializeAlias copies an item's field values into public fields and into
 * the provider's AliasVariables dictionary.
 */
namespace zentatro.DataPages {
    using COMPONENTS.Data;
    using zentatro.DataProviders;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Globalization;
    using Telerik.Web;
    using Telerik.Web.UI;


    /// <summary>
    /// Page class for the grid. Implementing IRequiresSessionState makes ASP.NET give this handler
    /// read and write access to session state.
    /// </summary>
    public class Consulta_de_Folgas_F_rias___Colaborador : zentatro.DataPages.GeneralDataPage, System.Web.SessionState.IRequiresSessionState {

        /// <summary>
        /// Page provider that holds the main data provider, the Grid1 provider, the alias
        /// dictionary and the combo lookups. It stays null until CreateProvider runs, so every
        /// member that uses it depends on that call.
        /// </summary>
        protected zentatro.DataProviders.Consulta_de_Folgas_F_rias___ColaboradorPageProvider PageProvider;

        protected System.Web.UI.HtmlControls.HtmlHead Head1;

        protected System.Web.UI.ScriptManager MainScriptManager;

        protected System.Web.UI.WebControls.Label labModuleTitle;

        protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;

        protected Telerik.Web.UI.RadGrid Grid1;

        protected System.Web.UI.WebControls.Label labError;

        protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;

        protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
    
        /// <summary>
        /// Fixed identifier strings that the base page reads to locate the form, table, database,
        /// page and project. They are returned as literals and not computed.
        /// </summary>
        public override string FormID {
            get {
                return "28598";
            }
        }
        
        public override string TableName {
            get {
                return "tb_folgas_ferias_colaborador" ;
            }
        }
        
        public override string DatabaseName {
            get {
                return "gcm";
            }
        }
        
        public override string PageName {
            get {
                return "Consulta_de_Folgas_F_rias___Colaborador.aspx";
            }
        }
        
        public override string ProjectID {
            get {
                return "1E7059CF";
            }
        }
        
        /// <summary>
        /// Returned as the string "false", not as a Boolean.
        /// </summary>
        public override string TableParameters {
            get {
                return "false";
            }
        }
        
        /// <summary>
        /// Being false, this makes OnInit and ClearFields (in the normal state) call
        /// DisableEnableContros(false).
        /// </summary>
        public override global::System.Boolean PageInsert {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// The edit, insert and delete rights are recomputed by the validation methods each time
        /// the property is read, so they can differ from one request to the next.
        /// </summary>
        public override global::System.Boolean CanEdit {
            get {
                return UpdateValidation();
            }
        }
        
        public override global::System.Boolean CanInsert {
            get {
                return InsertValidation();
            }
        }
        
        public override global::System.Boolean CanDelete {
            get {
                return DeleteValidation();
            }
        }
        
        public override global::System.Boolean CanView {
            get {
                return true;
            }
        }
        
        public override global::System.Boolean OpenInEditMode {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Passes this page to the provider so the provider can reach back into it. This must run
        /// before any member that dereferences PageProvider.
        /// </summary>
        public override void CreateProvider() {
    
            this.PageProvider = new zentatro.DataProviders.Consulta_de_Folgas_F_rias___ColaboradorPageProvider(this);
    
        }
    
        private void InitializePageContent() {
    
        }
    
        /// <summary>
        /// Returning to the first page and clearing DataSource makes Rebind raise NeedDataSource
        /// again, so the data is fetched anew and not reused from the old binding.
        /// </summary>
        public override void GridRebind() {
            this.Grid1.CurrentPageIndex = 0;
            this.Grid1.DataSource = null;
            this.Grid1.Rebind();
        }
    
        /// <summary>
        /// AjaxPanel and ErrorLabel are set before base.OnInit runs. On a postback the Ajax
        /// response carries a script that calls InitializeClient after 100 ms, so the client-side
        /// setup runs again once the partial update has been applied.
        /// </summary>
        protected override void OnInit(System.EventArgs e) {
            this.AjaxPanel = this.MainAjaxPanel;
            if (IsPostBack) { 
                AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            }
            this.ErrorLabel = this.labError;
            if (!PageInsert) DisableEnableContros(false);
            base.OnInit(e);
        }

	    /// <summary>
	    /// The state check has no body, so the only effect is to refresh the alias variables from
	    /// Item. No control values are copied into Item here.
	    /// </summary>
	    public override void UpdateItemFromControl(zentatro.DataProviders.GeneralDataProviderItem Item) {
		    if (PageState != FormStateEnum.Normal && this.IsPostBack) {
		    }

		    InitializeAlias(Item);
	    }

	    /// <summary>
	    /// Starts from a blank provider item. In the Normal state it replaces that item with the
	    /// record at PageNumber from the main provider. With validation on, it refreshes the
	    /// aliases, fills the auxiliary tables for a duplicate, and validates. The item's errors
	    /// are then appended to PageErrors.
	    /// </summary>
	    public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation){
		    GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);

		    if (this.PageState == FormStateEnum.Normal) {
                Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.Current);
		    }

		    if (EnableValidation) {
                // If SelectItem returned null, every field read in InitializeAlias throws and is
                // caught, so all alias fields fall back to their defaults.
                InitializeAlias(Item);

                if (PageState == FormStateEnum.Duplicate) {
                    FillAuxiliarTables();
                }

                PageProvider.Validate(Item);
            }

		    // A null item returns without adding errors, so callers must handle a null result.
		    if (Item != null) this.PageErrors.Add(Item.Errors);

		    return Item;
	    }

	    public override void DefineMask() {
	    }

	    public override void DefineStartScripts() {
	    }
	    public override void DisableEnableContros(global::System.Boolean Action ) {
		   
	    }
	
	    /// <summary>
	    /// ShouldClearFields has no effect on the result. Controls end up disabled only when
	    /// inserts are off and the page is in the Normal state. Any other state, such as Duplicate,
	    /// enables them.
	    /// </summary>
	    public override void ClearFields(global::System.Boolean ShouldClearFields) {
		    if (ShouldClearFields) {
		    }
		
		    if (!PageInsert && PageState == FormStateEnum.Normal) DisableEnableContros(false); else DisableEnableContros(true);
		
	    }
	
	    public override void ShowInitialValues() {
	    }

	    /// <summary>
	    /// Controls are enabled before the base class switches into edit mode.
	    /// </summary>
	    public override void PageEdit() {
		    DisableEnableContros(true);
		    base.PageEdit();
	    }

	    public override void ShowFormulas() {
	    }

	    public override void DefinePageContent(GeneralDataProviderItem Item) {
            InitializePageContent();
		    base.DefinePageContent(Item);
	    }

        /// <summary>
        /// Hold the values parsed by the last InitializeAlias call. When a field is missing or
        /// cannot be parsed, they fall back to 0, "" or null.
        /// </summary>
        public long FERIAS_IDField = 0;
    
        public long FERIAS_ID_COLABORADORField = 0;
    
        public string FERIAS_DESCRICAOField = "";
    
        public long FERIAS_TIPO_FOLGAField = 0;
    
        public System.Nullable<System.DateTime> FERIAS_DATA_INICIOField = default(System.Nullable<System.DateTime>);
    
        public long FERIAS_DIASField = 0;
    
        public System.Nullable<System.DateTime> FERIAS_DATA_TERMINOField = default(System.Nullable<System.DateTime>);
    
        public string FERIAS_RESUMOField = "";

        /// <summary>
        /// Builds a new dictionary on every call, so the Add calls below never meet a duplicate
        /// key. The Clear that follows acts on an already empty dictionary.
        /// </summary>
        public override void InitializeAlias(GeneralDataProviderItem Item) {
            this.PageProvider.AliasVariables = new Dictionary<string, object>();
            this.PageProvider.AliasVariables.Clear();

            //Para cada item na lista de ID's adiciono um item na lista de alias, para ser atualizado junto ao provider.
            //Esses ID's são fixos.
            try {
                // Each field is read as formatted text and parsed with the current culture. Any
                // exception, whether from a missing field, a null Item or bad text, sets the
                // default instead. For example, "12" gives 12, while "" makes long.Parse throw,
                // which gives 0.
                FERIAS_IDField = long.Parse(Item["FERIAS_ID"].GetFormattedValue(), CultureInfo.CurrentCulture);
            }
            catch {
                FERIAS_IDField = 0;
            }
    
            try {
                FERIAS_ID_COLABORADORField = long.Parse(Item["FERIAS_ID_COLABORADOR"].GetFormattedValue(), CultureInfo.CurrentCulture);
            }
            catch {
                FERIAS_ID_COLABORADORField = 0;
            }
    
            try {
                FERIAS_DESCRICAOField = Item["FERIAS_DESCRICAO"].GetFormattedValue();
            }
            catch {
                FERIAS_DESCRICAOField = "";
            }
    
            try {
                FERIAS_TIPO_FOLGAField = long.Parse(Item["FERIAS_TIPO_FOLGA"].GetFormattedValue(), CultureInfo.CurrentCulture);
            }
            catch {
                FERIAS_TIPO_FOLGAField = 0;
            }
    
            try {
                // DateTime.Parse follows the server thread's current culture. A formatted date in
                // any other pattern, or an empty one, leaves the field null.
                FERIAS_DATA_INICIOField = DateTime.Parse(Item["FERIAS_DATA_INICIO"].GetFormattedValue(), CultureInfo.CurrentCulture);
            }
            catch {
                FERIAS_DATA_INICIOField = default(System.Nullable<System.DateTime>);
            }
    
            try {
                FERIAS_DIASField = long.Parse(Item["FERIAS_DIAS"].GetFormattedValue(), CultureInfo.CurrentCulture);
            }
            catch {
                FERIAS_DIASField = 0;
            }
    
            try {
                FERIAS_DATA_TERMINOField = DateTime.Parse(Item["FERIAS_DATA_TERMINO"].GetFormattedValue(), CultureInfo.CurrentCulture);
            }
            catch {
                FERIAS_DATA_TERMINOField = default(System.Nullable<System.DateTime>);
            }
    
            try {
                FERIAS_RESUMOField = Item["FERIAS_RESUMO"].GetFormattedValue();
            }
            catch {
                FERIAS_RESUMOField = "";
            }
    
            // Each parsed value is stored under its field name with the suffix "Field". The
            // provider reads these values by those keys.
            this.PageProvider.AliasVariables.Add("FERIAS_IDField", FERIAS_IDField);
            this.PageProvider.AliasVariables.Add("FERIAS_ID_COLABORADORField", FERIAS_ID_COLABORADORField);
            this.PageProvider.AliasVariables.Add("FERIAS_DESCRICAOField", FERIAS_DESCRICAOField);
            this.PageProvider.AliasVariables.Add("FERIAS_TIPO_FOLGAField", FERIAS_TIPO_FOLGAField);
            this.PageProvider.AliasVariables.Add("FERIAS_DATA_INICIOField", FERIAS_DATA_INICIOField);
            this.PageProvider.AliasVariables.Add("FERIAS_DIASField", FERIAS_DIASField);
            this.PageProvider.AliasVariables.Add("FERIAS_DATA_TERMINOField", FERIAS_DATA_TERMINOField);
            this.PageProvider.AliasVariables.Add("FERIAS_RESUMOField", FERIAS_RESUMOField);
    
            // A reference to the page itself is also exposed, under the key "BasePage".
            this.PageProvider.AliasVariables.Add("BasePage", this);
        }

        /// <summary>
        /// Server commands are handled the same way as local ones, through the base class.
        /// </summary>
        public override void ExecuteServerCommandRequest(String CommandName, String TargetName, String[] Parameters) {
            base.ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }

        /// <summary>
        /// Only "Grid1" is handled. Any other ID returns null. The provider's current item is
        /// reused when one exists, otherwise a new item is created. Relation fields are set first,
        /// and the grid's values then overwrite them.
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId) {
            GeneralDataProviderItem Item = null;

            switch (GridId) {
                case "Grid1":
                    Item = PageProvider.Consulta_de_Folgas_F_rias___Colaborador_Grid1Provider.DataProvider.Item == null ? PageProvider.Consulta_de_Folgas_F_rias___Colaborador_Grid1Provider.GetDataProviderItem() : PageProvider.Consulta_de_Folgas_F_rias___Colaborador_Grid1Provider.DataProvider.Item;
                    
                    PageProvider.Consulta_de_Folgas_F_rias___Colaborador_Grid1Provider.RaiseSetRelationFields(PageProvider.Consulta_de_Folgas_F_rias___Colaborador_Grid1Provider, Item);
                    // Six fields are copied from the grid data. FERIAS_DIAS and FERIAS_RESUMO are
                    // not, so they keep whatever value the item already held.
                    Item.SetFieldValue(Item["FERIAS_ID"], PageProvider.Consulta_de_Folgas_F_rias___Colaborador_Grid1Provider.GridData["FERIAS_ID"]);
                    Item.SetFieldValue(Item["FERIAS_ID_COLABORADOR"], PageProvider.Consulta_de_Folgas_F_rias___Colaborador_Grid1Provider.GridData["FERIAS_ID_COLABORADOR"]);
                    Item.SetFieldValue(Item["FERIAS_DESCRICAO"], PageProvider.Consulta_de_Folgas_F_rias___Colaborador_Grid1Provider.GridData["FERIAS_DESCRICAO"]);
                    Item.SetFieldValue(Item["FERIAS_TIPO_FOLGA"], PageProvider.Consulta_de_Folgas_F_rias___Colaborador_Grid1Provider.GridData["FERIAS_TIPO_FOLGA"]);
                    Item.SetFieldValue(Item["FERIAS_DATA_INICIO"], PageProvider.Consulta_de_Folgas_F_rias___Colaborador_Grid1Provider.GridData["FERIAS_DATA_INICIO"]);
                    Item.SetFieldValue(Item["FERIAS_DATA_TERMINO"], PageProvider.Consulta_de_Folgas_F_rias___Colaborador_Grid1Provider.GridData["FERIAS_DATA_TERMINO"]);

					// Aliases are refreshed before validation so the provider sees the values just
					// copied in.
					PageProvider.Consulta_de_Folgas_F_rias___Colaborador_Grid1Provider.InitializeAlias(Item);
					if (EnableValidation) PageProvider.Consulta_de_Folgas_F_rias___Colaborador_Grid1Provider.Validate(Item);

                    break;
        
            }

            return Item;
        }
    
        /// <summary>
        /// Applies the page's rights to the grid. With no insert right, the command bar is hidden.
        /// The first column is hidden when it is the edit column and updates are not allowed.
        /// </summary>
        public override void setGridPerm() {
			if (!this.PageOperations.AllowInsert) {
				this.Grid1.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
			}
		
			if (this.Grid1.Columns[0] is GridEditCommandColumn && !this.PageOperations.AllowUpdate) {
				this.Grid1.Columns[0].Visible = false;
			}
		
			// The last column is hidden only when it is a delete button column and deletes are not
			// allowed. The Count check keeps an empty column list from being indexed.
			if (this.Grid1.Columns.Count > 0 && this.Grid1.Columns[this.Grid1.Columns.Count - 1] is GridButtonColumn && (this.Grid1.Columns[this.Grid1.Columns.Count - 1] as GridButtonColumn).CommandName == "Delete" && !this.PageOperations.AllowDelete) {
				this.Grid1.Columns[this.Grid1.Columns.Count - 1].Visible = false;
			}
        }
    
        /// <summary>
        /// Runs only for rows in edit mode, and sizes and masks their editors. The first column's
        /// header width flips between 20 and 70: at 20 and visible it becomes 70, otherwise it
        /// becomes 20. A second edit row created in the same request would flip it back to 20.
        /// </summary>
        protected void Grid1_ItemCreated(object sender, GridItemEventArgs e) {
            
            if (e.Item is GridEditableItem && e.Item.IsInEditMode) {

			    if (this.Grid1.Columns[0].ColumnType == "GridEditCommandColumn" && this.PageOperations.AllowUpdate) {
				    if (this.Grid1.Columns[0].HeaderStyle.Width == new Unit(20) && this.Grid1.Columns[0].Visible) {
					    this.Grid1.Columns[0].HeaderStyle.Width = new Unit(70);
				    } else {
					    this.Grid1.Columns[0].HeaderStyle.Width = new Unit(20);
				    }
			    }

            GridEditableItem editedItem = (GridEditableItem)e.Item;

            TextBox txt;

            // Each cast needs the named column to use the expected editor type; a different type
            // ends in a NullReferenceException. GridColumn1 takes up to ten characters, each
            // restricted to a digit.
            txt = (editedItem.EditManager.GetColumnEditor("GridColumn1") as GridTextBoxColumnEditor).TextBoxControl as TextBox;
            txt.Width = new Unit(43);
            Mask.SetMask(txt, "9999999999", 10, true);
			    // The onblur and isGrid attributes let the client-side mask script know the input
			    // lives inside a grid.
			    txt.Attributes.Add("onblur", "OnMaskBlur();");
			    txt.Attributes.Add("isGrid", "true");
				ApplyMasks(txt);
				
            // GridColumn3 is only resized; it gets no mask.
            txt = (editedItem.EditManager.GetColumnEditor("GridColumn3") as GridTextBoxColumnEditor).TextBoxControl as TextBox;
            txt.Width = new Unit(140);
            
            RadDatePicker txt2;

            // Both date columns get the same width and a day/month/year mask of 10 characters.
            txt2 = (editedItem.EditManager.GetColumnEditor("GridColumn5") as GridDateTimeColumnEditor).PickerControl as RadDatePicker;
            txt2.Width = new Unit(78);
            Mask.SetMask(txt2.DateInput, "dd/MM/yyyy", 10, false);
			    txt2.DateInput.Attributes.Add("onblur", "OnMaskBlur();");
			    txt2.DateInput.Attributes.Add("isGrid", "true");
				ApplyMasks(txt2.DateInput);
				
            txt2 = (editedItem.EditManager.GetColumnEditor("GridColumn6") as GridDateTimeColumnEditor).PickerControl as RadDatePicker;
            txt2.Width = new Unit(78);
            Mask.SetMask(txt2.DateInput, "dd/MM/yyyy", 10, false);
			    txt2.DateInput.Attributes.Add("onblur", "OnMaskBlur();");
			    txt2.DateInput.Attributes.Add("isGrid", "true");
				ApplyMasks(txt2.DateInput);
				
                // GridItemCreatedFinished is called only for rows in edit mode, after every editor
                // has been set up.
                GridItemCreatedFinished(sender, e);
            }
        }
		
		/// <summary>
		/// Pre-selects a combo from a lookup row. SelectedValue comes from the FieldValueName
		/// column and the text from DISPLAY_FIELD, decrypted through Crypt.Decripta when
		/// AutoCryptDecript is true. A null row leaves the combo unchanged, but AllowFilter is
		/// still set.
		/// </summary>
		private void PrepareCombo(RadComboBox cbo, string FieldTextName, string FieldValueName, DataRow row, bool AutoCryptDecript) {
			if (row != null) {
				cbo.SelectedValue = row[FieldValueName].ToString();
				if (!AutoCryptDecript)
					cbo.Text = row["DISPLAY_FIELD"].ToString();
				else 
					cbo.Text = global::zentatro.Crypt.Decripta(row["DISPLAY_FIELD"].ToString());
			}
			
			cbo.Attributes.Add("AllowFilter", "False");
		}

        protected void Grid1_ItemDataBound(object sender, GridItemEventArgs e) {

            // For the pager row, the page-size combo and its label are hidden. Both controls must
            // exist in the pager, or the casts fail.
            if (e.Item is GridPagerItem) {
                GridPagerItem pagerItem = (GridPagerItem)e.Item;
                RadComboBox pageSizeCombo = (RadComboBox)pagerItem.FindControl("PageSizeComboBox");
                pageSizeCombo.Visible = false;

                Label label = (Label)pagerItem.FindControl("ChangePageSizeLabel");
                label.Visible = false;
            }

			// Rows being edited, but not the insert row, get their two combos pre-selected from
			// the row's stored IDs, so the current value shows before the list is loaded on
			// demand.
			if (e.Item.IsInEditMode) {
				GridEditableItem editItem = (GridEditableItem)e.Item;
                if (!(((e.Item as GridEditableItem) is IGridInsertItem)))
                {

					RadComboBox cbo;

					cbo = (RadComboBox)editItem.FindControl("GridColumn2_ComboBox");
						// A database null comes back as DBNull.Value. That value passes this check
						// and is passed to the lookup as an empty string.
						object valc0 = (((DataRowView)e.Item.DataItem)["FERIAS_ID_COLABORADOR"]);
						if (valc0 != null) PrepareCombo(cbo, "Concat( ' ' , " + base.Dao.PoeColAspas("RG_FUNCIONAL_PMJ") + " , '/' , " + base.Dao.PoeColAspas("NOME") + ")", "ID", this.PageProvider.Grid1_GridColumn2_ComboBox_GetComboItem(valc0.ToString()), false);
					
					cbo = (RadComboBox)editItem.FindControl("GridColumn4_ComboBox");
						object valc0_1 = (((DataRowView)e.Item.DataItem)["FERIAS_TIPO_FOLGA"]);
						if (valc0_1 != null) PrepareCombo(cbo, "Concat( ' ' , " + base.Dao.PoeColAspas("TIPFOL_DESCRICAO") + ")", "TIPFOL_ID", this.PageProvider.Grid1_GridColumn4_ComboBox_GetComboItem(valc0_1.ToString()), false);
					
				}
			}


			if (e.Item is GridFilteringItem) {
				GridFilteringItem filteringItem = e.Item as GridFilteringItem;
				RadComboBox cbo;
				
				cbo = (RadComboBox)filteringItem.FindControl("GridColumn2_ComboBox_Filter");
					if (string.IsNullOrEmpty(filteringItem.OwnerTableView.GetColumn("GridColumn2").CurrentFilterValue))
						cbo.Text = "Todos";
					else
						PrepareCombo(cbo, "Concat( ' ' , " + base.Dao.PoeColAspas("RG_FUNCIONAL_PMJ") + " , '/' , " + base.Dao.PoeColAspas("NOME") + ")", "ID", this.PageProvider.Grid1_GridColumn2_ComboBox_GetComboItem(filteringItem.OwnerTableView.GetColumn("GridColumn2").CurrentFilterValue), false);
				cbo = (RadComboBox)filteringItem.FindControl("GridColumn4_ComboBox_Filter");
					if (string.IsNullOrEmpty(filteringItem.OwnerTableView.GetColumn("GridColumn4").CurrentFilterValue))
						cbo.Text = "Todos";
					else
						PrepareCombo(cbo, "Concat( ' ' , " + base.Dao.PoeColAspas("TIPFOL_DESCRICAO") + ")", "TIPFOL_ID", this.PageProvider.Grid1_GridColumn4_ComboBox_GetComboItem(filteringItem.OwnerTableView.GetColumn("GridColumn4").CurrentFilterValue), false);
				
				
			}
        }

        /// <summary>
        /// Template combos are read here, and their SelectedValue overwrites whatever value
        /// extraction left under these two field names. Other grid IDs leave newValues unchanged.
        /// </summary>
        private void FillGridComboValues(string GridId, Hashtable newValues, GridTableRow item) {

			switch (GridId) {
				
				case "Grid1":
					RadComboBox cbo;
					
					cbo = (RadComboBox)item.FindControl("GridColumn2_ComboBox");
					newValues["FERIAS_ID_COLABORADOR"] = cbo.SelectedValue;
					cbo = (RadComboBox)item.FindControl("GridColumn4_ComboBox");
					newValues["FERIAS_TIPO_FOLGA"] = cbo.SelectedValue;
					break;
            
			}
        }

        /// <summary>
        /// Handles every command raised in Grid1. Starting an insert closes any open edit forms,
        /// and starting an edit cancels a pending insert, so at most one kind of form is open.
        /// </summary>
        protected void Grid1_ItemCommand(object source, GridCommandEventArgs e) {

            RadGrid grid = (RadGrid)source;
            if (e.CommandName == RadGrid.InitInsertCommandName) {
                grid.MasterTableView.ClearEditItems();
            }

            //Sempre que entrar em modo de edição, o modo de inserção deve ser limpo
            if (e.CommandName == RadGrid.EditCommandName) {
                e.Item.OwnerTableView.IsItemInserted = false;
            }
                        
            //Quando expandir um item, ele recolhe os demais
            if (e.CommandName == RadGrid.ExpandCollapseCommandName) {
                foreach (GridItem item in e.Item.OwnerTableView.Items) {
                    if (item.Expanded && item != e.Item) {
                        item.Expanded = false;
                    }
                }
            }
            
            // Paging is turned off for the export, so every row is exported, not just the visible
            // page. The file opens in a new window.
            if (e.CommandName == RadGrid.ExportToWordCommandName || e.CommandName == RadGrid.ExportToPdfCommandName || e.CommandName == RadGrid.ExportToExcelCommandName || e.CommandName == RadGrid.ExportToCsvCommandName) {
                grid.AllowPaging = false;
                grid.ExportSettings.IgnorePaging = true;
                grid.ExportSettings.OpenInNewWindow = true;
            }

            // Row commands other than Cancel, Update and Insert first load the clicked row into
            // the provider, so the buttons below read that row's FERIAS_ID.
            if (e.Item is GridDataItem && !(e.Item is GridDataInsertItem) && e.CommandName != "Cancel" && e.CommandName != "Update" && e.CommandName != "Insert") {
                GeneralGridProvider provider = GetGridProvider(grid);
                System.Collections.Hashtable newValues2 = new System.Collections.Hashtable();

                GridDataItem item = (GridDataItem)e.Item;
            
                //Relationed Fields
                Label lbl = null;
                
                // A numeric CommandArgument picks the row at that index on the current page in
                // place of the clicked row. For example, "2" selects the third item.
                if (e.CommandArgument != null && e.CommandArgument.ToString() != "") {
                    int index = 0;
                    if (int.TryParse(e.CommandArgument.ToString(), out index))
                        item = e.Item.OwnerTableView.Items[index];
                }
                
                // The relation IDs are held in the labels' Value attribute, because the extracted
                // values carry the displayed text and not the key.
                item.ExtractValues(newValues2);
                
                lbl = item["GridColumn2"].FindControl("GridColumn2_Label") as Label;
				newValues2["ID"] = lbl.Attributes["Value"];
                                        
                lbl = item["GridColumn4"].FindControl("GridColumn4_Label") as Label;
				newValues2["TIPFOL_ID"] = lbl.Attributes["Value"];
                                
                //Key Fields
                foreach (var key in item.OwnerTableView.DataKeyNames) {
					if (provider.DataProvider.Item.GetFieldAliasByFieldName(key) != "")
						newValues2[provider.DataProvider.Item.GetFieldAliasByFieldName(key)] = item.GetDataKeyValue(key);
					else
						newValues2[key] = item.GetDataKeyValue(key);
                }

                // After this call the provider's DataProvider.Item holds the selected row, which
                // the cases below read.
                provider.SelectItem(this, grid.ID,  newValues2);                
                
                switch (e.CommandName) {
                    
                    case "GridColumn7":
                        bool opened_7 = true;
                        Exception excpt_7 = null;
                                                
                        try {

                            try {
                                // FERIAS_ID is converted to Int32 for the query string. For
                                // example, 57 gives "...?Param_FERIAR_ID=57".
                                string[] targets_7 = new[] { "Cadastro_de_Folgas_Ferias_Colaborador.aspx?Param_FERIAR_ID=" + Convert.ToInt32(provider.DataProvider.Item["FERIAS_ID"].GetValue()).ToString() };
                                PageNavigate(targets_7);
							}
                            catch(Exception ex_7) {                        
                                excpt_7 = ex_7;
							}
						}
                        catch (Exception exc_7) {
							excpt_7 = exc_7;						

                            opened_7 = false;
                            PageErrors.Add("Error", excpt_7.Message);
                            ShowErrors();
						}

                        break;
                        
                    case "GridColumn8":
                        bool opened_8 = true;
                        Exception excpt_8 = null;
                                                
                        try {

                            try {
                                // Opens the report in a client window named WindowHome. On the
                                // first request the script is registered as a startup script; on a
                                // postback it is sent in the Ajax response, because a startup
                                // script would not run after a partial update.
                                string[] targets_8 = new[] { "../RELATORIOS/aviso_ferias_colaborador.aspx?ParamAviso=" + Convert.ToInt32(provider.DataProvider.Item["FERIAS_ID"].GetValue()).ToString() };
                                foreach (string target in targets_8) {
                                    
									  if (!IsPostBack)
									        this.ClientScript.RegisterStartupScript(this.GetType(), "OnLinkClick_WindowHome", "<script>NavigateTargetByReference('" + target + "','WindowHome', { Modal: false, Center: true });</script>");

									  else
									        this.AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + target + "','WindowHome', { Modal: false, Center: true });");
                                }
							}
                            catch(Exception ex_8) {                        
                                excpt_8 = ex_8;
							}
						}
                        catch (Exception exc_8) {
							excpt_8 = exc_8;						

                            opened_8 = false;
                            PageErrors.Add("Error", excpt_8.Message);
                            ShowErrors();
						}

                        break;
                        
                    case "GridColumn9":
                        bool opened_9 = true;
                        Exception excpt_9 = null;
                                                
                        try {

                            try {
                                // Same as the previous case, but opens a different report with its
                                // own parameter name.
                                string[] targets_9 = new[] { "../RELATORIOS/licenca_premio_colaborador.aspx?ParamLicenca=" + Convert.ToInt32(provider.DataProvider.Item["FERIAS_ID"].GetValue()).ToString() };
                                foreach (string target in targets_9) {
                                    
									  if (!IsPostBack)
									        this.ClientScript.RegisterStartupScript(this.GetType(), "OnLinkClick_WindowHome", "<script>NavigateTargetByReference('" + target + "','WindowHome', { Modal: false, Center: true });</script>");

									  else
									        this.AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + target + "','WindowHome', { Modal: false, Center: true });");
                                }
							}
                            catch(Exception ex_9) {                        
                                excpt_9 = ex_9;
							}
						}
                        catch (Exception exc_9) {
							excpt_9 = exc_9;						

                            opened_9 = false;
                            PageErrors.Add("Error", excpt_9.Message);
                            ShowErrors();
						}

                        break;
                                                
                    default:
                        break;
                }
            }

            // For a filter command, CommandArgument is a Pair of the filter function name and the
            // column's unique name. For example, ("Contains", "GridColumn3") sets Contains on
            // GridColumn3. Enum.Parse throws on a name that is not in GridKnownFunction.
            if (e.CommandName == "Filter") {
                System.Web.UI.Pair pair = (System.Web.UI.Pair)e.CommandArgument;
                grid.MasterTableView.Columns.FindByUniqueName(pair.Second.ToString()).CurrentFilterFunction = (GridKnownFunction)Enum.Parse(typeof(GridKnownFunction), pair.First.ToString());
            }
        }

        /// <summary>
        /// Maps a .NET type name to the FieldType that Dao.ToSql uses to format a value. For
        /// example, "Int64" gives Long and "DateTime" gives Date. Any unlisted name, such as
        /// "String" or "Guid", falls back to String.
        /// </summary>
        protected FieldType ReplaceDataType(string dataType) {
            switch (dataType) {
                case "Binary":
                    return FieldType.Binary;
                case "Boolean":
                    return FieldType.Boolean;
                case "DateTime":
                    return FieldType.Date;
                case "Decimal":
                case "Double":
                    return FieldType.Number;
                case "Int32":
                    return FieldType.Integer;
                case "Int64":
                case "Long":
                    return FieldType.Long;
                case "Memo":
                    return FieldType.Memo;
                default:
                    return FieldType.String;
            }
        }
        
        /// <summary>
        /// Closes any open edit or insert form when the page moves to another record.
        /// </summary>
        public override void RefreshOnNavigation() {
            Grid1.MasterTableView.ClearEditItems();
            Grid1.MasterTableView.IsItemInserted = false;
        }

        /// <summary>
        /// Removes the Between and NotBetween entries from the filter menu. The index only advances
        /// when nothing was removed, so neighbouring entries are not skipped. For [A, Between,
        /// NotBetween, B], both middle entries are removed at index 1.
        /// </summary>
        protected void Grid_Init(object sender, EventArgs e) {
            RadGrid grid = sender as RadGrid;
            GridFilterMenu menu = grid.FilterMenu;

            int i = 0;
            while (i < menu.Items.Count) {
                //Filtros em datas separadas não funcionam corretamente, removendo do contexto do filtro.
                if (menu.Items[i].Value == "Between" || menu.Items[i].Value == "NotBetween") {
                    menu.Items.RemoveAt(i);
                }
                else {
                    i++;
                }
            }
        }
        
        /// <summary>
        /// Builds the filter clause from each column's current filter function, joining the terms
        /// with " AND ". Columns with no filter add nothing. A filtered column must be a
        /// GridEditableColumn, or the cast throws.
        /// </summary>
        protected void Grid_NeedDataSource(object source, GridNeedDataSourceEventArgs e) {
            int c = 0;
            string filter = "";

            RadGrid grid = (RadGrid)source;
            foreach (GridColumn column in grid.MasterTableView.Columns) {
                switch (column.CurrentFilterFunction.ToString()) {
                    // The value is wrapped in wildcards and then typed through ToSql. For example,
                    // "ana" on a string column becomes the quoted column name LIKE the formatted
                    // "%ana%".
                    case "Contains":
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        var aliasContains = ((GridEditableColumn)column).GetActiveDataField();
                        filter += base.Dao.PoeColAspas(aliasContains) + " LIKE " + base.Dao.ToSql("%" + column.CurrentFilterValue + "%", ReplaceDataType(((GridEditableColumn)column).DataType.Name));                        
                        break;
                    case "DoesNotContain":                  
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        var aliasDoesNotContain = ((GridEditableColumn)column).GetActiveDataField();
                        filter += base.Dao.PoeColAspas(aliasDoesNotContain) + " NOT LIKE " + base.Dao.ToSql("%" + column.CurrentFilterValue + "%", ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;
                    case "StartsWith":
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        var aliasStartsWith = ((GridEditableColumn)column).GetActiveDataField();
                        filter += base.Dao.PoeColAspas(aliasStartsWith) + " LIKE " + base.Dao.ToSql(column.CurrentFilterValue + "%", ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;                      
                    case "EndsWith":
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        var aliasEndsWith = ((GridEditableColumn)column).GetActiveDataField();
                        filter += base.Dao.PoeColAspas(aliasEndsWith) + " LIKE " + base.Dao.ToSql("%" + column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;
                    case "EqualTo":
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        var aliasEqualTo = ((GridEditableColumn)column).GetActiveDataField();
                        filter += base.Dao.PoeColAspas(aliasEqualTo) + " = " + base.Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));                        
                        break;
                    case "NotEqualTo":
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        var aliasNotEqualTo = ((GridEditableColumn)column).GetActiveDataField();
                        filter += "Not " + aliasNotEqualTo + " = " + base.Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;                      
                    case "GreaterThan":
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        var aliasGreaterThan = ((GridEditableColumn)column).GetActiveDataField();
                        filter += aliasGreaterThan + " > " + base.Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));                      
                        break;
                    case "LessThan":                        
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        var aliasLessThan = ((GridEditableColumn)column).GetActiveDataField();
                        filter += aliasLessThan + " < " + base.Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));                         
                        break;
                    case "GreaterThanOrEqualTo":
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        var aliasGreaterThanOrEqualTo = ((GridEditableColumn)column).GetActiveDataField();
                        filter += aliasGreaterThanOrEqualTo + " >= " + base.Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;
                    case "LessThanOrEqualTo":
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        var aliasLessThanOrEqualTo = ((GridEditableColumn)column).GetActiveDataField();
                        filter += aliasLessThanOrEqualTo + " <= " + base.Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;
                    // The empty and null tests ignore the filter value and only test the column.
                    case "IsEmpty":                                              
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        var aliasIsEmpty = ((GridEditableColumn)column).GetActiveDataField();
                        filter += aliasIsEmpty + " = ''";
                        break;             
                    case "NotIsEmpty":                   
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        var aliasNotIsEmpty = ((GridEditableColumn)column).GetActiveDataField();
                        filter += aliasNotIsEmpty + " <> ''";
                        break;                    
                    case "IsNull":                        
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        var aliasIsNull = ((GridEditableColumn)column).GetActiveDataField();
                        filter += aliasIsNull + " IS NULL ";
                        break;               
                    case "NotIsNull":
                        if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                        var aliasNotIsNull = ((GridEditableColumn)column).GetActiveDataField();
                        filter += aliasNotIsNull + " IS NOT NULL ";                 
                        break;
                }
            }
            
            // The provider's InitialFilter is set only when some column is filtered. The grid's
            // own FilterExpression is cleared so that the grid does not apply the filter again.
            if (filter != "") {
                grid.MasterTableView.FilterExpression = "";
				GetGridProvider(grid).DataProvider.InitialFilter = filter;
            }
            		
			// Each sort expression adds "field ASC, " or "field DESC, ", and the last ", " is
			// removed. For example, two expressions give "A ASC, B DESC".
			if (grid.MasterTableView.SortExpressions.Count > 0) {
				string sort = "";

				foreach (GridSortExpression srt in grid.MasterTableView.SortExpressions) {
					sort += GetGridProvider(grid).DataProvider.Dao.PoeColAspas(srt.FieldName) + " " + srt.SortOrderAsString() + ", ";
				}
				GetGridProvider(grid).DataProvider.OrderBy =  sort.Remove(sort.Length - 2);
			}
            // SelectItems returns one page and writes the total row count into c. The grid uses
            // VirtualItemCount as the total when paging over data it only partly holds.
            grid.DataSource = GetGridProvider(grid).DataProvider.SelectItems(grid.CurrentPageIndex, grid.PageSize, out c );
            grid.VirtualItemCount = c;
        }

        /// <summary>
        /// FillGridValues returns the raw row values plus keys, and a copy keyed by alias. The
        /// combo values are written into the first of these. On provider errors the command is
        /// cancelled, which keeps the edit form open, and the errors are shown. Otherwise the grid
        /// is rebound and the page is refreshed.
        /// </summary>
        protected void Grid_UpdateCommand(object source, GridCommandEventArgs e) {
            GridEditableItem item = (GridEditableItem)e.Item;
            RadGrid grid = (RadGrid)source;

            var newValues = FillGridValues(item, grid);

            FillGridComboValues(grid.ID, newValues.Item1, e.Item);

            GetGridProvider(grid).UpdateItem(this, grid.ID, DefineGridInsertValues(grid.ID, newValues.Item1), newValues.Item2);

            if (GetGridProvider(grid).PageErrors != null) {
                e.Canceled = true;
                this.PageErrors.Add(GetGridProvider(grid).PageErrors);
                return;
            }
            grid.DataSource = null;
            grid.Rebind();
            
            base.PageShow(FormPositioningEnum.Current, true, false, false);
        }

        /// <summary>
        /// Values are extracted directly, without the key fields, because the new row has no keys
        /// yet. The grid is not rebound here; on success only PageShow refreshes the page.
        /// </summary>
        protected void Grid_InsertCommand(object source, GridCommandEventArgs e) {
            GridEditableItem item = (GridEditableItem)e.Item;
            RadGrid grid = (RadGrid)source;

            Hashtable newValues = new Hashtable();
            e.Item.OwnerTableView.ExtractValuesFromItem(newValues, item);
            
			FillGridComboValues(grid.ID, newValues, e.Item);
				
            GetGridProvider(grid).InsertItem(this, grid.ID,  DefineGridInsertValues(grid.ID, newValues));

            if (GetGridProvider(grid).PageErrors != null) {
                e.Canceled = true;
                this.PageErrors.Add(GetGridProvider(grid).PageErrors);
                return;
            }
            else   
                base.PageShow(FormPositioningEnum.Current, true, false, false);
        }

        /// <summary>
        /// Deletes only the clicked row. Provider errors cancel the command and are copied to the
        /// page.
        /// </summary>
        protected void Grid_DeleteCommand(object source, GridCommandEventArgs e) {
            RadGrid grid = (RadGrid)source;
            DeleteGrid(grid, false, (GridEditableItem)e.Item);

            if (GetGridProvider(grid).PageErrors != null) {
                e.Canceled = true;
                this.PageErrors.Add(GetGridProvider(grid).PageErrors);
                return;
            }
            else 
                base.PageShow(FormPositioningEnum.Current, true, false, false);
        }


        public override void DeleteChildItens() {            
            base.DeleteChildItens();
        }


        /// <summary>
        /// In single mode, only the row at SingleItem's index is deleted, and then the grid is
        /// rebound once. In all-rows mode, every row on the first page is deleted, the grid goes
        /// back to page 0, and this repeats until the grid is empty or PageErrors holds an error.
        /// </summary>
        public void DeleteGrid(RadGrid Grid, Boolean DeleteAllItems, GridEditableItem SingleItem) {
            int i = 0;
            if (!DeleteAllItems)
                i = SingleItem.ItemIndex;
            else {
                Grid.DataSource = null;
                Grid.CurrentPageIndex = 0;
                Grid.Rebind();
            }
            
            GeneralGridProvider provider;

            // Items are counted before the rebind, so a count of 1 at the check below means the
            // deleted row was the last one on its page.
            while (Grid.Items.Count != 0 && PageErrors.Count == 0) {
                for (int j = i; Grid.MasterTableView.Items.Count > j; j++) {
                    provider = GetGridProvider(Grid);
                    var newValues = FillGridValues(Grid.MasterTableView.Items[j], Grid);

                    provider.DeleteItem(this, Grid.ID, newValues.Item1, newValues.Item2);
                    if (provider.PageErrors != null)
                        PageErrors.Add(provider.PageErrors);
                    if (!DeleteAllItems) {
                        break;
                    }
                }
                Grid.DataSource = null;
                if (DeleteAllItems)
                    Grid.CurrentPageIndex = 0;
                // Moves back one page when the only row on a later page was deleted. For example,
                // deleting the single row on the third page moves from index 2 to index 1.
                if (!DeleteAllItems && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0)
                    Grid.CurrentPageIndex -= 1;
                Grid.Rebind();

                if (!DeleteAllItems)
                    break;
            }                    
        }
		/// <summary>
		/// Returns two tables. Item1 holds the extracted values, with each data key added under its
		/// field name only when it is missing. Item2 is a copy in which each data key is set under
		/// the provider's alias, overwriting any existing entry.
		/// </summary>
		private Tuple<Hashtable, Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid) {
            
            Hashtable newValues = new Hashtable();
            string column_alias;
            editableItem.OwnerTableView.ExtractValuesFromItem(newValues, editableItem);

            Hashtable newValuesComplete = newValues.Clone() as Hashtable;

            foreach (string key in Grid.MasterTableView.DataKeyNames) {
				// Finds the provider field whose Name equals the key. Each key must have such a
				// field, since a null alias would be rejected as a Hashtable key.
				column_alias = GetGridProvider(Grid).DataProvider.Item.Fields.Where(f => f.Value.Name == key).Select(f => f.Key).FirstOrDefault();                				

				if (!newValues.ContainsKey(key))
					newValues.Add(key, editableItem.GetDataKeyValue(key));
					
                if (!newValuesComplete.ContainsKey(column_alias))
                    newValuesComplete.Add(column_alias, editableItem.GetDataKeyValue(key));
                else {
                    newValuesComplete[column_alias] = editableItem.GetDataKeyValue(key);
                }
            }
						
			return new Tuple<Hashtable, Hashtable>(newValues, newValuesComplete);
		}

        /// <summary>
        /// Only Grid1 has a provider; any other grid gets null, which the handlers above
        /// dereference without a check.
        /// </summary>
        public override GeneralGridProvider GetGridProvider(RadGrid Grid) {
            switch (Grid.ID) {
                case "Grid1":
                return PageProvider.Consulta_de_Folgas_F_rias___Colaborador_Grid1Provider;                default:
                    return null;
            }
        }


		protected void ___Grid1_GridColumn2_ComboBox_OnItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e) {
            bool AllowFilter = e.Context.FirstOrDefault(c => c.Key == "AllowFilter").Value != null ? Convert.ToBoolean(e.Context.FirstOrDefault(c => c.Key == "AllowFilter").Value) : false;
            bool IsRefresh = e.Context.FirstOrDefault(c => c.Key == "IsRefresh").Value != null ? Convert.ToBoolean(e.Context.FirstOrDefault(c => c.Key == "IsRefresh").Value) : false;
            int RelationalCount = Convert.ToInt32(e.Context["ItemsCount"]);

            RadComboBoxItem blankItem = new RadComboBoxItem("Todos");
			blankItem.Font.Bold = true;
			if ((sender as RadComboBox).ID.EndsWith("Filter")) (sender as RadComboBox).Items.Add(blankItem);
			
            e.EndOfItems = this.PageProvider.FillGrid1_GridColumn2_ComboBox((sender as RadComboBox), e.NumberOfItems, e.Text, AllowFilter);
		}

		/// <summary>
		/// Same flow as the collaborator combo, loading the GridColumn4 combo instead.
		/// </summary>
		protected void ___Grid1_GridColumn4_ComboBox_OnItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e) {
            bool AllowFilter = e.Context.FirstOrDefault(c => c.Key == "AllowFilter").Value != null ? Convert.ToBoolean(e.Context.FirstOrDefault(c => c.Key == "AllowFilter").Value) : false;
            bool IsRefresh = e.Context.FirstOrDefault(c => c.Key == "IsRefresh").Value != null ? Convert.ToBoolean(e.Context.FirstOrDefault(c => c.Key == "IsRefresh").Value) : false;
            int RelationalCount = Convert.ToInt32(e.Context["ItemsCount"]);

            RadComboBoxItem blankItem = new RadComboBoxItem("Todos");
			blankItem.Font.Bold = true;
			if ((sender as RadComboBox).ID.EndsWith("Filter")) (sender as RadComboBox).Items.Add(blankItem);
			
            e.EndOfItems = this.PageProvider.FillGrid1_GridColumn4_ComboBox((sender as RadComboBox), e.NumberOfItems, e.Text, AllowFilter);
		}

        /// <summary>
        /// Typed views of the request's profile and application object. The casts throw if the
        /// objects are of other types.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}
