/*
 * Inserts expense types into tipodespesa and lists the active ones available to a company. Inserts
 * go through a DbActions built from the ConfiguracaoDTO with the caller's ParamDTO list. Listar
 * runs its own MySqlCommand on s.Conexao between s.Conectar and s.Desconectar and maps rows
 * through Obter.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;

namespace DAO.SIGEE
{
    public class TipoDespesaDAO
    {
        BaseDados.Conexao.SqlServerConexao s = new BaseDados.Conexao.SqlServerConexao();

        /// <summary>
        /// Writes one row to tipodespesa, with CodTipoDespesa supplied by the caller. Returns true
        /// only when ExecuteCommand(1) yields 1. Exceptions are rethrown as plain Exceptions
        /// holding only the message, and the connection is closed in finally.
        /// </summary>
        public bool InserirReembolso(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            DbActions dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

            try
            {
                StringBuilder comandoSql = new StringBuilder();
                comandoSql.Append("INSERT INTO tipodespesa(CodTipoDespesa, NomeDespesa, FlagAtivoTipoDespesa, DtHrCadTipoDespesa, CodEmpr)");
                comandoSql.Append("Values(@CodTipoDespesa, @NomeDespesa, @FlagAtivoTipoDespesa, @DtHrCadTipoDespesa, @CodEmpr)");

                dbActions.BuildCommand(2, listParams, comandoSql.ToString());

                dbActions.OpenConnection();

                if (dbActions.ExecuteCommand(1) == 1)
                    return true;
                
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        public List<DTO.SIGEE.TipoDespesaDTO> Listar(DTO.SIGEE.TipoDespesaDTO tipoDespesaDTO)
        {
            List<DTO.SIGEE.TipoDespesaDTO> listTipoReembolso = new List<DTO.SIGEE.TipoDespesaDTO>();

            try
            {
                StringBuilder query = new StringBuilder();
                query.Append("SELECT * FROM tipodespesa ");
                // Rows with CodEmpr 1 and 0 are listed for every company, in addition to the
                // caller's own. Example: CodEmpr 7 returns the active types of companies 1, 0 and
                // 7, while CodEmpr 1 or 0 returns only those two sets. Types whose flag is not 1
                // are left out.
                query.Append("WHERE (CodEmpr = 1 OR CodEmpr = 0 OR CodEmpr = @CodEmpr) AND FlagAtivoTipoDespesa = 1 ");
                query.Append("ORDER BY NomeDespesa");
                
                s.Conectar();

                MySql.Data.MySqlClient.MySqlCommand comando = new MySql.Data.MySqlClient.MySqlCommand(query.ToString(), s.Conexao);
                comando.Parameters.AddWithValue("@CodEmpr", tipoDespesaDTO.CodEmpr);

                MySql.Data.MySqlClient.MySqlDataReader dr = comando.ExecuteReader();

                while (dr.Read())
                {
                    DTO.SIGEE.TipoDespesaDTO tipoDespesa = Obter(dr);
                    listTipoReembolso.Add(tipoDespesa);
                }

                dr.Close();

            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                s.Desconectar();
            }

            return listTipoReembolso;
        }

        /// <summary>
        /// Runs inside the Read loop, where HasRows holds. CodEmpr is not read, so each listed DTO
        /// keeps its default value there.
        /// </summary>
        private DTO.SIGEE.TipoDespesaDTO Obter(MySql.Data.MySqlClient.MySqlDataReader dr)
        {
            DTO.SIGEE.TipoDespesaDTO tipoReembolso = new DTO.SIGEE.TipoDespesaDTO();

            if (dr.HasRows)
            {
                tipoReembolso.CodTipoDespesa = Convert.ToInt32(dr["CodTipoDespesa"]);
                tipoReembolso.NomeDespesa = Convert.ToString(dr["NomeDespesa"]);
                tipoReembolso.FlagAtivoTipoDespesa = Convert.ToInt32(dr["FlagAtivoTipoDespesa"]);
                tipoReembolso.DtHrCadTipoDespesa = Convert.ToDateTime(dr["DtHrCadTipoDespesa"]);
            }

            return tipoReembolso;
        }
    }
}
