/*
 * Stores, reads and updates work tasks in the tarefa table. InserirTarefa, AtualizarDadosTarefa
 * and RetonarUltimaTarefaInserida each build SQL, pass it with the caller's ParamDTO list to a
 * DbActions made from the ConfiguracaoDTO, and close its connection in finally. Listar builds its
 * own MySqlCommand on s.Conexao with optional filters and maps each row through Obter. After
 * inserting a task, a caller can get the highest CodTarefa for the same employee and company
 * through RetonarUltimaTarefaInserida. Check-in, check-out and coordinates are later written
 * through AtualizarDadosTarefa.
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
    public class TarefaDAO
    {
        private BaseDados.Conexao.SqlServerConexao s = new BaseDados.Conexao.SqlServerConexao();
        /// <summary>
        /// The ParamDTO list must cover all ten placeholders; the coordinate and Distancia columns
        /// are not set here. Returns true only when ExecuteCommand(1) yields 1. Exceptions are
        /// rethrown as plain Exceptions carrying only the message.
        /// </summary>
        public bool InserirTarefa(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            DbActions dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

            try
            {
                StringBuilder comandoSql = new StringBuilder();
                comandoSql.Append("INSERT INTO tarefa(DescricaoTarefa, CodCli, FlagFinalizadaTarefa, DtHrCadTarefa, DtHrCheckIn, DtHrCheckOut, DescricaoServico, Observacoes, CodFunc, CodEmpr)");
                comandoSql.Append("Values(@DescricaoTarefa, @CodCli, @FlagFinalizadaTarefa, @DtHrCadTarefa, @DtHrCheckIn, @DtHrCheckOut, @DescricaoServico, @Observacoes, @CodFunc, @CodEmpr)");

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

        public List<DTO.SIGEE.TarefaDTO> Listar(DTO.SIGEE.TarefaDTO tarefaDTO)
        {
            List<DTO.SIGEE.TarefaDTO> listTarefas = new List<DTO.SIGEE.TarefaDTO>();

            try
            {
                MySql.Data.MySqlClient.MySqlCommand comando = new MySql.Data.MySqlClient.MySqlCommand();

                StringBuilder query = new StringBuilder();
                // SELECT * brings every column, including the coordinate and Distancia columns
                // that Obter reads by name.
                query.Append("SELECT * FROM tarefa ");
                query.Append("WHERE CodEmpr = @CodEmpr ");

                comando.Parameters.AddWithValue("@CodEmpr", tarefaDTO.CodEmpr);

                if (tarefaDTO.CodTarefa != 0)
                {
                    query.Append("AND CodTarefa = @CodTarefa ");
                    comando.Parameters.AddWithValue("@CodTarefa", tarefaDTO.CodTarefa);
                }

                //Codigo do Funcionario
                if (tarefaDTO.CodFunc != 0)
                {
                    query.Append("AND CodFunc = @CodFunc ");
                    comando.Parameters.AddWithValue("@CodFunc", tarefaDTO.CodFunc);
                }


                query.Append("ORDER BY DtHrCadTarefa DESC");

                s.Conectar();

                comando.CommandText = query.ToString();
                comando.Connection = s.Conexao;

                MySql.Data.MySqlClient.MySqlDataReader dr = comando.ExecuteReader();

                while (dr.Read())
                {
                    DTO.SIGEE.TarefaDTO tarefa = Obter(dr);
                    listTarefas.Add(tarefa);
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

            return listTarefas;
        }

        /// <summary>
        /// Used inside Listar's Read loop, where HasRows is true. CodTarefa, CodCli,
        /// FlagFinalizadaTarefa, DtHrCadTarefa, CodFunc and CodEmpr go straight through Convert and
        /// throw on DBNull. The string columns become empty strings when they hold DBNull.
        /// </summary>
        private DTO.SIGEE.TarefaDTO Obter(MySql.Data.MySqlClient.MySqlDataReader dr)
        {
            DTO.SIGEE.TarefaDTO tarefa = new DTO.SIGEE.TarefaDTO();

            if (dr.HasRows)
            {

                tarefa.CodTarefa = Convert.ToInt32(dr["CodTarefa"]);
                tarefa.DescricaoTarefa = Convert.ToString(dr["DescricaoTarefa"]);
                tarefa.CodCli = Convert.ToInt32(dr["CodCli"]);
                tarefa.FlagFinalizadaTarefa = Convert.ToInt32(dr["FlagFinalizadaTarefa"]);
                tarefa.DtHrCadTarefa = Convert.ToDateTime(dr["DtHrCadTarefa"]);
                // Check-in and check-out times of a task not yet checked in or out become
                // DateTime.MinValue.
                tarefa.DtHrCheckIn = (!dr["DtHrCheckIn"].Equals(DBNull.Value)) ? Convert.ToDateTime(dr["DtHrCheckIn"]) : DateTime.MinValue;
                tarefa.DtHrCheckOut = (!dr["DtHrCheckOut"].Equals(DBNull.Value)) ? Convert.ToDateTime(dr["DtHrCheckOut"]) : DateTime.MinValue;
                tarefa.DescricaoServico = Convert.ToString(dr["DescricaoServico"]);
                tarefa.Observacoes = Convert.ToString(dr["Observacoes"]);
                tarefa.CodFunc = Convert.ToInt32(dr["CodFunc"]);                
                tarefa.CodEmpr = Convert.ToInt32(dr["CodEmpr"]);

                // Missing coordinates and distance become 0, so a stored 0 and a NULL look the
                // same to callers.
                tarefa.LatitudeCheckIn = (!dr["LatitudeCheckIn"].Equals(DBNull.Value)) ? Convert.ToDouble(dr["LatitudeCheckIn"]) : 0;
                tarefa.LongitudeCheckIn = (!dr["LongitudeCheckIn"].Equals(DBNull.Value)) ? Convert.ToDouble(dr["LongitudeCheckIn"]) : 0;
                tarefa.LatitudeCheckOut = (!dr["LatitudeCheckOut"].Equals(DBNull.Value)) ? Convert.ToDouble(dr["LatitudeCheckOut"]) : 0;
                tarefa.LongitudeCheckOut = (!dr["LongitudeCheckOut"].Equals(DBNull.Value)) ? Convert.ToDouble(dr["LongitudeCheckOut"]) : 0;
                tarefa.Distancia = (!dr["Distancia"].Equals(DBNull.Value)) ? Convert.ToDouble(dr["Distancia"]) : 0;
            }

            return tarefa;
        }

        /// <summary>
        /// Overwrites check-in and check-out times, the completion flag, both coordinate pairs,
        /// Distancia, DescricaoTarefa and Observacoes. Only the task matched by company, employee
        /// and task code together is changed, so a task with the same code under another employee
        /// is left untouched. Returns true only when ExecuteCommand(1) yields 1. Any other value,
        /// or any exception, gives false, and the exception is swallowed.
        /// </summary>
        public bool AtualizarDadosTarefa(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            StringBuilder comandoSql = new StringBuilder();
            comandoSql.Append("UPDATE tarefa ");
            comandoSql.Append("SET ");
            comandoSql.Append("DtHrCheckIn = @DtHrCheckIn, ");
            comandoSql.Append("DtHrCheckOut = @DtHrCheckOut, ");
            comandoSql.Append("FlagFinalizadaTarefa = @FlagFinalizadaTarefa, ");
            comandoSql.Append("LatitudeCheckIn = @LatitudeCheckIn, ");
            comandoSql.Append("LongitudeCheckIn = @LongitudeCheckIn, ");
            comandoSql.Append("LatitudeCheckOut = @LatitudeCheckOut, ");
            comandoSql.Append("LongitudeCheckOut = @LongitudeCheckOut, ");
            comandoSql.Append("Distancia = @Distancia, ");
            comandoSql.Append("DescricaoTarefa = @DescricaoTarefa, ");
            comandoSql.Append("Observacoes = @Observacoes ");
            comandoSql.Append("WHERE ");
            comandoSql.Append("CodEmpr = @CodEmpr ");
            comandoSql.Append("AND CodFunc = @CodFunc ");
            comandoSql.Append("AND CodTarefa = @CodTarefa");

            // Created after the SQL text is built. It is closed in finally even when the catch
            // returns false.
            DbActions dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

            try
            {
                dbActions.BuildCommand(2, listParams, comandoSql.ToString());

                dbActions.OpenConnection();

                if (dbActions.ExecuteCommand(1) == 1)
                    return true;

                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        public int RetonarUltimaTarefaInserida(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            DbActions dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

            StringBuilder comandoSql = new StringBuilder();
            comandoSql.Append("SELECT MAX(CodTarefa) FROM tarefa WHERE CodFunc = @CodFunc AND CodEmpr = @CodEmpr");
            
            try
            {             

                dbActions.BuildCommand(2, listParams, comandoSql.ToString());

                dbActions.OpenConnection();

                return dbActions.ExecuteCommand(2);
            }
            catch (Exception)
            {
                return 0;
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }
    }
}
