/*
 * Supplies the data for the employee days-off page: a grid over tb_folgas_ferias_colaborador,
 * keyed by FERIAS_ID. It is left-joined to tb_colaborador and tb_tipo_folga, so each row also
 * carries the COLABORADOR and TIPO_FOLGA display columns. It also fills two combo columns of the
 * grid and resolves their stored values back to labels, one for employees and one for kinds of day
 * off, through the base FillCombo and GetComboItem.
 */
namespace zentatro.DataProviders {
    using COMPONENTS.Data;
    using System.Data;
    using Telerik.Web.UI;
    using zentatro.DataPages;

    public class Consulta_de_Folgas_F_rias___ColaboradorPageProvider : GeneralPageProvider {
        /// <summary>
        /// These are the combo labels. Concat returns NULL when any part is NULL, so an employee
        /// without a registration gets an empty label in the list.
        /// </summary>
        private const string COLABORADOR = "Concat( ' ' , `RG_FUNCIONAL_PMJ` , '/' , `NOME`)";
        private const string TIPO_FOLGA = "Concat( ' ' , `TIPFOL_DESCRICAO`)";

        public GeneralGridProvider Consulta_de_Folgas_F_rias___Colaborador_Grid1Provider;

        public Consulta_de_Folgas_F_rias___ColaboradorPageProvider(GeneralDataPage Page) : base(Page, CreateGridProvider(Page)) {
            Consulta_de_Folgas_F_rias___Colaborador_Grid1Provider = CreateGridProvider(Page);
        }

        // The days off with the employee shown as RG_FUNCIONAL_PMJ/NOME and the kind by its description.
        private static GeneralGridProvider CreateGridProvider(GeneralDataPage Page) {
            return new GeneralGridProvider(Page, new RecordDataProviderBase(Page.Dao, "tb_folgas_ferias_colaborador", new[] { "FERIAS_ID" }, () => new GeneralDataProviderItem()
                .Add("FERIAS_ID", "FERIAS_ID", FieldType.LongInteger)
                .Add("FERIAS_ID_COLABORADOR", "FERIAS_ID_COLABORADOR", FieldType.LongInteger)
                .Add("FERIAS_DESCRICAO", "FERIAS_DESCRICAO", FieldType.VarChar)
                .Add("FERIAS_TIPO_FOLGA", "FERIAS_TIPO_FOLGA", FieldType.LongInteger)
                .Add("FERIAS_DATA_INICIO", "FERIAS_DATA_INICIO", FieldType.Date)
                .Add("FERIAS_DIAS", "FERIAS_DIAS", FieldType.LongInteger)
                .Add("FERIAS_DATA_TERMINO", "FERIAS_DATA_TERMINO", FieldType.Date)
                .Add("FERIAS_RESUMO", "FERIAS_RESUMO", FieldType.Memo),
                ", Concat(`RG_FUNCIONAL_PMJ`, '/', `NOME`) AS COLABORADOR, `TIPFOL_DESCRICAO` AS TIPO_FOLGA",
                " LEFT JOIN tb_colaborador ON `ID` = `FERIAS_ID_COLABORADOR` LEFT JOIN tb_tipo_folga ON `TIPFOL_ID` = `FERIAS_TIPO_FOLGA`"));
        }

        public bool FillGrid1_GridColumn2_ComboBox(RadComboBox Combo, int NumberOfItems, string Text, bool AllowFilter) {
            // The fill and the lookup pass the same table, key and expression, so a saved value
            // resolves to the same label the list showed.
            return FillCombo(Combo, "tb_colaborador", "ID", COLABORADOR, NumberOfItems, Text, AllowFilter);
        }

        public bool FillGrid1_GridColumn4_ComboBox(RadComboBox Combo, int NumberOfItems, string Text, bool AllowFilter) {
            return FillCombo(Combo, "tb_tipo_folga", "TIPFOL_ID", TIPO_FOLGA, NumberOfItems, Text, AllowFilter);
        }

        public DataRow Grid1_GridColumn2_ComboBox_GetComboItem(string Value) {
            return GetComboItem("tb_colaborador", "ID", COLABORADOR, Value);
        }

        public DataRow Grid1_GridColumn4_ComboBox_GetComboItem(string Value) {
            return GetComboItem("tb_tipo_folga", "TIPFOL_ID", TIPO_FOLGA, Value);
        }
    }
}
