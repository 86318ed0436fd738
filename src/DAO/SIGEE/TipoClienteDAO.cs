/*
 * Inserts client types into tipocliente and lists all of them. InserirTipoCliente passes the
 * caller's ParamDTO list and SQL to a DbActions built from the ConfiguracaoDTO. Listar runs a
 * MySqlCommand on s.Conexao between s.Conectar and s.Desconectar and maps each row through Obter.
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
    public class TipoClienteDAO
    {
        private BaseDados.Conexao.SqlServerConexao s = new BaseDados.Conexao.SqlServerConexao();

        /// <summary>
        /// CodTipoCliente is inserted from the parameters, so the caller supplies the key. Returns
        /// true only when ExecuteCommand(1) yields 1. Exceptions are rethrown as plain Exceptions
        /// holding only the message, and the connection is closed in finally.
        /// </summary>
        public bool InserirTipoCliente(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            DbActions dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

            try
            {
                StringBuilder comandoSql = new StringBuilder();
                comandoSql.Append("INSERT INTO tipocliente(CodTipoCliente, NomeTipoCliente, FlagAtivoTipoCliente, DtHrCadTipoCliente, CodEmpr)");
                comandoSql.Append("Values(@CodTipoCliente, @NomeTipoCliente, @FlagAtivoTipoCliente, @DtHrCadTipoCliente, @CodEmpr)");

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

        /// <summary>
        /// Takes no filter: every row of tipocliente, for every CodEmpr and active or not, comes
        /// back in the order the database returns it. An empty table gives an empty list.
        /// </summary>
        public List<DTO.SIGEE.TipoClienteDTO> Listar()
        {
            List<DTO.SIGEE.TipoClienteDTO> listTipoCliente = new List<DTO.SIGEE.TipoClienteDTO>();

            try
            {
                StringBuilder query = new StringBuilder();
                query.Append("SELECT * FROM tipocliente");
                
                s.Conectar();

                MySql.Data.MySqlClient.MySqlCommand comando = new MySql.Data.MySqlClient.MySqlCommand(query.ToString(), s.Conexao);
                MySql.Data.MySqlClient.MySqlDataReader dr = comando.ExecuteReader();

                while (dr.Read())
                {
                    DTO.SIGEE.TipoClienteDTO tipoCliente = Obter(dr);
                    listTipoCliente.Add(tipoCliente);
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

            return listTipoCliente;
        }

        /// <summary>
        /// Called inside the Read loop, so HasRows holds. Every column except NomeTipoCliente goes
        /// through a Convert that throws on DBNull.
        /// </summary>
        private DTO.SIGEE.TipoClienteDTO Obter(MySql.Data.MySqlClient.MySqlDataReader dr)
        {
            DTO.SIGEE.TipoClienteDTO tipoCliente = new DTO.SIGEE.TipoClienteDTO();

            if (dr.HasRows)
            {
                tipoCliente.CodTipoCliente = Convert.ToInt32(dr["CodTipoCliente"]);
                tipoCliente.NomeTipoCliente = Convert.ToString(dr["NomeTipoCliente"]);
                tipoCliente.FlagAtivoTipoCliente = Convert.ToInt32(dr["FlagAtivoTipoCliente"]);
                tipoCliente.DtHrCadTipoCliente = Convert.ToDateTime(dr["DtHrCadTipoCliente"]);
                tipoCliente.CodEmpr = Convert.ToInt32(dr["CodEmpr"]);
            }

            return tipoCliente;
        }
    }
}
