/*
 * Reads and writes rows of the cargo table, using one short-lived DbActions connection per call.
 * Each public method builds its SQL text in a StringBuilder, creates a new DbActions from
 * configuracaoDTO.TipoConexao and TipoBanco, opens it, and builds the command from the caller's
 * listParametros before executing it. The connection is closed in a finally block. Write methods
 * report an affected-row count other than one through configuracaoDTO.Erro instead of throwing,
 * while exceptions are rethrown as a plain Exception whose message starts with "Erro de banco de
 * dados: ". The dbActions and utilsBd fields are replaced at the start of each call, so they hold
 * only the latest call's objects.
 */
using Sigee.DataBase;
using Sigee.DataBase.DTO;
using Sigee.DTO;
using Sigee.Utilitarios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Torrinia.DAO
{
    public class CargoDAO
    {
        private DbActions dbActions;
        private UtilsBd utilsBd;

        /// <summary>
        /// Shared column list for reads; the trailing space lets a WHERE clause be appended
        /// directly.
        /// </summary>
        private string queryPadrao = "SELECT CodCargo, NomeCargo, DtHrCadCargo, FlagAtivoCargo, PossuiSupervisor, CodEmpr FROM cargo ";
        /// <summary>
        /// Inserts one cargo. SQL pairs VALUES with the five listed columns by position, so
        /// whatever PopularListaParametrosInsert writes between "VALUES(" and the closing
        /// parenthesis must follow this order; CodCargo is not among them.
        /// </summary>
        public void InserirCargo(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();

            query.Append("INSERT INTO cargo (NomeCargo, DtHrCadCargo, FlagAtivoCargo, PossuiSupervisor, CodEmpr) ");
            query.Append("VALUES(");

            try
            {
                utilsBd = new UtilsBd();
                utilsBd.PopularListaParametrosInsert(ref query, listParametros);

                query.Append(")");

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand((int)EnumTipoComando.Insert, listParametros, query.ToString());

                // Exactly one affected row counts as success; zero or any other count leaves the
                // message in Erro and the method returns normally.
                if (dbActions.ExecuteCommand((int)EnumTipoRetorno.ExecuteNonQuery) != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao inserir o cargo.";
            }
            catch (Exception ex)
            {
                throw new Exception("Erro de banco de dados: " + ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        public List<CargoDTO> SelecionarTodosCargos(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();
            query.Append(queryPadrao);

            if (configuracaoDTO.HasCargo || configuracaoDTO.HasCodEmpr)
            {
                query.Append("WHERE ");
                if (configuracaoDTO.HasCargo)
                {
                    query.Append("CodCargo = @CodCargo ");
                }
                if (configuracaoDTO.HasCodEmpr)
                {
                    // AND is written only when the CodCargo condition came first, so the clause
                    // never begins with AND.
                    if (configuracaoDTO.HasCargo)
                        query.Append("AND ");
                    query.Append("CodEmpr = @CodEmpr ");
                }
            }
            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand((int)EnumTipoComando.Insert, listParametros, query.ToString());

                DataTable dataTable = new DataTable();
                dbActions.ExecuteCommand(ref dataTable);

                if (dataTable.Rows.Count > 0)
                {
                    List<CargoDTO> listCargo = new List<CargoDTO>();

                    foreach (DataRow dr in dataTable.Rows)
                    {
                        // Numeric and date columns pass through ToString before Convert; a NULL
                        // becomes an empty string there, which Convert rejects with a
                        // FormatException that the catch wraps. The date text is parsed with the
                        // current culture.
                        listCargo.Add(new CargoDTO
                        {
                            CodCargo = Convert.ToInt32(dr["CodCargo"].ToString()),
                            NomeCargo = dr["NomeCargo"].ToString(),
                            DtHrCadCargo = Convert.ToDateTime(dr["DtHrCadCargo"].ToString()),
                            PossuiSupervisor = Convert.ToInt32(dr["PossuiSupervisor"].ToString()),
                            CargoAtivo = Convert.ToInt32(dr["FlagAtivoCargo"].ToString()),
                            CodEmpr = Convert.ToInt32(dr["CodEmpr"].ToString())
                        });
                    }
                    dataTable.Dispose();

                    return listCargo;
                }
                return new List<CargoDTO>();

            }
            catch (Exception ex)
            {
                throw new Exception("Erro de banco de dados: " + ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        public void DeletarCargo(List<ParamDTO> listParams, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();
            query.Append("DELETE ");
            query.Append("FROM cargo ");
            query.Append("WHERE ");
            query.Append("CodCargo = @CodCargo ");

            if (configuracaoDTO.HasCodEmpr)
            {
                query.Append("AND CodEmpr = @CodEmpr");
            }

            try
            {
                utilsBd = new UtilsBd();

                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand((int)EnumTipoComando.Insert, listParams, query.ToString());

                if (dbActions.ExecuteCommand((int)EnumTipoRetorno.ExecuteNonQuery) != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao deletar o cargo.";
            }
            catch (Exception ex)
            {
                throw new Exception("Erro de banco de dados: " + ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

        public void AtualizarCargo(List<ParamDTO> listParametros, ConfiguracaoDTO configuracaoDTO)
        {
            StringBuilder query = new StringBuilder();

            query.Append("UPDATE cargo ");
            query.Append("SET ");
            query.Append("NomeCargo = @NomeCargo, ");
            query.Append("FlagAtivoCargo = @FlagAtivoCargo, ");
            query.Append("PossuiSupervisor = @PossuiSupervisor ");
            query.Append("WHERE ");
            query.Append("CodCargo = @CodCargo ");

            try
            {
                dbActions = new DbActions(configuracaoDTO.TipoConexao, configuracaoDTO.TipoBanco);
                dbActions.OpenConnection();
                dbActions.BuildCommand((int)EnumTipoComando.Insert, listParametros, query.ToString());

                if (dbActions.ExecuteCommand((int)EnumTipoRetorno.ExecuteNonQuery) != 1)
                    configuracaoDTO.Erro = "Ocorreu um erro ao atualizar o cargo.";
            }
            catch (Exception ex)
            {
                throw new Exception("Erro de banco de dados: " + ex.Message);
            }
            finally
            {
                dbActions.CloseConnection();
            }
        }

    }
}
