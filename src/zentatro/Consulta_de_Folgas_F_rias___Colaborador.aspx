<%@ Page Language="C#" Inherits="zentatro.DataPages.Consulta_de_Folgas_F_rias___Colaborador" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Consulta de Folgas/Férias - Colaborador</title>
    <script src="zentatro.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:ScriptManager ID="MainScriptManager" runat="server" />
        <asp:Label ID="labModuleTitle" runat="server" Text="Consulta de Folgas/Férias - Colaborador" />
        <div id="Div1" runat="server">
            <telerik:RadAjaxLoadingPanel ID="___Form1_AjaxLoading" runat="server" />
            <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
                <asp:Label ID="labError" runat="server" ForeColor="Red" />
                <telerik:RadGrid ID="Grid1" runat="server" AllowPaging="True" AllowSorting="True" AllowFilteringByColumn="True" PageSize="10"
                    OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid1_ItemCreated" OnItemDataBound="Grid1_ItemDataBound"
                    OnItemCommand="Grid1_ItemCommand" OnUpdateCommand="Grid_UpdateCommand" OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand">
                    <MasterTableView DataKeyNames="FERIAS_ID" CommandItemDisplay="Top">
                        <Columns>
                            <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" HeaderStyle-Width="20px" />
                            <telerik:GridBoundColumn UniqueName="GridColumn1" DataField="FERIAS_ID" HeaderText="ID" />
                            <telerik:GridTemplateColumn UniqueName="GridColumn2" DataField="FERIAS_ID_COLABORADOR" SortExpression="COLABORADOR" HeaderText="COLABORADOR">
                                <ItemTemplate><asp:Label ID="GridColumn2_Label" runat="server" Text='<%# Eval("COLABORADOR") %>' Value='<%# Eval("FERIAS_ID_COLABORADOR") %>' /></ItemTemplate>
                                <EditItemTemplate><telerik:RadComboBox ID="GridColumn2_ComboBox" runat="server" AllowFilter="True" OnItemsRequested="___Grid1_GridColumn2_ComboBox_OnItemsRequested" /></EditItemTemplate>
                                <FilterTemplate><telerik:RadComboBox ID="GridColumn2_ComboBox_Filter" runat="server" AllowFilter="True" OnItemsRequested="___Grid1_GridColumn2_ComboBox_OnItemsRequested" /></FilterTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn UniqueName="GridColumn3" DataField="FERIAS_DESCRICAO" HeaderText="DESCRIÇÃO" />
                            <telerik:GridTemplateColumn UniqueName="GridColumn4" DataField="FERIAS_TIPO_FOLGA" SortExpression="TIPO_FOLGA" HeaderText="TIPO">
                                <ItemTemplate><asp:Label ID="GridColumn4_Label" runat="server" Text='<%# Eval("TIPO_FOLGA") %>' Value='<%# Eval("FERIAS_TIPO_FOLGA") %>' /></ItemTemplate>
                                <EditItemTemplate><telerik:RadComboBox ID="GridColumn4_ComboBox" runat="server" AllowFilter="True" OnItemsRequested="___Grid1_GridColumn4_ComboBox_OnItemsRequested" /></EditItemTemplate>
                                <FilterTemplate><telerik:RadComboBox ID="GridColumn4_ComboBox_Filter" runat="server" AllowFilter="True" OnItemsRequested="___Grid1_GridColumn4_ComboBox_OnItemsRequested" /></FilterTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridDateTimeColumn UniqueName="GridColumn5" DataField="FERIAS_DATA_INICIO" HeaderText="INÍCIO" />
                            <telerik:GridDateTimeColumn UniqueName="GridColumn6" DataField="FERIAS_DATA_TERMINO" HeaderText="TÉRMINO" />
                            <telerik:GridButtonColumn UniqueName="GridColumn7" CommandName="GridColumn7" Text="Cadastro" />
                            <telerik:GridButtonColumn UniqueName="GridColumn8" CommandName="GridColumn8" Text="Aviso de férias" />
                            <telerik:GridButtonColumn UniqueName="GridColumn9" CommandName="GridColumn9" Text="Licença prêmio" />
                            <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </telerik:RadAjaxPanel>
        </div>
    </form>
</body>
</html>
