/*
 * Runs free-text searches through stored procedures, and the methods differ only in the procedure
 * called and the extra value sent. SP_BUSQUEDALIBREXPRESTADORA gets an @IDPRESTADORA,
 * SP_BUSQUEDALIBREXIDOC gets @IDOC or @IDDL, and SP_BUSQUEDALIBRE gets none. Every method takes up
 * to four search terms and three joining values v1 to v3 and folds them into two pipe-separated
 * strings: the nonblank terms go to @VARIABLE, and the joining values between neighbouring
 * nonblank terms go to @VALIDACIONES. Result rows are copied into MJ_BusquedaInteligente objects,
 * except in CargaDatos, which returns the filled DataTable itself. Each method gets its own
 * connection inside a using block, so the connection is disposed even when the call throws.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    public class DAOJ_BusquedaInteligente
    {
        /// <summary>
        /// Searches through SP_BUSQUEDALIBREXPRESTADORA for one prestadora id and maps each result
        /// row. fecha and param1 to param4 are always trimmed, so none of them may be null. v1 to
        /// v3 are read only when both of their neighbouring terms are nonblank, so a null there is
        /// tolerated in other cases. A null that does get trimmed throws inside the try and is
        /// rethrown.
        /// </summary>
        public List<MJ_BusquedaInteligente> listaxPrestadora(string fecha, string param1, string param2, string param3, string param4, string v1, string v2, string v3, int idPrestadora)
        {
            List<MJ_BusquedaInteligente> lstMJs_BusquedaInteligente = new List<MJ_BusquedaInteligente>();
            MJ_BusquedaInteligente mj_busquedainteligente;
            DataTable dt = new DataTable();
            DataAccessManager objDBConnection = new DataAccessManager();
            ValidaNullables valida = new ValidaNullables();
            using (SqlConnection cnn = objDBConnection.GetConnection1())
            {
                try
                {
                    // v collects the trimmed nonblank terms in order. Only param1 is written
                    // without a leading pipe, so with param1 blank and param2 'B', v starts as
                    // '|B'. For example, 'A', 'B', ' ', 'D' gives 'A|B|D', because the
                    // whitespace-only third term trims to empty and is skipped.
                    string v = "";
                    string t4 = "";
                    if (param1.Trim().Length > 0)
                    {
                        v = v + param1.Trim();
                    }

                    if (param2.Trim().Length > 0)
                    {
                        v = v + "|" + param2.Trim();
                    }

                    if (param3.Trim().Length > 0)
                    {
                        v = v + "|" + param3.Trim();
                    }

                    if (param4.Trim().Length > 0)
                    {
                        v = v + "|" + param4.Trim();
                    }

                    // t4 gets v1 when terms 1 and 2 are both present, v2 for terms 2 and 3, and v3
                    // for terms 3 and 4. With the terms above and v1 to v3 set to 'x', 'y', 'z',
                    // only the first pair qualifies, so t4 is 'x', while four nonblank terms give
                    // 'x|y|z'. t4 therefore has at most one entry fewer than v, and fewer still
                    // when a blank term breaks a pair.
                    if (param1.Trim().Length > 0 && param2.Trim().Length > 0)
                    {
                        t4 = t4 + v1.Trim();
                    }

                    if (param2.Trim().Length > 0 && param3.Trim().Length > 0)
                    {
                        t4 = t4 + "|" + v2.Trim();
                    }

                    if (param3.Trim().Length > 0 && param4.Trim().Length > 0)
                    {
                        t4 = t4 + "|" + v3.Trim();
                    }

                    // @OPC is fixed at 1. AddWithValue types @FECHA, @VARIABLE and @VALIDACIONES
                    // from their .NET strings and @IDPRESTADORA as an int.
                    SqlDataAdapter da = new SqlDataAdapter("SP_BUSQUEDALIBREXPRESTADORA", cnn);
                    da.SelectCommand.CommandType = CommandType.StoredProcedure;
                    da.SelectCommand.Parameters.AddWithValue("@FECHA", fecha.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@VARIABLE", v);
                    da.SelectCommand.Parameters.AddWithValue("@VALIDACIONES", t4);
                    da.SelectCommand.Parameters.AddWithValue("@OPC", 1);
                    da.SelectCommand.Parameters.AddWithValue("@IDPRESTADORA", idPrestadora);
          

                    // Fill opens the connection itself if it is closed and puts it back in its
                    // prior state afterwards.
                    da.Fill(dt);

                    if (dt != null)
                    {
                        foreach (DataRow rw in dt.Rows)
                        {
                            // Several properties come from columns with other names: Pozo from
                            // Nombre, Fecha_lectura from Fecha_Hora, Nomb_municipio from
                            // Nombre_Mun and Nomb_Oc from Nom_Oc. If the procedure renames an
                            // output column, these strings must change with it.
                            mj_busquedainteligente = new MJ_BusquedaInteligente();
                            mj_busquedainteligente.Consecutivo = valida.intd(rw, "Consecutivo");
                            mj_busquedainteligente.IdTitulo = valida.intd(rw, "IdTitulo");
                            mj_busquedainteligente.Titulo = valida.stringd(rw, "Titulo");
                            mj_busquedainteligente.Pozo = valida.stringd(rw, "Nombre");
                            mj_busquedainteligente.Serie_Medidor = valida.stringd(rw, "Serie_medidor");
                            mj_busquedainteligente.Diametro = valida.stringd(rw, "Diametro");
                            mj_busquedainteligente.Id_Logs = valida.intd(rw, "Id_logs");
                            mj_busquedainteligente.Fecha_lectura = valida.datetimed(rw, "Fecha_Hora");
                            mj_busquedainteligente.Lectura = valida.intv(rw, "Lectura");
                            mj_busquedainteligente.Falla = valida.stringd(rw, "Falla");
                            mj_busquedainteligente.Id_Aprovechamiento = valida.stringd(rw, "Id_Aprovechamiento");
                            mj_busquedainteligente.Det_Anexo = valida.stringd(rw, "Det_Anexo");
                            mj_busquedainteligente.Titular = valida.stringd(rw, "titular");
                            mj_busquedainteligente.Estado = valida.stringd(rw, "Estado");
                            mj_busquedainteligente.Nomb_municipio = valida.stringd(rw, "Nombre_Mun");
                            mj_busquedainteligente.Nomb_Oc = valida.stringd(rw, "Nom_Oc");
                            lstMJs_BusquedaInteligente.Add(mj_busquedainteligente);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a null argument, leaves the method through this
                    // rethrow, and the using block then disposes the connection.
                    throw ex;
                }
            }
            // A procedure that returns no rows gives an empty list.
            return lstMJs_BusquedaInteligente;
        }

        /// <summary>
        /// Runs the same prestadora search with the same parameters as listaxPrestadora but returns
        /// the raw DataTable. Callers therefore see the procedure's own column names and every
        /// column it returns, not only the mapped ones.
        /// </summary>
        public DataTable CargaDatos(string fecha, string param1, string param2, string param3, string param4, string v1, string v2, string v3, int IdPrestadora)
        {
            DataAccessManager objDBConnection = new DataAccessManager();
            DataTable dt = new DataTable();
            string query = "";
            using (SqlConnection cnn = objDBConnection.GetConnection1())
            {
                try
                {
                    // The terms and joining values are folded exactly as in listaxPrestadora.
                    // Changing one method without the other would make the list and table results
                    // of the same search disagree.
                    string v = "";
                    string t4 = "";
                    if (param1.Trim().Length > 0)
                    {
                        v = v + param1.Trim();
                    }

                    if (param2.Trim().Length > 0)
                    {
                        v = v + "|" + param2.Trim();
                    }

                    if (param3.Trim().Length > 0)
                    {
                        v = v + "|" + param3.Trim();
                    }

                    if (param4.Trim().Length > 0)
                    {
                        v = v + "|" + param4.Trim();
                    }

                    if (param1.Trim().Length > 0 && param2.Trim().Length > 0)
                    {
                        t4 = t4 + v1.Trim();
                    }

                    if (param2.Trim().Length > 0 && param3.Trim().Length > 0)
                    {
                        t4 = t4 + "|" + v2.Trim();
                    }

                    if (param3.Trim().Length > 0 && param4.Trim().Length > 0)
                    {
                        t4 = t4 + "|" + v3.Trim();
                    }
                    // This name is qualified with the dbo schema. The other methods pass the bare
                    // name, which SQL Server resolves through the caller's default schema and then
                    // dbo.
                    query = "dbo.SP_BUSQUEDALIBREXPRESTADORA";

                    SqlDataAdapter da = new SqlDataAdapter(query, cnn);
                    da.SelectCommand.CommandType = CommandType.StoredProcedure;
                    da.SelectCommand.Parameters.AddWithValue("@FECHA", fecha.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@VARIABLE", v);
                    da.SelectCommand.Parameters.AddWithValue("@VALIDACIONES", t4);
                    da.SelectCommand.Parameters.AddWithValue("@OPC", 1);
                    da.SelectCommand.Parameters.AddWithValue("@IDPRESTADORA", IdPrestadora);

                    da.Fill(dt);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            // The table is returned after the using block has disposed the connection. Its rows
            // are held in memory and need no open connection.
            return dt;
        }

        public List<MJ_BusquedaInteligente> lista(string fecha, string param1, string param2, string param3, string param4, string v1, string v2, string v3)
        {
            List<MJ_BusquedaInteligente> lstMJs_BusquedaInteligente = new List<MJ_BusquedaInteligente>();
            MJ_BusquedaInteligente mj_busquedainteligente;
            DataTable dt = new DataTable();
            DataAccessManager objDBConnection = new DataAccessManager();
            ValidaNullables valida = new ValidaNullables();
            using (SqlConnection cnn = objDBConnection.GetConnection1())
            {
                try
                {
                    string v = "";
                    string t4 = "";
                    // Blank terms are skipped, so a call with only param1 filled sends that single
                    // term as v and an empty string as t4.
                    if (param1.Trim().Length > 0)
                    {
                        v = v + param1.Trim();
                    }

                    if (param2.Trim().Length > 0)
                    {
                        v = v + "|" + param2.Trim();
                    }

                    if (param3.Trim().Length > 0)
                    {
                        v = v + "|" + param3.Trim();
                    }

                    if (param4.Trim().Length > 0)
                    {
                        v = v + "|" + param4.Trim();
                    }

                    if (param1.Trim().Length > 0 && param2.Trim().Length > 0)
                    {
                        t4 = t4 + v1.Trim();
                    }

                    if (param2.Trim().Length > 0 && param3.Trim().Length > 0)
                    {
                        t4 = t4 + "|" + v2.Trim();
                    }

                    if (param3.Trim().Length > 0 && param4.Trim().Length > 0)
                    {
                        t4 = t4 + "|" + v3.Trim();
                    }

                    SqlDataAdapter da = new SqlDataAdapter("SP_BUSQUEDALIBRE", cnn);
                    da.SelectCommand.CommandType = CommandType.StoredProcedure;
                    da.SelectCommand.Parameters.AddWithValue("@FECHA", fecha.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@VARIABLE", v);
                    da.SelectCommand.Parameters.AddWithValue("@VALIDACIONES", t4);
                    da.SelectCommand.Parameters.AddWithValue("@OPC", 1);

                    da.Fill(dt);

                    if (dt != null)
                    {

                        foreach (DataRow rw in dt.Rows)
                        {
                            mj_busquedainteligente = new MJ_BusquedaInteligente();
                            mj_busquedainteligente.Consecutivo = valida.intd(rw, "Consecutivo");
                            mj_busquedainteligente.IdTitulo = valida.intd(rw, "IdTitulo");
                            mj_busquedainteligente.Titulo = valida.stringd(rw, "Titulo");
                            mj_busquedainteligente.Pozo = valida.stringd(rw, "Nombre");
                            mj_busquedainteligente.Serie_Medidor = valida.stringd(rw, "Serie_medidor");
                            mj_busquedainteligente.Diametro = valida.stringd(rw, "Diametro");
                            mj_busquedainteligente.Id_Logs = valida.intd(rw, "Id_logs");
                            mj_busquedainteligente.Fecha_lectura = valida.datetimed(rw, "Fecha_Hora");
                            mj_busquedainteligente.Lectura = valida.intv(rw, "Lectura");
                            mj_busquedainteligente.Falla = valida.stringd(rw, "Falla");
                            mj_busquedainteligente.Id_Aprovechamiento = valida.stringd(rw, "Id_Aprovechamiento");
                            mj_busquedainteligente.Det_Anexo = valida.stringd(rw, "Det_Anexo");
                            mj_busquedainteligente.Titular = valida.stringd(rw, "titular");
                            mj_busquedainteligente.Estado = valida.stringd(rw, "Estado");
                            mj_busquedainteligente.Nomb_municipio = valida.stringd(rw, "Nombre_Mun");
                            mj_busquedainteligente.Nomb_Oc = valida.stringd(rw, "Nom_Oc");
                            lstMJs_BusquedaInteligente.Add(mj_busquedainteligente);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return lstMJs_BusquedaInteligente;
        }

 
        public List<MJ_BusquedaInteligente> listaIdoc(string fecha, string param1, string param2, string param3, string param4, string v1, string v2, string v3, int idoC)
        {
            List<MJ_BusquedaInteligente> lstMJs_BusquedaInteligente = new List<MJ_BusquedaInteligente>();
            MJ_BusquedaInteligente mj_busquedainteligente;
            DataTable dt = new DataTable();
            DataAccessManager objDBConnection = new DataAccessManager();
            ValidaNullables valida = new ValidaNullables();
            using (SqlConnection cnn = objDBConnection.GetConnection1())
            {
                try
                {
                    string v = "";
                    string t4 = "";
                    // Example: with only param2 'B' and param3 'C' filled and v2 'y', v becomes
                    // '|B|C' and t4 becomes '|y', since neither string strips a leading separator.
                    if (param1.Trim().Length > 0)
                    {
                        v = v + param1.Trim();
                    }

                    if (param2.Trim().Length > 0)
                    {
                        v = v + "|" + param2.Trim();
                    }

                    if (param3.Trim().Length > 0)
                    {
                        v = v + "|" + param3.Trim();
                    }

                    if (param4.Trim().Length > 0)
                    {
                        v = v + "|" + param4.Trim();
                    }

                    if (param1.Trim().Length > 0 && param2.Trim().Length > 0)
                    {
                        t4 = t4 + v1.Trim();
                    }

                    if (param2.Trim().Length > 0 && param3.Trim().Length > 0)
                    {
                        t4 = t4 + "|" + v2.Trim();
                    }

                    if (param3.Trim().Length > 0 && param4.Trim().Length > 0)
                    {
                        t4 = t4 + "|" + v3.Trim();
                    }

                    SqlDataAdapter da = new SqlDataAdapter("SP_BUSQUEDALIBREXIDOC ", cnn);
                    da.SelectCommand.CommandType = CommandType.StoredProcedure;

                    da.SelectCommand.Parameters.AddWithValue("@FECHA", fecha.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@VARIABLE", v);
                    da.SelectCommand.Parameters.AddWithValue("@VALIDACIONES", t4);
                    da.SelectCommand.Parameters.AddWithValue("@IDOC", idoC);

                    da.Fill(dt);

                    if (dt != null)
                    {
                        foreach (DataRow rw in dt.Rows)
                        {
                            // The remaining fields use the same column names and helpers as the
                            // full mapping elsewhere.
                            mj_busquedainteligente = new MJ_BusquedaInteligente();
                            mj_busquedainteligente.Titulo = valida.stringd(rw, "Titulo");
                            mj_busquedainteligente.Serie_Medidor = valida.stringd(rw, "Serie_medidor");
                            mj_busquedainteligente.Id_Logs = valida.intd(rw, "Id_logs");
                            mj_busquedainteligente.Fecha_lectura = valida.datetimed(rw, "Fecha_Hora");
                            mj_busquedainteligente.Lectura = valida.intv(rw, "Lectura");
                            mj_busquedainteligente.Falla = valida.stringd(rw, "Falla");
                            mj_busquedainteligente.Id_Aprovechamiento = valida.stringd(rw, "Id_Aprovechamiento");
                            mj_busquedainteligente.Det_Anexo = valida.stringd(rw, "Det_Anexo");
                            mj_busquedainteligente.Titular = valida.stringd(rw, "titular");
                            mj_busquedainteligente.Estado = valida.stringd(rw, "Estado");
                            mj_busquedainteligente.Nomb_municipio = valida.stringd(rw, "Nombre_Mun");
                            mj_busquedainteligente.Nomb_Oc = valida.stringd(rw, "Nom_Oc");
                            lstMJs_BusquedaInteligente.Add(mj_busquedainteligente);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return lstMJs_BusquedaInteligente;
        }

        public List<MJ_BusquedaInteligente> listaIdDL(string fecha, string param1, string param2, string param3, string param4, string v1, string v2, string v3, int idDL)
        {
            List<MJ_BusquedaInteligente> lstMJs_BusquedaInteligente = new List<MJ_BusquedaInteligente>();
            MJ_BusquedaInteligente mj_busquedainteligente;
            DataTable dt = new DataTable();
            DataAccessManager objDBConnection = new DataAccessManager();
            ValidaNullables valida = new ValidaNullables();
            using (SqlConnection cnn = objDBConnection.GetConnection1())
            {
                try
                {
                    string v = "";
                    string t4 = "";
                    // The nine arguments follow the order used by every search method here: fecha,
                    // the four terms, the three joining values and then the id.
                    if (param1.Trim().Length > 0)
                    {
                        v = v + param1.Trim();
                    }

                    if (param2.Trim().Length > 0)
                    {
                        v = v + "|" + param2.Trim();
                    }

                    if (param3.Trim().Length > 0)
                    {
                        v = v + "|" + param3.Trim();
                    }

                    if (param4.Trim().Length > 0)
                    {
                        v = v + "|" + param4.Trim();
                    }

                    if (param1.Trim().Length > 0 && param2.Trim().Length > 0)
                    {
                        t4 = t4 + v1.Trim();
                    }

                    if (param2.Trim().Length > 0 && param3.Trim().Length > 0)
                    {
                        t4 = t4 + "|" + v2.Trim();
                    }

                    if (param3.Trim().Length > 0 && param4.Trim().Length > 0)
                    {
                        t4 = t4 + "|" + v3.Trim();
                    }

                    // The two calls to this procedure differ only in which id parameter they add.
                    // A parameter not added takes the default the procedure declares, and the call
                    // fails if the procedure declares none.
                    SqlDataAdapter da = new SqlDataAdapter("SP_BUSQUEDALIBREXIDOC", cnn);
                    da.SelectCommand.CommandType = CommandType.StoredProcedure;
                    da.SelectCommand.Parameters.AddWithValue("@FECHA", fecha.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@VARIABLE", v);
                    da.SelectCommand.Parameters.AddWithValue("@VALIDACIONES", t4);
                    da.SelectCommand.Parameters.AddWithValue("@IDDL", idDL);
                    da.Fill(dt);

                    if (dt != null)
                    {
                        foreach (DataRow rw in dt.Rows)
                        {
                            mj_busquedainteligente = new MJ_BusquedaInteligente();
                            // Integer columns are read through intd and intv, text through stringd
                            // and the reading time through datetimed, the same as in
                            // listaxPrestadora and lista.
                            mj_busquedainteligente.Consecutivo = valida.intd(rw, "Consecutivo");
                            mj_busquedainteligente.IdTitulo = valida.intd(rw, "IdTitulo");
                            mj_busquedainteligente.Titulo = valida.stringd(rw, "Titulo");
                            mj_busquedainteligente.Pozo = valida.stringd(rw, "Nombre");
                            mj_busquedainteligente.Serie_Medidor = valida.stringd(rw, "Serie_medidor");
                            mj_busquedainteligente.Diametro = valida.stringd(rw, "Diametro");
                            mj_busquedainteligente.Id_Logs = valida.intd(rw, "Id_logs");
                            mj_busquedainteligente.Fecha_lectura = valida.datetimed(rw, "Fecha_Hora");
                            mj_busquedainteligente.Lectura = valida.intv(rw, "Lectura");
                            mj_busquedainteligente.Falla = valida.stringd(rw, "Falla");
                            mj_busquedainteligente.Id_Aprovechamiento = valida.stringd(rw, "Id_Aprovechamiento");
                            mj_busquedainteligente.Det_Anexo = valida.stringd(rw, "Det_Anexo");
                            mj_busquedainteligente.Titular = valida.stringd(rw, "titular");
                            mj_busquedainteligente.Estado = valida.stringd(rw, "Estado");
                            mj_busquedainteligente.Nomb_municipio = valida.stringd(rw, "Nombre_Mun");
                            mj_busquedainteligente.Nomb_Oc = valida.stringd(rw, "Nom_Oc");
                            lstMJs_BusquedaInteligente.Add(mj_busquedainteligente);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return lstMJs_BusquedaInteligente;
        }
    }
}
