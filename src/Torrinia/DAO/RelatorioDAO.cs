/*
 * Builds report data as raw DataTables. RelatorioDAO returns reimbursement items and tasks over a
 * date range, and RelatoriosEmpresaDAO returns active companies with their user limit and current
 * user count. Each method adds optional filters to the SQL from fields of configuracaoDTO, runs
 * the query through DbActions and closes the connection in finally. For the filter fields of
 * Relatorio, 0 means no filter, and -1 means no filter for task status. Columns keep the names the
 * query gives them, so report code reads them by those names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Torrinia.DataBase;
using Torrinia.DataBase.DTO;
using Torrinia.Utilitarios;
using Torrinia.DTO;

namespace Torrinia.DAO
{
    public class RelatorioDAO
    {
        private DbActions dbActions;
        private UtilsBd utilsBd;

        public DataTable RetornarReembolsos(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();

            query.Append("SELECT ");
            query.Append("rd.CodFunc, ");
            query.Append("f.NomeFunc, ");
            query.Append("rd.FlagAutorizado, ");
            query.Append("tp.NomeDespesa, ");
            query.Append("rd.ValorDespesa, ");
            query.Append("rd.DtHrCadReembolsoDespesa ");
            query.Append("FROM reembolsodespesa rd ");
            query.Append("INNER JOIN funcionario f ON f.CodFunc = rd.CodFunc ");
            query.Append("INNER JOIN  tipodespesa tp ON tp.CodTipoDespesa = rd.CodDespesa ");
            // BETWEEN includes both ends of the range.
            query.Append("WHERE (rd.DtHrCadReembolsoDespesa BETWEEN @DataInicial AND @DataFinal) ");

            if(configuracaoDTO.Relatorio.Funcionario.CodFunc != 0)
                query.Append("AND f.CodFunc = @CodFunc ");

            if(configuracaoDTO.Relatorio.CodEmpr != 0)
                query.Append("AND rd.CodEmpr = @CodEmpr ");

            query.Append("ORDER BY rd.DtHrCadReembolsoDespesa DESC");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);

                dbActions.OpenConnection();

                dbActions.BuildCommand((int)Enumeradores.CommandType.Text, listParametros, query.ToString());

                DataTable dt = new DataTable();
                dbActions.ExecuteCommand(ref dt);

                // The table goes back to the caller unchanged, with one row per item and the
                // columns in the SELECT order.
                return dt;
            }
            catch (Exception e)
            {               
                throw new Exception("Erro de banco de dados: " + e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        public DataTable RetornarTarefas(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();

            query.Append("SELECT ");
            query.Append("t.CodTarefa, ");
            query.Append("t.DescricaoTarefa, ");
            query.Append("f.NomeFunc, ");
            query.Append("t.DtHrCadTarefa, ");
            query.Append("c.NReduzCli, ");
            query.Append("t.DtHrCheckIn, ");
            query.Append("t.DtHrCheckOut, ");
            query.Append("t.FlagFinalizadaTarefa, ");
            query.Append("t.Distancia ");
            query.Append("FROM tarefa t ");
            query.Append("INNER JOIN funcionario f ON f.CodFunc = t.CodFunc ");

            // The employee filter goes into the ON clause of an inner join, so it drops the same
            // rows a WHERE condition would. It must follow the join it belongs to so that the f
            // alias is in scope, and the client filter below follows the same rule.
            if (configuracaoDTO.Relatorio.Funcionario.CodFunc != 0)
                query.Append("AND f.CodFunc = @CodFunc ");
            
            // The inner join on cliente leaves out tasks whose CodCli has no matching client row.
            query.Append("INNER JOIN cliente c ON c.CodCli = t.CodCli ");

            if (configuracaoDTO.Relatorio.Cliente.CodCli != 0)
                query.Append("AND c.CodCli = @CodCli ");
            
            query.Append("WHERE ");
            query.Append("(t.DtHrCadTarefa BETWEEN @DataInicial AND @DataFinal) ");

            if(configuracaoDTO.Relatorio.CodEmpr != 0)
                query.Append("AND t.CodEmpr = @CodEmpr ");  
          
            // -1 means any status. Any other value restricts the result to tasks with exactly that
            // FlagFinalizadaTarefa.
            if(configuracaoDTO.Relatorio.Tarefa.FlagFinalizadaTarefa != -1)
                query.Append("AND t.FlagFinalizadaTarefa = @FlagFinalizadaTarefa ");                      
            

            // Rows are grouped by employee name, with the newest task first within each employee.
            query.Append("ORDER BY f.NomeFunc, t.DtHrCadTarefa DESC");

            try
            {    
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                                
                dbActions.OpenConnection();
                dbActions.BuildCommand((int)Enumeradores.CommandType.Text, listParametros, query.ToString());

                DataTable dtTarefa = new DataTable();
                dbActions.ExecuteCommand(ref dtTarefa);

                return dtTarefa;
            }
            catch (Exception e)
            {            
                throw new Exception("Erro de banco de dados: " + e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }
    }

    /// <summary>
    /// Classe para a geração de relatórios a respeito do status de uma empresa
    /// </summary>
    public class RelatoriosEmpresaDAO
    {
        private DbActions dbActions;

        /// <summary>
        /// A correlated subquery counts the usuario rows of each company and returns them as a 'Qtd
        /// Atual' column beside the configured QtdUsers. Only companies with FlagAtivoEmpr = 1 are
        /// listed.
        /// </summary>
        public DataTable RetornarQuantidadeUsuariosEmpresa(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();

            query.Append("SELECT ");
            query.Append("e.CodEmpr, ");
            query.Append("e.NReduzEmpr, ");
            query.Append("e.QtdUsers, ");
            query.Append("(");
            query.Append("SELECT COUNT(*) FROM usuario WHERE CodEmpr = e.CodEmpr");
            query.Append(") AS 'Qtd Atual' ");
            query.Append("FROM empresa e ");
            // WHERE 1 = 1 lets every following condition start with AND, whether or not the
            // optional company filter is added.
            query.Append("WHERE 1 = 1 ");
            query.Append("AND FlagAtivoEmpr = 1 ");

            if (configuracaoDTO.HasCodEmpr)
            {
                query.Append("AND ");
                query.Append("e.CodEmpr = @CodEmpr ");                 
            }
            
            query.Append("ORDER BY e.NReduzEmpr");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);

                dbActions.OpenConnection();

                dbActions.BuildCommand((int)Enumeradores.CommandType.Text, listParametros, query.ToString());
                
                DataTable dt = new DataTable();
                dbActions.ExecuteCommand(ref dt);

                return dt;
            }
            catch (Exception e)
            {
                throw new Exception("Erro no banco de dados: " + e.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

    }
}
