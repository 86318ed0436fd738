/*
 * Loads a flat list of water titles with their annexes from the database reached through
 * GetConnectionREPDA. One SQL text runs through a SqlDataAdapter into a DataTable. Each row is
 * then copied into a new MJ_REPDA_DORLEZO, with every field read by column name through a
 * ValidaNullables helper. The query joins the general title table to the subterranean annex table
 * and, through UNION, to the surface annex table, so a title appears once per distinct matching
 * annex row of either kind. The connection is closed in a finally block whether mapping succeeds
 * or throws.
 */
using DAO.StandardServices.ParaBaseDeDatos;
using MODELS.ModelosJ;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace DAO.DAOJ
{
    /// <summary>
    /// The class has no fields; each call builds its own connection, adapter and helpers.
    /// </summary>
    public class DAOJ_REPDACNA
    {
        /// <summary>
        /// Applies no filter, so the whole joined content of both annex tables is read in one call.
        /// Returns one object per distinct row of the combined query, or an empty list when neither
        /// join matches any title.
        /// </summary>
        public List<MJ_REPDA_DORLEZO> ListaRepdaDORLEZO()
        {
            DataAccessManager dt = new DataAccessManager();
            List<MJ_REPDA_DORLEZO> ListaRepda = new List<MJ_REPDA_DORLEZO>();
            // The connection comes from GetConnectionREPDA rather than the GetConnection1 used by
            // the report classes below, so the dbo tables named in the query belong to that
            // connection's database.
            SqlConnection cn = new DataAccessManager().GetConnectionREPDA();
            MJ_REPDA_DORLEZO RepdaDORLEZO;
            ValidaNullables ValidaNullables = new ValidaNullables();
            // UNION matches columns by position and takes their names from the first SELECT, so
            // both SELECTs must list the same columns in the same order. The alias Determinante
            // and the names USO_AGUA and DESCRIPCION_USO read below come from that first branch.
            // UNION also drops rows that are fully identical. The CASE turns the one-letter use
            // code into text: 'C' gives 'DOMESTICO', while a code with no WHEN, such as 'M', or a
            // NULL code falls to 'NO DEFINIDO'. A new code has to be added to both CASE
            // expressions.
            string consulta = "select  TBT.LLAVE_TITULO 'Determinante',TBT.NUMERO_TITULO , TBT.TITULAR , " +
                                "TB_AN_SUB.TIPO_APROVECH , TB_AN_SUB.NUMERO_ESTADO_HOMO, TB_AN_SUB.ESTADO_DESC, TB_AN_SUB.NUMERO_MUNICIPIO,TB_AN_SUB.MUNICIPIO,  " +
                                "TB_AN_SUB.NUMERO_REG_HIDRO_HOMO,TB_AN_SUB.REGION_HIDROLOGICA, TB_AN_SUB.NUMERO_CUENCA_HOMO,TB_AN_SUB.CUENCA_HIDROLOGICA,  " +
                                "TB_AN_SUB.GRADOS_LATITUD,TB_AN_SUB.MINUTOS_LATITUD,TB_AN_SUB.SEGUNDOS_LATITUD, TB_AN_SUB.GRADOS_LONGITUD, TB_AN_SUB.MINUTOS_LONGITUD,TB_AN_SUB.SEGUNDOS_LONGITUD, " +
                                "TB_AN_SUB.USO_DESTINADA1 USO_AGUA, CASE TB_AN_SUB.USO_DESTINADA1 WHEN  'A' THEN 'AGRICOLA'   WHEN 'B' THEN 'AGROINDUSTRIAL'  WHEN 'C' THEN 'DOMESTICO'  " +
                                "WHEN 'D' THEN 'ACUACULTURA'  WHEN 'E' THEN 'SERVICIOS'  WHEN 'F' THEN 'INDUSTRIAL' WHEN 'G' THEN 'PECUARIO'  " +
                                "WHEN 'H' THEN 'PÚBLICO URBANO'  WHEN 'I' THEN 'DIFERENTES USOS'  WHEN 'J' THEN 'GENERACION DE ENERGÍA ELÉCTRICA' WHEN 'K' THEN 'COMERCIO'  " +
                                "WHEN 'L' THEN 'OTROS' WHEN 'N' THEN 'AMBIENTAL O PARA CONSERVACION ECOLÓGICA' WHEN 'O' THEN 'GENERACIÓN DE ENERGÍA ELÉCTRICA PARA SERVICIO PÚBLICO' " +
                                "WHEN 'P' THEN 'GENERACIÓN DE ENERGÍA ELÉCTRICA PARA SERVICIO PRIVADO' WHEN 'Q' THEN 'LAVADO Y ENTARQUINAMIENTO DE TERRENOS' " +
                                "WHEN 'R' THEN 'TURISMO, RECREACIÓN Y FINES TERAPEÚTICOS' " +
                                "ELSE 'NO DEFINIDO' END  DESCRIPCION_USO,   TB_AN_SUB.VOLUMEN_EXT_ANUAL1 " +
                                "from [dbo].[TBL_INFORMACION_GRAL_TITULO] TBT  " +
                                "inner join [dbo].[TB_INFORMACION_ANEXOS_SUBTERRANEO] TB_AN_SUB " +
                                "ON TBT.LLAVE_TITULO=TB_AN_SUB.LLAVE_TITULO " +
                                "UNION " +
                                "select  TBT.LLAVE_TITULO 'Determinante',TBT.NUMERO_TITULO , TBT.TITULAR ,  TB_AN_SUP.TIPO_APROVECH ,  " +
                                "TB_AN_SUP.NUMERO_ESTADO_HOMO, TB_AN_SUP.ESTADO_DESC,TB_AN_SUP.NUMERO_MUNICIPIO,TB_AN_SUP.MUNICIPIO,TB_AN_SUP.NUMERO_REG_HIDRO_HOMO,TB_AN_SUP.REGION_HIDROLOGICA , " +
                                "TB_AN_SUP.NUMERO_CUENCA_HOMO, TB_AN_SUP.CUENCA_HIDROLOGICA,  TB_AN_SUP.GRADOS_LATITUD,TB_AN_SUP.MINUTOS_LATITUD,TB_AN_SUP.SEGUNDOS_LATITUD, " +
                                "TB_AN_SUP.GRADOS_LONGITUD, TB_AN_SUP.MINUTOS_LONGITUD,TB_AN_SUP.SEGUNDOS_LONGITUD, TB_AN_SUP.USO_DESTINO_AGUA1  USO_AGUA,  " +
                                "CASE TB_AN_SUP.USO_DESTINO_AGUA1 WHEN  'A' THEN 'AGRICOLA'   WHEN 'B' THEN 'AGROINDUSTRIAL'    WHEN 'C' THEN 'DOMESTICO'  WHEN 'D' THEN 'ACUACULTURA'  WHEN 'E' THEN 'SERVICIOS' WHEN 'F' THEN 'INDUSTRIAL' WHEN 'G' THEN 'PECUARIO' " +
                                "WHEN 'H' THEN 'PÚBLICO URBANO' WHEN 'I' THEN 'DIFERENTES USOS' WHEN 'J' THEN 'GENERACION DE ENERGÍA ELÉCTRICA' WHEN 'K' THEN 'COMERCIO' WHEN 'L' THEN 'OTROS' " +
                                "WHEN 'N' THEN 'AMBIENTAL O PARA CONSERVACION ECOLÓGICA' WHEN 'O' THEN 'GENERACIÓN DE ENERGÍA ELÉCTRICA PARA SERVICIO PÚBLICO' WHEN 'P' THEN 'GENERACIÓN DE ENERGÍA ELÉCTRICA PARA SERVICIO PRIVADO' " +
                                "WHEN 'Q' THEN 'LAVADO Y ENTARQUINAMIENTO DE TERRENOS' WHEN 'R' THEN 'TURISMO, RECREACIÓN Y FINES TERAPEÚTICOS'  ELSE 'NO DEFINIDO' END  DESCRIPCION_USO, " +
                                "TB_AN_SUP.VOLUMEN_EXT_ANUAL1 " +
                                "from [dbo].[TBL_INFORMACION_GRAL_TITULO] TBT  " +
                                "inner join [dbo].[TB_INFORMACION_ANEXOS_SUPERFICIALES] TB_AN_SUP " +
                                "ON TBT.LLAVE_TITULO=TB_AN_SUP.LLAVE_TITULO ";

            try
            {
                DataTable dataTable = new DataTable();
                // Fill opens the connection itself when it is closed, so no explicit Open is
                // needed before it.
                SqlDataAdapter adapter = new SqlDataAdapter(consulta, cn);
                adapter.Fill(dataTable);
                foreach (DataRow row in dataTable.Rows)
                {
                    RepdaDORLEZO = new MJ_REPDA_DORLEZO();

                    // Each name passed here must match an output column name of the query;
                    // Determinante is the alias given to LLAVE_TITULO.
                    RepdaDORLEZO.Determinante = ValidaNullables.stringd(row, "Determinante");
                    RepdaDORLEZO.Titulo = ValidaNullables.stringd(row, "NUMERO_TITULO");
                    RepdaDORLEZO.Titular = ValidaNullables.stringd(row, "TITULAR");
                    RepdaDORLEZO.Tipoaprovechamiento = ValidaNullables.stringd(row, "TIPO_APROVECH");
                    RepdaDORLEZO.NoEstado = ValidaNullables.intd(row, "NUMERO_ESTADO_HOMO");
                    RepdaDORLEZO.Estado = ValidaNullables.stringd(row, "ESTADO_DESC");
                    RepdaDORLEZO.NoMunicipio = ValidaNullables.intd(row, "NUMERO_MUNICIPIO");
                    RepdaDORLEZO.Municipio = ValidaNullables.stringd(row, "MUNICIPIO");
                    RepdaDORLEZO.Descripcion_uso_destino = ValidaNullables.stringd(row, "DESCRIPCION_USO");
                    RepdaDORLEZO.Volumen_ext = ValidaNullables.decimalv(row, "VOLUMEN_EXT_ANUAL1");
                    ListaRepda.Add(RepdaDORLEZO);
                }
                // The list holds one entry per DataTable row, in the order the query returned
                // them.
                return ListaRepda;
            }
            catch
            {
                // Passes the exception to the caller unchanged, after the finally block has closed
                // the connection.
                throw;
            }
            finally
            {
                // Runs on both the return path and the rethrow path, so the connection is closed
                // either way.
                cn.Close();
            }
        }
    }
}
