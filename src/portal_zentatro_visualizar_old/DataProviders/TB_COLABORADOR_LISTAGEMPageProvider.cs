/*
 * Defines the records for the employee listing page: a grid provider over tb_colaborador, keyed by
 * ID. The constructor calls the same factory twice. The first provider goes to the base class as
 * the main provider, which also makes its records the page's DataProvider. The second is kept in
 * the public field. The two share no item or state.
 */
namespace zentatro.DataProviders {
    using COMPONENTS.Data;
    using zentatro.DataPages;

    public class TB_COLABORADOR_LISTAGEMPageProvider : GeneralPageProvider {
        public GeneralGridProvider TB_COLABORADOR_LISTAGEM_Grid1Provider;

        public TB_COLABORADOR_LISTAGEMPageProvider(GeneralDataPage Page) : base(Page, CreateGridProvider(Page)) {
            TB_COLABORADOR_LISTAGEM_Grid1Provider = CreateGridProvider(Page);
        }

        // The employees; the city-hall registration ("MATRICULA PREFEITURA") is the column RG_FUNCIONAL_PMJ.
        private static GeneralGridProvider CreateGridProvider(GeneralDataPage Page) {
            // Fields given a fourth argument are required. Validate adds that message when the
            // value formats to blank, so a null CPF gives "CPF não pode ser vazio!".
            return new GeneralGridProvider(Page, new RecordDataProviderBase(Page.Dao, "tb_colaborador", new[] { "ID" }, () => new GeneralDataProviderItem()
                .Add("ID", "ID", FieldType.LongInteger)
                .Add("STATUS", "STATUS", FieldType.LongInteger)
                .Add("NOME", "NOME", FieldType.VarChar, "NOME não pode ser vazio!")
                .Add("RG_FUNCIONAL_TELRALIA", "RG_FUNCIONAL_PMJ", FieldType.VarChar, "MATRICULA PREFEITURA não pode ser vazio!")
                .Add("RG", "RG", FieldType.VarChar, "RG não pode ser vazio!")
                .Add("CPF", "CPF", FieldType.VarChar, "CPF não pode ser vazio!")
                .Add("CARTEIRA_TRABALHO", "CARTEIRA_TRABALHO", FieldType.VarChar)
                .Add("TITULO_ELEITOR", "TITULO_ELEITOR", FieldType.LongInteger)
                .Add("CNH", "CNH", FieldType.VarChar)
                .Add("CATEG_CNH", "CATEG_CNH", FieldType.VarChar)
                .Add("VALIDADE_CNH", "VALIDADE_CNH", FieldType.Date)
                .Add("FUNCAO", "FUNCAO", FieldType.VarChar)
                .Add("CELULAR", "CELULAR", FieldType.VarChar)));
        }
    }
}
