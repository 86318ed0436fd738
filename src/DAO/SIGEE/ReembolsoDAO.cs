using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;
using DTO.SIGEE;
using BaseDados.Conexao;
using System.Data.SqlClient;
using System.Data.Sql;

using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;


using MySql.Data.MySqlClient;

namespace DAO.SIGEE
{
    public class ReembolsoDAO
    {
        /// <summary>
        /// Método para inserir um reembolso qualquer.
        /// </summary>
        /// <param name="listParams">Parametros em uma lista de ParamDTO que contém o nome e o valor parametro</param>
        /// <param name="confDTO">Objeto da classe ConfiguracaoDTO que contém a configuração da aplicação</param>
        /// <returns>True se executar com sucesso, false se não executar com sucesso</returns>
        
        public bool InserirReembolso(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            // The DbActions object is created before the try block, so a constructor failure
            // propagates directly and the finally block never runs with a null reference.
            DbActions dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);
            try
            {
                StringBuilder tSQL = new StringBuilder();
                // CodReembolso is supplied explicitly here, unlike the other inserts, so the
                // caller must provide a unique value.
                tSQL.Append("INSERT INTO reembolso(CodReembolso, CodTarefa, CodCliente, Kilometragem, Situacao, DtHrCadReembolso, CodFunc, CodEmpr)");
                tSQL.Append("Values(@CodReembolso, @CodTarefa, @CodCliente, @Kilometragem, @Situacao, @DtHrCadReembolso, @CodFunc, @CodEmpr)");

                dbActions.BuildCommand(2, listParams, tSQL.ToString());
                dbActions.OpenConnection();

                if (dbActions.ExecuteCommand(1) == 1)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        /// <summary>
        /// This connection field is shared by every call on the same instance, so concurrent calls
        /// on one ReembolsoDAO share a single connection.
        /// </summary>
        SqlServerConexao s = new SqlServerConexao();


        /// <summary>
        /// Método para listar todos os reembolso de uma determinada empresa ou usuário.
        /// </summary>
        /// <param name="reembolsoDTO">Objeto de reembolso que contém os Ids</param>
        /// <returns>Retorna uma lista de reembolso.</returns>
        public List<ReembolsoDTO> Listar(ReembolsoDTO reembolsoDTO)
        {

           
                List<ReembolsoDTO> listaReembolsoDTO = new List<ReembolsoDTO>();
                
            try
            {
                //select retorna o reembolso de uma determinada empresa, caso seja um determinado usuário este retornara os reembolso deste mesmo.

                StringBuilder tSQL = new StringBuilder();
                tSQL.Append("SELECT * FROM reembolso WHERE CodEmpr = @CodEmpr ");

                // A value of 0 on CodReembolso or CodFunc means the filter is not applied.
                if (reembolsoDTO.CodReembolso != 0)
                {
                    tSQL.Append("AND CodReembolso = @CodReembolso ");
                }

                if (reembolsoDTO.CodFunc != 0)
                {
                    tSQL.Append("AND CodFunc = @CodFunc ");
                }

                tSQL.Append("ORDER BY DtHrCadReembolso DESC");

                s.Conectar();
                MySqlCommand comando = new MySqlCommand(tSQL.ToString(), s.Conexao);
                // All three parameters are always added, including ones that the current SQL does
                // not reference.
                comando.Parameters.AddWithValue("@CodEmpr", reembolsoDTO.CodEmpr);
                comando.Parameters.AddWithValue("@CodReembolso", reembolsoDTO.CodReembolso);
                comando.Parameters.AddWithValue("@CodFunc", reembolsoDTO.CodFunc);
                MySqlDataReader leitor = comando.ExecuteReader();

                while (leitor.Read())
                {
                    ReembolsoDTO reembolsoDTOitem = Obter(leitor);
                    //obtém os reembolso dos funcionario.
                    listaReembolsoDTO.Add(reembolsoDTOitem);
                }

                // If a read or mapping fails, the reader is not closed here; only the connection
                // is closed in the finally block.
                leitor.Close();

            }
            catch (SqlException x)
            {
                throw new System.Exception(x.Message);
            }
            finally
            {
                s.Desconectar();
            }
            return listaReembolsoDTO;
        }


        private ReembolsoDTO Obter(MySqlDataReader dr)
        {
            ReembolsoDTO reembolso = new ReembolsoDTO();

            // HasRows is true on every call made from inside the read loop. Any NULL column makes
            // Convert throw.
            if (dr.HasRows)
            {
                reembolso.CodReembolso = Convert.ToInt32(dr["CodReembolso"]);
                reembolso.CodTarefa = Convert.ToInt32(dr["CodTarefa"]);
                reembolso.CodCliente = Convert.ToInt32(dr["CodCliente"]);
                reembolso.Kilometragem = Convert.ToDouble(dr["Kilometragem"]);
                reembolso.Situacao = Convert.ToInt32(dr["Situacao"]);
                reembolso.DtHrCadReembolso = Convert.ToDateTime(dr["DtHrCadReembolso"]);
                reembolso.CodFunc = Convert.ToInt32(dr["CodFunc"]);
                reembolso.CodEmpr = Convert.ToInt32(dr["CodEmpr"]);
            }

            return reembolso;
        }


    }
}
