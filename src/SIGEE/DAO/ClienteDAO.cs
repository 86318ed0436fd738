using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using ZenmeNix.DataBase;
using ZenmeNix.DataBase.DTO;
using ZenmeNix.DTO;
using DTO.SIGEE;

namespace SIGEE.DAO
{
    /// <summary>
    /// Classe de acesso a dados para a tabela cliente
    /// </summary>
    public class ClienteDAO
    {
        /// <summary>
        /// Objeto da classe DbActions para fazer o tratamento de comandos SQL
        /// </summary>
        DbActions dbActions;

        /// <summary>
        /// Query básica para selecionar os clientes
        /// </summary>
        private string queryPadrao = "SELECT CodCli, CGCCPFCli, RazaoCli, NReduzCli, IECli, Tel1Cli, LogrEnd, ComplEnd, NumEnd, BairroEnd, CidadeEnd, CodUF, CEP, FlagAtivoCli, DtHrCadCli, LatitudeEnd, LongitudeEnd, CodEmpr  FROM cliente ";


        /// <summary>
        /// Insere um cliente
        /// </summary>
        /// <param name="listParams">Parametros em uma lista de ParamDTO que contém o nome e o valor parametro</param>
        /// <param name="confDTO">Objeto da classe ConfiguracaoDTO que contém a configuração da aplicação</param>
        /// <returns>True se executar com sucesso, false se não executar com sucesso</returns>
        public bool InserirCliente(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            StringBuilder tSQL = new StringBuilder();

            tSQL.Append("INSERT INTO cliente (CGCCPFCli, RazaoCli, NReduzCli, IECli, Tel1Cli, LogrEnd, ComplEnd, NumEnd, BairroEnd, CidadeEnd, CodUF, CEP, FlagAtivoCli, ");
            tSQL.Append("DtHrCadCli, CodEmpr, LatitudeEnd, LongitudeEnd, CodFunc) ");
            tSQL.Append("VALUES(@CGCCPFCli, @RazaoCli, @NReduzCli, @IECli, @Tel1Cli, @LogrEnd, @ComplEnd, @NumEnd, @BairroEnd, @CidadeEnd, @CodUF, @CEP, @FlagAtivoCli, ");
            tSQL.Append("@DtHrCadCli, @CodEmpr, @LatitudeEnd, @LongitudeEnd, @CodFunc)");

            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

                dbActions.BuildCommand(2, listParams, tSQL.ToString());

                dbActions.OpenConnection();

                // A single inserted row counts as success.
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

        /// <summary>
        /// Edita os dados de um cliente
        /// </summary>
        /// <param name="listParams">Parametros em uma lista de ParamDTO que contém o nome e o valor parametro</param>
        /// <param name="confDTO">Objeto da classe ConfiguracaoDTO que contém a configuração da aplicação</param>
        /// <returns>True se executar com sucesso, false se não executar com sucesso</returns>
        public bool EditarCliente(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            try
            {
                dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);

                StringBuilder tSQL = new StringBuilder();

                // CodFunc and DtHrCadCli are not updated, so the registering employee and the
                // registration time are kept.
                tSQL.Append("UPDATE cliente SET RazaoCli = @RazaoCli, NReduzCli = @NReduzCli, Tel1Cli = @Tel1Cli, CGCCPFCli = @CGCCPFCli, LogrEnd = @LogrEnd, NumEnd = @NumEnd, ComplEnd = @ComplEnd, ");
                tSQL.Append("BairroEnd = @BairroEnd, CidadeEnd = @CidadeEnd, CodUF = @CodUF, CEP = @CEP, FlagAtivoCli = @FlagAtivoCli, CodEmpr = @CodEmpr, IECli = @IECli, LatitudeEnd = @LatitudeEnd, LongitudeEnd = @LongitudeEnd ");
                tSQL.Append("WHERE CodCli = @CodCli");

                dbActions.BuildCommand(2, listParams, tSQL.ToString());

                dbActions.OpenConnection();

                // If no row matches CodCli, or if the values are unchanged and the server reports
                // only changed rows, the method returns false.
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
        /// Retorna os clientes de uma determinada empresa
        /// </summary>
        /// <param name="listParams">Parametros em uma lista de ParamDTO que contém o nome e o valor parametro</param>
        /// <param name="confDTO">Objeto da classe ConfiguracaoDTO que contém a configuração da aplicação</param>
        /// <returns>Uma lista de clientes</returns>
        public List<ClienteDTO> RetornarClientes(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            StringBuilder tSQL = new StringBuilder();

            //Inicializa o string builder com o select básico
            tSQL.Append(queryPadrao);
            tSQL.Append("WHERE CodEmpr = @CodEmpr ");

            //Verifica se deve retornar somente um cliente
            if (confDTO.CodCli != 0)
                tSQL.Append("AND CodCli = @CodCli ");

            if( confDTO.CodFunc != 0)
            {
                tSQL.Append("AND CodFunc = @CodFunc ");
            }

            tSQL.Append("ORDER BY NReduzCli");

            dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);
            dbActions.BuildCommand(2, listParams, tSQL.ToString());

            try
            {
                dbActions.OpenConnection();

                DataTable dtbResultado = new DataTable();

                dbActions.ExecuteCommand(ref dtbResultado);

                if (dtbResultado.Rows.Count > 0)
                {
                    List<ClienteDTO> listCliente = new List<ClienteDTO>();

                    foreach (DataRow rowCli in dtbResultado.Rows)
                    {
                        // ComplEnd and NumEnd are selected but not copied to the DTO.
                        listCliente.Add(new ClienteDTO()
                        {
                            CodCli = Convert.ToInt32(rowCli["CodCli"].ToString()),
                            RazaoCli = rowCli["RazaoCli"].ToString(),
                            NReduzCli = rowCli["NReduzCli"].ToString(),
                            IeCli = rowCli["IECli"].ToString(),
                            CgcCpfCli = rowCli["CGCCPFCli"].ToString(),
                            Tel1Cli = rowCli["Tel1Cli"].ToString(),
                            LogrEnd = rowCli["LogrEnd"].ToString(),
                            BairroEnd = rowCli["BairroEnd"].ToString(),
                            CidadeEnd = rowCli["CidadeEnd"].ToString(),
                            CodUf = rowCli["CodUF"].ToString(),
                            Cep = rowCli["CEP"].ToString(),
                            FlagAtivoCli = Convert.ToInt32(rowCli["FlagAtivoCli"].ToString()),
                            DtHrCadCli = Convert.ToDateTime(rowCli["DtHrCadCli"].ToString()),
                            LatitudeEnd = rowCli["LatitudeEnd"].ToString(),
                            LongitudeEnd = rowCli["LongitudeEnd"].ToString(),
                            CodEmpr = Convert.ToInt32(rowCli["CodEmpr"])
                        });
                    }

                    dtbResultado.Dispose();
                    return listCliente;
                }

                return new List<ClienteDTO>();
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
        /// Método para selecionar o último cliente inserido por um determinado funcionário
        /// </summary>
        /// <param name="listParams">Parametros em uma lista de ParamDTO que contém o nome e o valor parametro</param>
        /// <param name="confDTO">Objeto da classe ConfiguracaoDTO que contém a configuração da aplicação</param>
        /// <returns>Codigo do último cliente inserido pelo funcionário</returns>
        public int SelecionarUltimoClienteInserido(List<ParamDTO> listParams, ConfiguracaoDTO confDTO)
        {
            StringBuilder tSQL = new StringBuilder();

            // MAX(CodCli) assumes codes grow with each insert; a concurrent insert by the same
            // employee can make this return the other record.
            tSQL.Append("SELECT MAX(CodCli) FROM cliente WHERE CodFunc = @CodFunc AND CodEmpr = @CodEmpr");

            dbActions = new DbActions(confDTO.TipoConexao, confDTO.TipoBanco);
            dbActions.BuildCommand(2, listParams, tSQL.ToString());

            try
            {
                dbActions.OpenConnection();

                // When the employee has no clients, MAX returns NULL; what ExecuteCommand(2)
                // returns in that case depends on DbActions.
                return dbActions.ExecuteCommand(2);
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
    }
}
