/*
 * Stores and reads expense reimbursement records in the reembolsodespesa table. The two insert
 * methods build parameterized SQL and pass it, with the caller's ParamDTO list, to a DbActions
 * made from the ConfiguracaoDTO; each opens that connection and closes it in finally. Listar and
 * the two per-day lookups instead build MySqlCommand objects on s.Conexao, calling s.Conectar
 * before executing and s.Desconectar in finally. Listar maps each row to a DTO through Obter. The
 * per-day lookups count or fetch one employee's records of one expense code on one calendar day,
 * and both answer 0 on any exception.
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
    public class ReembolsoDespesaDAO
    {
        /// <summary>
        /// Shared by Listar and the two per-day lookups of this instance, each of which calls
        /// Conectar before its query and Desconectar in finally.
        /// </summary>
        private BaseDados.Conexao.SqlServerConexao s = new BaseDados.Conexao.SqlServerConexao();

        public bool InserirReembolsoDespesa(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            DbActions dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

            try
            {
                StringBuilder comandoSql = new StringBuilder();
                // The two appends join as ...QtdKm)VALUES(... with no space, which still parses
                // because the parenthesis separates the tokens.
                comandoSql.Append("INSERT INTO reembolsodespesa(CodDespesa, DtHrCadReembolsoDespesa, CodEmpr, Observacao, ValorDespesa, CodFunc, QtdKm)");
                comandoSql.Append("VALUES(@CodDespesa, @DtHrCadReembolsoDespesa, @CodEmpr, @Observacao, @ValorDespesa, @CodFunc, @QtdKm)");

                dbActions.BuildCommand(2, listParams, comandoSql.ToString());

                // The command is built before the connection is opened, and the finally block
                // closes it on every path, including both returns.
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
        /// Runs the same insert followed by a SELECT in one batch and returns whatever
        /// ExecuteCommand(2) yields for that batch. Exceptions are rethrown as plain Exceptions
        /// holding only the message.
        /// </summary>
        public int InserirReembolsoDespesaIdentity(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            DbActions dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

            try
            {
                StringBuilder comandoSql = new StringBuilder();
                comandoSql.Append("INSERT INTO reembolsodespesa(CodDespesa, DtHrCadReembolsoDespesa, CodEmpr, Observacao, ValorDespesa, CodFunc, QtdKm)");
                comandoSql.Append("VALUES(@CodDespesa, @DtHrCadReembolsoDespesa, @CodEmpr, @Observacao, @ValorDespesa, @CodFunc, @QtdKm); ");
                comandoSql.Append("SELECT LAST_INSERT_ID()");

                dbActions.BuildCommand(2, listParams, comandoSql.ToString());

                dbActions.OpenConnection();

                return dbActions.ExecuteCommand(2);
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

        public List<DTO.SIGEE.ReembolsoDespesaDTO> Listar(DTO.SIGEE.ReembolsoDespesaDTO reembolsoDespesaDTO)
        {
            List<DTO.SIGEE.ReembolsoDespesaDTO> listReembolsoDespesa = new List<DTO.SIGEE.ReembolsoDespesaDTO>();

            try
            {
                MySql.Data.MySqlClient.MySqlCommand comando = new MySql.Data.MySqlClient.MySqlCommand();

                StringBuilder query = new StringBuilder();

                query.Append("SELECT rd.CodReembolsoDespesa, rd.CodDespesa, rd.DtHrCadReembolsoDespesa, rd.CodEmpr, rd.CodFunc, rd.ValorDespesa, rd.Observacao, rd.FlagAutorizado, tp.NomeDespesa FROM reembolsodespesa rd ");
                // LEFT JOIN keeps reimbursements whose CodDespesa has no tipodespesa row. Their
                // NomeDespesa arrives as DBNull, which ToString in Obter turns into an empty
                // string.
                query.Append("LEFT JOIN tipodespesa tp ON tp.CodTipoDespesa = rd.CodDespesa ");
                query.Append("WHERE rd.CodEmpr = @CodEmpr ");

                comando.Parameters.AddWithValue("@CodEmpr", reembolsoDespesaDTO.CodEmpr);

                if (reembolsoDespesaDTO.CodReembolsoDespesa != 0)
                {
                    query.Append("AND CodReembolsoDespesa = @CodReembolsoDespesa ");
                    comando.Parameters.AddWithValue("@CodReembolsoDespesa", reembolsoDespesaDTO.CodReembolsoDespesa);
                }

                if (reembolsoDespesaDTO.CodFunc != 0)
                {
                    query.Append("AND CodFunc = @CodFunc ");
                    comando.Parameters.AddWithValue("@CodFunc", reembolsoDespesaDTO.CodFunc);
                }

                // The newest records come first.
                query.Append("ORDER BY DtHrCadReembolsoDespesa DESC");

                // Conectar is called before s.Conexao is assigned to the command, and Desconectar
                // runs in finally whether the read succeeds or throws.
                s.Conectar();

                comando.CommandText = query.ToString();
                comando.Connection = s.Conexao;

                // Rows are read one at a time and mapped by Obter, and the reader is closed after
                // the loop.
                MySql.Data.MySqlClient.MySqlDataReader dr = comando.ExecuteReader();

                while (dr.Read())
                {
                    DTO.SIGEE.ReembolsoDespesaDTO reembolsoDespesaTemp = Obter(dr);
                    listReembolsoDespesa.Add(reembolsoDespesaTemp);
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

            return listReembolsoDespesa;
        }

        /// <summary>
        /// This is called only from inside Listar's Read loop, where HasRows is true, so every
        /// listed column is copied. Except for NomeDespesa and Observacao, each column goes through
        /// a Convert call that throws on DBNull, so those columns must hold values. QtdKm is
        /// neither selected nor copied.
        /// </summary>
        private DTO.SIGEE.ReembolsoDespesaDTO Obter(MySql.Data.MySqlClient.MySqlDataReader dr)
        {
            DTO.SIGEE.ReembolsoDespesaDTO reembolsoDespesa = new DTO.SIGEE.ReembolsoDespesaDTO();

            if (dr.HasRows)
            {
                reembolsoDespesa.CodReembolsoDespesa = Convert.ToInt32(dr["CodReembolsoDespesa"]);
                reembolsoDespesa.CodDespesa = Convert.ToInt32(dr["CodDespesa"]);
                reembolsoDespesa.DtHrCadReembolsoDespesa = Convert.ToDateTime(dr["DtHrCadReembolsoDespesa"]);
                reembolsoDespesa.CodEmpr = Convert.ToInt32(dr["CodEmpr"]);
                reembolsoDespesa.NomeDespesa = dr["NomeDespesa"].ToString();
                reembolsoDespesa.CodFunc = Convert.ToInt32(dr["CodFunc"]);
                reembolsoDespesa.Observacao = dr["Observacao"].ToString();
                reembolsoDespesa.FlagAutorizado = Convert.ToInt32(dr["FlagAutorizado"]);
                reembolsoDespesa.ValorDespesa = Convert.ToDouble(dr["ValorDespesa"]);
            }

            return reembolsoDespesa;
        }

        /// <summary>
        /// Counts the employee's records with the given CodDespesa whose timestamp falls on the
        /// calendar day of DtHrCadReembolsoDespesa. The hour in the DTO is ignored: any time on a
        /// day gives a window from that day's 00:00:00 to 23:59:59, and BETWEEN includes both ends.
        /// Any exception yields 0, the same answer as finding no record.
        /// </summary>
        public int RetornarQtdDespesaKmPorDia(DTO.SIGEE.ReembolsoDespesaDTO reembolsoDespesaDTO)
        {
            StringBuilder query = new StringBuilder();
            query.Append("SELECT COALESCE(COUNT(*), 0) FROM reembolsodespesa WHERE CodFunc = @CodFunc AND (DtHrCadReembolsoDespesa BETWEEN @DataInicial AND @DataFinal) AND CodDespesa = @CodDespesa");

            MySql.Data.MySqlClient.MySqlCommand comando = new MySql.Data.MySqlClient.MySqlCommand(query.ToString(), s.Conexao);
            comando.Parameters.AddWithValue("@CodFunc", reembolsoDespesaDTO.CodFunc);
            // Only the date part, formatted yyyy-MM-dd, is kept; the fixed time is appended and
            // both bounds are sent as strings.
            comando.Parameters.AddWithValue("@DataInicial", (reembolsoDespesaDTO.DtHrCadReembolsoDespesa.ToString("yyyy-MM-dd") + " 00:00:00"));
            comando.Parameters.AddWithValue("@DataFinal", (reembolsoDespesaDTO.DtHrCadReembolsoDespesa.ToString("yyyy-MM-dd") + " 23:59:59"));
            comando.Parameters.AddWithValue("@CodDespesa", reembolsoDespesaDTO.CodDespesa);

            try
            {
                s.Conectar();
                return Convert.ToInt32(comando.ExecuteScalar());
            }
            catch (Exception)
            {
                return 0;
            }
            finally
            {
                s.Desconectar();
            }
        }

        /// <summary>
        /// Returns the CodReembolsoDespesa of a record matching the same employee, expense code and
        /// day window as RetornarQtdDespesaKmPorDia. ExecuteScalar takes the first column of the
        /// first row; with several matches and no ORDER BY, which code comes back is not fixed.
        /// With no match, ExecuteScalar gives null and Convert.ToInt32 turns it into 0. That is
        /// also the value returned on any exception.
        /// </summary>
        public int RetornarDespesaKmFuncionarioDia(DTO.SIGEE.ReembolsoDespesaDTO reembolsoDespesaDTO)
        {
            StringBuilder query = new StringBuilder();
            query.Append("SELECT CodReembolsoDespesa FROM reembolsodespesa WHERE CodFunc = @CodFunc AND (DtHrCadReembolsoDespesa BETWEEN @DataInicial AND @DataFinal) AND CodDespesa = @CodDespesa");

            MySql.Data.MySqlClient.MySqlCommand comando = new MySql.Data.MySqlClient.MySqlCommand(query.ToString(), s.Conexao);
            comando.Parameters.AddWithValue("@CodFunc", reembolsoDespesaDTO.CodFunc);
            comando.Parameters.AddWithValue("@DataInicial", (reembolsoDespesaDTO.DtHrCadReembolsoDespesa.ToString("yyyy-MM-dd") + " 00:00:00"));
            comando.Parameters.AddWithValue("@DataFinal", (reembolsoDespesaDTO.DtHrCadReembolsoDespesa.ToString("yyyy-MM-dd") + " 23:59:59"));
            comando.Parameters.AddWithValue("@CodDespesa", reembolsoDespesaDTO.CodDespesa);

            try
            {
                s.Conectar();
                return Convert.ToInt32(comando.ExecuteScalar());
            }
            catch (Exception)
            {
                return 0;
            }
            finally
            {
                s.Desconectar();
            }
        }
    }
}
