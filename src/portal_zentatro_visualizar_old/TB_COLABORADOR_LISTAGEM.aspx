<%@ Page Language="C#" Inherits="zentatro.DataPages.TB_COLABORADOR_LISTAGEM" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Colaboradores</title>
    <script src="jquery.min.js"></script>
    <script src="jquery.validationEngine.js"></script>
    <script src="zentatro.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:ScriptManager ID="MainScriptManager" runat="server" />
        <asp:Label ID="labModuleTitle" runat="server" Text="Colaboradores" />
        <div id="Div1" runat="server">
            <telerik:RadAjaxLoadingPanel ID="___Form1_AjaxLoading" runat="server" />
            <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
                <asp:Label ID="labError" runat="server" ForeColor="Red" />
                <telerik:RadGrid ID="Grid1" runat="server" AllowPaging="True" AllowSorting="True" AllowFilteringByColumn="True" PageSize="10"
                    OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid1_ItemCreated" OnItemDataBound="Grid1_ItemDataBound"
                    OnItemCommand="Grid1_ItemCommand" OnUpdateCommand="Grid_UpdateCommand" OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand">
                    <MasterTableView DataKeyNames="ID" CommandItemDisplay="Top">
                        <Columns>
                            <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" HeaderStyle-Width="20px" />
                            <telerik:GridBoundColumn UniqueName="GridColumn1" DataField="ID" HeaderText="ID" />
                            <telerik:GridBoundColumn UniqueName="GridColumn2" DataField="STATUS" HeaderText="STATUS" />
                            <telerik:GridBoundColumn UniqueName="GridColumn3" DataField="NOME" HeaderText="NOME" />
                            <telerik:GridBoundColumn UniqueName="GridColumn4" DataField="RG_FUNCIONAL_TELRALIA" HeaderText="MATRICULA PREFEITURA" />
                            <telerik:GridBoundColumn UniqueName="GridColumn5" DataField="RG" HeaderText="RG" />
                            <telerik:GridBoundColumn UniqueName="GridColumn6" DataField="CPF" HeaderText="CPF" />
                            <telerik:GridBoundColumn UniqueName="GridColumn7" DataField="CARTEIRA_TRABALHO" HeaderText="CARTEIRA TRABALHO" />
                            <telerik:GridBoundColumn UniqueName="GridColumn8" DataField="TITULO_ELEITOR" HeaderText="TITULO ELEITOR" />
                            <telerik:GridBoundColumn UniqueName="GridColumn9" DataField="CNH" HeaderText="CNH" />
                            <telerik:GridBoundColumn UniqueName="GridColumn10" DataField="CATEG_CNH" HeaderText="CATEG. CNH" />
                            <telerik:GridDateTimeColumn UniqueName="GridColumn11" DataField="VALIDADE_CNH" HeaderText="VALIDADE CNH" />
                            <telerik:GridBoundColumn UniqueName="GridColumn12" DataField="FUNCAO" HeaderText="FUNÇÃO" />
                            <telerik:GridBoundColumn UniqueName="GridColumn13" DataField="CELULAR" HeaderText="CELULAR" />
                            <telerik:GridButtonColumn UniqueName="GridColumn14" CommandName="GridColumn14" Text="Cadastro" />
                            <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </telerik:RadAjaxPanel>
        </div>
    </form>
</body>
</html>
