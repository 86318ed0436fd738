/*
 * Reads rows of the VW_DATOSGENERALES_ACTIVOS view, and in three queries the
 * VW_DATOSGENERALES_ACTIVOSconPrestadora view, into MJV_VW_DATOSGENERALES_ACTIVOS objects, either
 * as lists filtered by one key or as a single record. Every public method follows the same path.
 * It gets its own connection from DataAccessManager and takes SQL text from a private builder
 * method at the end of the class or from an inline parameterized string. It then fills a DataTable
 * through SqlDataAdapter and copies values out with a ValidaNullables instance. The class keeps no
 * fields, so calls share no state and need no particular order. Errors are rethrown unchanged, and
 * the connection is closed in a finally block on every path.
 */
using System.Collections.Generic;
using MODELS.ModelosJ;
using DAO.DAOJ;
using System.Data;
using System.Data.SqlClient;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access class behind IDAOJV_VW_DATOSGENERALES_ACTIVOS. The methods differ in their
    /// filter and in which columns they map, so a model returned by one method may leave unset
    /// properties that another method fills.
    /// </summary>
    public class DAOJV_VW_DATOSGENERALES_ACTIVOS : IDAOJV_VW_DATOSGENERALES_ACTIVOS
    {

		/// <summary>
		/// Returns every view row whose IdTitulo is not null, using the query built by
		/// querySelectAllConIdTituloNoNulo. No matching rows gives an empty list, not null. Here
		/// the meter serial is read from the Medidor column, and Id_medidor and Fechainstalacion
		/// are left unset.
		/// </summary>
		public List<MJV_VW_DATOSGENERALES_ACTIVOS> lista()
		{

			// Each call creates its own manager and connection. The finally block below closes the
			// connection, so the caller never has to manage it.
			DataAccessManager DAM = new DataAccessManager();
			SqlConnection conexion = DAM.GetConnection1();
			List<MJV_VW_DATOSGENERALES_ACTIVOS> lista = new List<MJV_VW_DATOSGENERALES_ACTIVOS>();
			MJV_VW_DATOSGENERALES_ACTIVOS item;
			ValidaNullables vn = new ValidaNullables();
			string querySelect = this.querySelectAllConIdTituloNoNulo ();
			try
			{

				DataTable tablaResultado = new DataTable();
				SqlDataAdapter adaptador = new SqlDataAdapter(querySelect, conexion);

				// Fill runs the query and loads every matching row into the table at once.
				// SqlDataAdapter opens the connection itself if it is still closed.
				adaptador.Fill(tablaResultado);
				// Each DataRow is copied into a model object, so the returned list holds plain
				// values that do not depend on the connection or the table.
				foreach (DataRow registro in tablaResultado.Rows)
				{
					// A fresh model is made for each row. Reusing one instance would make every
					// list entry the same object, holding the last row's values.
					item = new MJV_VW_DATOSGENERALES_ACTIVOS();
			item.Idum=vn.intd(registro,"Idum");
			item.Id_logs=vn.intd(registro,"Id_Logs");
			item.Fi_mum=vn.datetimed(registro,"Fi_Mum");
			item.Ff_mum=vn.datetimev(registro,"Ff_Mum");
			// This method reads the serial from the Medidor column. listaPorIdPrestadora, both
			// obtenerPor methods, both listaPorIdUM overloads and listaPorConcesionario read
			// Serie_Medidor instead and also fill Id_medidor.
			item.Serie_medidor=vn.stringd(registro,"Medidor");
			item.Idaprovechamiento=vn.intd(registro,"Idaprovechamiento");
			item.Id_aprovechamiento=vn.stringd(registro,"Id_Aprovechamiento");
			item.Lat=vn.floatv(registro,"Lat");
			// The view's column named Long feeds the Lon property.
			item.Lon=vn.floatv(registro,"Long");
			item.Idedo=vn.intv(registro,"Idedo");
			item.Clv_edo=vn.stringd(registro,"Clv_Edo");
			item.Estado=vn.stringd(registro,"Estado");
			item.Idmpio=vn.intv(registro,"Idmpio");
			item.Clv_mpio=vn.stringd(registro,"Clv_Mpio");
			item.Nombre_mun=vn.stringd(registro,"Nombre_Mun");
			item.Idoc=vn.intv(registro,"Idoc");
			item.Clv_oc=vn.stringd(registro,"Clv_Oc");
			item.Nom_oc=vn.stringd(registro,"Nom_Oc");
			item.Id_oc=vn.intd(registro,"Id_Oc");
			item.Idacuifero=vn.intv(registro,"Idacuifero");
			item.Clv_acui=vn.stringd(registro,"Clv_Acui");
			item.Nom_acui=vn.stringd(registro,"Nom_Acui");
			item.Iddl=vn.intv(registro,"Iddl");
			item.Idanexo=vn.intv(registro,"Idanexo");
			item.Det_anexo=vn.stringd(registro,"Det_Anexo");
			item.Usuario=vn.stringd(registro,"Usuario");
			item.Volumen_extraccion=vn.floatv(registro,"Volumen_Extraccion");
			item.Idtitulo=vn.intv(registro,"Idtitulo");
			item.Titulo=vn.stringd(registro,"Titulo");
			item.Titular=vn.stringd(registro,"Titular");
			item.Volumen_titulo=vn.floatv(registro,"Volumen_Titulo");
			item.Nombre=vn.stringd(registro,"Nombre");
			item.Diametro=vn.stringd(registro,"Diametro");
			item.IdTipoUso=vn.intd(registro,"IdTipoUso");
			// The view column Uso feeds DescripcionUso.
			item.DescripcionUso=vn.stringd(registro,"Uso");
					lista.Add(item);
				}

				// The list may be empty when no row has a non-null IdTitulo.
				return lista;
			}
			catch
			{
				// Rethrows with the original stack trace. The try exists so that the finally block
				// can close the connection.
				throw;
			}
			finally
			{
				// Runs on both the return path and the exception path. The list being returned is
				// unaffected, because it holds copies rather than live rows.
				conexion.Close();
			}

		}

		/// <summary>
		/// Uses the same column mapping as lista, but limited to one ID_Oc and to rows with a
		/// non-null IdTitulo. listaPorIdOc differs only in the case of one letter and has no
		/// IdTitulo condition.
		/// </summary>
		public List<MJV_VW_DATOSGENERALES_ACTIVOS> listaporIdOc(int IdOC)
		{

			DataAccessManager DAM = new DataAccessManager();
			SqlConnection conexion = DAM.GetConnection1();
			List<MJV_VW_DATOSGENERALES_ACTIVOS> lista = new List<MJV_VW_DATOSGENERALES_ACTIVOS>();
			MJV_VW_DATOSGENERALES_ACTIVOS item;
			ValidaNullables vn = new ValidaNullables();
			// The extra condition is appended as raw text. The result is valid SQL only while
			// querySelectAllPorID_OC ends its output with a WHERE condition and nothing after it.
			// For example, for IdOC 5 the text becomes the builder's query for ID_Oc 5 followed by
			// "and IdTitulo is not null".
			string querySelect = this.querySelectAllPorID_OC(IdOC) + " and IdTitulo is not null";
			try
			{

				DataTable tablaResultado = new DataTable();
				SqlDataAdapter adaptador = new SqlDataAdapter(querySelect, conexion);

				// An IdOC with no rows, or with only null-IdTitulo rows, yields an empty list.
				adaptador.Fill(tablaResultado);
				foreach (DataRow registro in tablaResultado.Rows)
				{
					item = new MJV_VW_DATOSGENERALES_ACTIVOS();
					item.Idum=vn.intd(registro,"Idum");
					item.Id_logs=vn.intd(registro,"Id_Logs");
					item.Fi_mum=vn.datetimed(registro,"Fi_Mum");
					item.Ff_mum=vn.datetimev(registro,"Ff_Mum");
					item.Serie_medidor=vn.stringd(registro,"Medidor");
					item.Idaprovechamiento=vn.intd(registro,"Idaprovechamiento");
					item.Id_aprovechamiento=vn.stringd(registro,"Id_Aprovechamiento");
					item.Lat=vn.floatv(registro,"Lat");
					item.Lon=vn.floatv(registro,"Long");
					item.Idedo=vn.intv(registro,"Idedo");
					item.Clv_edo=vn.stringd(registro,"Clv_Edo");
					item.Estado=vn.stringd(registro,"Estado");
					item.Idmpio=vn.intv(registro,"Idmpio");
					item.Clv_mpio=vn.stringd(registro,"Clv_Mpio");
					item.Nombre_mun=vn.stringd(registro,"Nombre_Mun");
					item.Idoc=vn.intv(registro,"Idoc");
					item.Clv_oc=vn.stringd(registro,"Clv_Oc");
					item.Nom_oc=vn.stringd(registro,"Nom_Oc");
					item.Id_oc=vn.intd(registro,"Id_Oc");
					item.Idacuifero=vn.intv(registro,"Idacuifero");
					item.Clv_acui=vn.stringd(registro,"Clv_Acui");
					item.Nom_acui=vn.stringd(registro,"Nom_Acui");
					item.Iddl=vn.intv(registro,"Iddl");
					item.Idanexo=vn.intv(registro,"Idanexo");
					item.Det_anexo=vn.stringd(registro,"Det_Anexo");
					item.Usuario=vn.stringd(registro,"Usuario");
					item.Volumen_extraccion=vn.floatv(registro,"Volumen_Extraccion");
					item.Idtitulo=vn.intv(registro,"Idtitulo");
					item.Titulo=vn.stringd(registro,"Titulo");
					item.Titular=vn.stringd(registro,"Titular");
					item.Volumen_titulo=vn.floatv(registro,"Volumen_Titulo");
					item.Nombre=vn.stringd(registro,"Nombre");
					item.Diametro=vn.stringd(registro,"Diametro");
					item.IdTipoUso=vn.intd(registro,"IdTipoUso");
					item.DescripcionUso=vn.stringd(registro,"Uso");
					lista.Add(item);
				}

				return lista;
			}
			catch
			{
				// The exception propagates after the finally block has closed the connection.
				throw;
			}
			finally
			{
				conexion.Close();
			}

		}

/// <summary>
/// Returns the distinct OC ids linked to one prestadora, read from the conPrestadora view. Each
/// model carries only Idoc. Every other property stays as a newly constructed
/// MJV_VW_DATOSGENERALES_ACTIVOS leaves it, because the query selects no other column.
/// </summary>
public List<MJV_VW_DATOSGENERALES_ACTIVOS> listaOCsPorIdPrestadora(int idPrestadora)
{

DataAccessManager DAM = new DataAccessManager();
SqlConnection conexion = DAM.GetConnection1();
List<MJV_VW_DATOSGENERALES_ACTIVOS> lista = new List<MJV_VW_DATOSGENERALES_ACTIVOS>();
MJV_VW_DATOSGENERALES_ACTIVOS item;
ValidaNullables vn = new ValidaNullables();
// DISTINCT collapses repeats. For example, ten view rows with idoc 3 produce a single list entry.
string querySelect = "Select distinct idoc From [dbo].[VW_DATOSGENERALES_ACTIVOSconPrestadora] where IdPrestadora = @IdPrestadora";
try
{

DataTable tablaResultado = new DataTable();
SqlDataAdapter adaptador = new SqlDataAdapter(querySelect, conexion);
// The id is bound as a SQL parameter, not written into the text. AddWithValue infers the parameter
// type from the int argument.
adaptador.SelectCommand.Parameters.AddWithValue("@IdPrestadora", idPrestadora);

// A prestadora with no rows gives an empty list.
adaptador.Fill(tablaResultado);
foreach (DataRow registro in tablaResultado.Rows)
{
item = new MJV_VW_DATOSGENERALES_ACTIVOS();
	item.Idoc=vn.intv(registro,"Idoc");
lista.Add(item);
}

                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                // The connection is closed whether Fill succeeded or threw.
                conexion.Close();
            }

        }

        /// <summary>
        /// Returns full records filtered on IdPrestadora in VW_DATOSGENERALES_ACTIVOS, using the
        /// query built by querySelectAllPorIdPrestadora. Unlike lista, it reads Id_Medidor and
        /// Serie_Medidor. It does not read Fechainstalacion.
        /// </summary>
        public List<MJV_VW_DATOSGENERALES_ACTIVOS> listaPorIdPrestadora(int idPrestadora)
        {

            DataAccessManager DAM = new DataAccessManager();
            SqlConnection conexion = DAM.GetConnection1();
            List<MJV_VW_DATOSGENERALES_ACTIVOS> lista = new List<MJV_VW_DATOSGENERALES_ACTIVOS>();
            MJV_VW_DATOSGENERALES_ACTIVOS item;
            ValidaNullables vn = new ValidaNullables();
            // No parameter is added to this command, so the text returned by
            // CreaQuerySelectAllWhere must carry the filter value itself.
            string querySelect = querySelectAllPorIdPrestadora(idPrestadora);
            try
            {

                DataTable tablaResultado = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(querySelect, conexion);

                adaptador.Fill(tablaResultado);
                foreach (DataRow registro in tablaResultado.Rows)
                {
                    item = new MJV_VW_DATOSGENERALES_ACTIVOS();
                    item.Idum = vn.intd(registro, "Idum");
                    item.Id_logs = vn.intd(registro, "Id_Logs");
                    item.Fi_mum = vn.datetimed(registro, "Fi_Mum");
                    item.Ff_mum = vn.datetimev(registro, "Ff_Mum");
                    // The meter id and the serial come from Id_Medidor and Serie_Medidor here.
                    item.Id_medidor = vn.intd(registro, "Id_Medidor");
                    item.Serie_medidor = vn.stringd(registro, "Serie_Medidor");
                    item.Idaprovechamiento = vn.intd(registro, "Idaprovechamiento");
                    item.Id_aprovechamiento = vn.stringd(registro, "Id_Aprovechamiento");
                    item.Lat = vn.floatv(registro, "Lat");
                    item.Lon = vn.floatv(registro, "Long");
                    item.Idedo = vn.intv(registro, "Idedo");
                    item.Clv_edo = vn.stringd(registro, "Clv_Edo");
                    item.Estado = vn.stringd(registro, "Estado");
                    item.Idmpio = vn.intv(registro, "Idmpio");
                    item.Clv_mpio = vn.stringd(registro, "Clv_Mpio");
                    item.Nombre_mun = vn.stringd(registro, "Nombre_Mun");
                    item.Idoc = vn.intv(registro, "Idoc");
                    item.Clv_oc = vn.stringd(registro, "Clv_Oc");
                    item.Nom_oc = vn.stringd(registro, "Nom_Oc");
                    item.Id_oc = vn.intd(registro, "Id_Oc");
                    item.Idacuifero = vn.intv(registro, "Idacuifero");
                    item.Clv_acui = vn.stringd(registro, "Clv_Acui");
                    item.Nom_acui = vn.stringd(registro, "Nom_Acui");
                    item.Iddl = vn.intv(registro, "Iddl");
                    item.Idanexo = vn.intv(registro, "Idanexo");
                    item.Det_anexo = vn.stringd(registro, "Det_Anexo");
                    item.Usuario = vn.stringd(registro, "Usuario");
                    item.Volumen_extraccion = vn.floatv(registro, "Volumen_Extraccion");
                    item.Idtitulo = vn.intv(registro, "Idtitulo");
                    item.Titulo = vn.stringd(registro, "Titulo");
                    item.Titular = vn.stringd(registro, "Titular");
                    item.Volumen_titulo = vn.floatv(registro, "Volumen_Titulo");
                    item.Nombre = vn.stringd(registro, "Nombre");
                    item.Diametro = vn.stringd(registro, "Diametro");
                    item.IdTipoUso = vn.intd(registro, "IdTipoUso");
                    item.DescripcionUso = vn.stringd(registro, "Uso");
                    lista.Add(item);
                }

                // Empty when no row matches the prestadora.
                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }

        }

/* -------------------------------------------- INICIA METODOS ----------------------------------*/
		public MJV_VW_DATOSGENERALES_ACTIVOS obtenerPorIdUM(int IdUM)
		{

			// Returns the single record for an IdUM. It returns null when the query yields zero
			// rows or more than one, so callers must check for null. For example, two rows sharing
			// IdUM 7 give null, not the first of them.
			DataAccessManager DAM = new DataAccessManager();
			SqlConnection conexion = DAM.GetConnection1();
			DataTable tablaResultado = new DataTable();
			// CreaQueryObtenerPor writes the key into the SQL text. No command parameter is bound.
			string querySelect = this.queryObtenerPorIdUM(IdUM);
			// The model is created up front but filled only on the one-row branch.
			MJV_VW_DATOSGENERALES_ACTIVOS item = new MJV_VW_DATOSGENERALES_ACTIVOS();
			ValidaNullables vn = new ValidaNullables();
			try
			{

				SqlDataAdapter adaptador = new SqlDataAdapter(querySelect, conexion);
				adaptador.Fill(tablaResultado);

				// The row count selects one of the three outcomes below.
				int Count = tablaResultado.Rows.Count;

				// Exactly one row, so it is copied into item.
				if (tablaResultado != null && Count==1)
				{
					DataRow registro = tablaResultado.Rows[0];

					item.Idum=vn.intd(registro,"Idum");
					item.Id_logs=vn.intd(registro,"Id_Logs");
					item.Fi_mum=vn.datetimed(registro,"Fi_Mum");
					item.Ff_mum=vn.datetimev(registro,"Ff_Mum");
					item.Id_medidor=vn.intd(registro,"Id_Medidor");
					item.Serie_medidor=vn.stringd(registro,"Serie_Medidor");
					item.Idaprovechamiento=vn.intd(registro,"Idaprovechamiento");
					item.Id_aprovechamiento=vn.stringd(registro,"Id_Aprovechamiento");
					item.Lat=vn.floatv(registro,"Lat");
					item.Lon=vn.floatv(registro,"Long");
					item.Idedo=vn.intv(registro,"Idedo");
					item.Clv_edo=vn.stringd(registro,"Clv_Edo");
					item.Estado=vn.stringd(registro,"Estado");
					item.Idmpio=vn.intv(registro,"Idmpio");
					item.Clv_mpio=vn.stringd(registro,"Clv_Mpio");
					item.Nombre_mun=vn.stringd(registro,"Nombre_Mun");
					item.Idoc=vn.intv(registro,"Idoc");
					item.Clv_oc=vn.stringd(registro,"Clv_Oc");
					item.Nom_oc=vn.stringd(registro,"Nom_Oc");
					item.Id_oc=vn.intd(registro,"Id_Oc");
					item.Idacuifero=vn.intv(registro,"Idacuifero");
					item.Clv_acui=vn.stringd(registro,"Clv_Acui");
					item.Nom_acui=vn.stringd(registro,"Nom_Acui");
					item.Iddl=vn.intv(registro,"Iddl");
					item.Idanexo=vn.intv(registro,"Idanexo");
					item.Det_anexo=vn.stringd(registro,"Det_Anexo");
					item.Usuario=vn.stringd(registro,"Usuario");
					item.Volumen_extraccion=vn.floatv(registro,"Volumen_Extraccion");
					item.Idtitulo=vn.intv(registro,"Idtitulo");
					item.Titulo=vn.stringd(registro,"Titulo");
					item.Titular=vn.stringd(registro,"Titular");
					item.Volumen_titulo=vn.floatv(registro,"Volumen_Titulo");
					item.Nombre=vn.stringd(registro,"Nombre");
					item.Diametro=vn.stringd(registro,"Diametro");
					item.IdTipoUso=vn.intd(registro,"IdTipoUso");
					item.DescripcionUso=vn.stringd(registro,"Uso");
				}
				else if(Count>1)
				{
					// Several matches are treated like no match: the method returns null rather
					// than an arbitrary row.
					return null;
				}
				else if(Count<1)
				{
					// No match also returns null.
					return null;
				}

				// Reached only after the one-row branch, because the other two branches have
				// already returned.
				return item;
			}
			catch
			{
				throw;
			}
			finally
			{
				// Closes the connection on the null, record and exception paths alike.
				conexion.Close();
			}
		}

		/// <summary>
		/// Applies the same single-record rule as obtenerPorIdUM, keyed on Id_Medidor: one row
		/// gives a filled model, and zero or several rows give null.
		/// </summary>
		public MJV_VW_DATOSGENERALES_ACTIVOS obtenerPorIdMedidor(int IdMedidor)
		{

			DataAccessManager DAM = new DataAccessManager();
			SqlConnection conexion = DAM.GetConnection1();
			DataTable tablaResultado = new DataTable();
			// The query comes from CreaQueryObtenerPor, with column Id_Medidor on
			// VW_DATOSGENERALES_ACTIVOS.
			string querySelect = this.queryObtenerPorIdMedidor(IdMedidor);
			MJV_VW_DATOSGENERALES_ACTIVOS item = new MJV_VW_DATOSGENERALES_ACTIVOS();
			ValidaNullables vn = new ValidaNullables();
			try
			{

				SqlDataAdapter adaptador = new SqlDataAdapter(querySelect, conexion);
				adaptador.Fill(tablaResultado);

				int Count = tablaResultado.Rows.Count;

				if (tablaResultado != null && Count==1)
				{
					DataRow registro = tablaResultado.Rows[0];

					item.Idum=vn.intd(registro,"Idum");
					item.Id_logs=vn.intd(registro,"Id_Logs");
					item.Fi_mum=vn.datetimed(registro,"Fi_Mum");
					item.Ff_mum=vn.datetimev(registro,"Ff_Mum");
					item.Id_medidor=vn.intd(registro,"Id_Medidor");
					item.Serie_medidor=vn.stringd(registro,"Serie_Medidor");
					item.Idaprovechamiento=vn.intd(registro,"Idaprovechamiento");
					item.Id_aprovechamiento=vn.stringd(registro,"Id_Aprovechamiento");
					item.Lat=vn.floatv(registro,"Lat");
					item.Lon=vn.floatv(registro,"Long");
					item.Idedo=vn.intv(registro,"Idedo");
					item.Clv_edo=vn.stringd(registro,"Clv_Edo");
					item.Estado=vn.stringd(registro,"Estado");
					item.Idmpio=vn.intv(registro,"Idmpio");
					item.Clv_mpio=vn.stringd(registro,"Clv_Mpio");
					item.Nombre_mun=vn.stringd(registro,"Nombre_Mun");
					item.Idoc=vn.intv(registro,"Idoc");
					item.Clv_oc=vn.stringd(registro,"Clv_Oc");
					item.Nom_oc=vn.stringd(registro,"Nom_Oc");
					item.Id_oc=vn.intd(registro,"Id_Oc");
					item.Idacuifero=vn.intv(registro,"Idacuifero");
					item.Clv_acui=vn.stringd(registro,"Clv_Acui");
					item.Nom_acui=vn.stringd(registro,"Nom_Acui");
					item.Iddl=vn.intv(registro,"Iddl");
					item.Idanexo=vn.intv(registro,"Idanexo");
					item.Det_anexo=vn.stringd(registro,"Det_Anexo");
					item.Usuario=vn.stringd(registro,"Usuario");
					item.Volumen_extraccion=vn.floatv(registro,"Volumen_Extraccion");
					item.Idtitulo=vn.intv(registro,"Idtitulo");
					item.Titulo=vn.stringd(registro,"Titulo");
					item.Titular=vn.stringd(registro,"Titular");
					item.Volumen_titulo=vn.floatv(registro,"Volumen_Titulo");
					item.Nombre=vn.stringd(registro,"Nombre");
					item.Diametro=vn.stringd(registro,"Diametro");
					// Fechainstalacion is read only here, in both listaPorIdUM overloads and in
					// listaPorConcesionario.
					item.Fechainstalacion=vn.datetimev(registro,"Fechainstalacion");
					item.IdTipoUso=vn.intd(registro,"IdTipoUso");
					item.DescripcionUso=vn.stringd(registro,"Uso");
				}
				else if(Count>1)
				{
					// More than one row for the same Id_Medidor gives null.
					return null;
				}
				else if(Count<1)
				{
					// No row for the Id_Medidor gives null.
					return null;
				}

				return item;
			}
			catch
			{
				throw;
			}
			finally
			{
				conexion.Close();
			}
		}

		/// <summary>
		/// List counterpart of obtenerPorIdUM. Every row with the given IdUM is returned, so
		/// several matches give several entries instead of null, and no match gives an empty list.
		/// It also maps Fechainstalacion, which obtenerPorIdUM does not.
		/// </summary>
		public List<MJV_VW_DATOSGENERALES_ACTIVOS> listaPorIdUM(int IdUM)
		{

			DataAccessManager DAM = new DataAccessManager();
			SqlConnection conexion = DAM.GetConnection1();
			List<MJV_VW_DATOSGENERALES_ACTIVOS> lista = new List<MJV_VW_DATOSGENERALES_ACTIVOS>();
			MJV_VW_DATOSGENERALES_ACTIVOS item;
			ValidaNullables vn = new ValidaNullables();
			// Builds the filter with CreaQuerySelectAllWhere on column IdUM, whereas
			// obtenerPorIdUM uses CreaQueryObtenerPor for the same column.
			string querySelect = this.querySelectAllPorIdUM(IdUM);
			try
			{

				DataTable tablaResultado = new DataTable();
				SqlDataAdapter adaptador = new SqlDataAdapter(querySelect, conexion);

				adaptador.Fill(tablaResultado);
				foreach (DataRow registro in tablaResultado.Rows)
				{
					item = new MJV_VW_DATOSGENERALES_ACTIVOS();
					item.Idum=vn.intd(registro,"Idum");
					item.Id_logs=vn.intd(registro,"Id_Logs");
					item.Fi_mum=vn.datetimed(registro,"Fi_Mum");
					item.Ff_mum=vn.datetimev(registro,"Ff_Mum");
					item.Id_medidor=vn.intd(registro,"Id_Medidor");
					item.Serie_medidor=vn.stringd(registro,"Serie_Medidor");
					item.Idaprovechamiento=vn.intd(registro,"Idaprovechamiento");
					item.Id_aprovechamiento=vn.stringd(registro,"Id_Aprovechamiento");
					item.Lat=vn.floatv(registro,"Lat");
					item.Lon=vn.floatv(registro,"Long");
					item.Idedo=vn.intv(registro,"Idedo");
					item.Clv_edo=vn.stringd(registro,"Clv_Edo");
					item.Estado=vn.stringd(registro,"Estado");
					item.Idmpio=vn.intv(registro,"Idmpio");
					item.Clv_mpio=vn.stringd(registro,"Clv_Mpio");
					item.Nombre_mun=vn.stringd(registro,"Nombre_Mun");
					item.Idoc=vn.intv(registro,"Idoc");
					item.Clv_oc=vn.stringd(registro,"Clv_Oc");
					item.Nom_oc=vn.stringd(registro,"Nom_Oc");
					item.Id_oc=vn.intd(registro,"Id_Oc");
					item.Idacuifero=vn.intv(registro,"Idacuifero");
					item.Clv_acui=vn.stringd(registro,"Clv_Acui");
					item.Nom_acui=vn.stringd(registro,"Nom_Acui");
					item.Iddl=vn.intv(registro,"Iddl");
					item.Idanexo=vn.intv(registro,"Idanexo");
					item.Det_anexo=vn.stringd(registro,"Det_Anexo");
					item.Usuario=vn.stringd(registro,"Usuario");
					item.Volumen_extraccion=vn.floatv(registro,"Volumen_Extraccion");
					item.Idtitulo=vn.intv(registro,"Idtitulo");
					item.Titulo=vn.stringd(registro,"Titulo");
					item.Titular=vn.stringd(registro,"Titular");
					item.Volumen_titulo=vn.floatv(registro,"Volumen_Titulo");
					item.Nombre=vn.stringd(registro,"Nombre");
					item.Diametro=vn.stringd(registro,"Diametro");
					item.Fechainstalacion=vn.datetimev(registro,"Fechainstalacion");
					item.IdTipoUso=vn.intd(registro,"IdTipoUso");
					item.DescripcionUso=vn.stringd(registro,"Uso");
					lista.Add(item);
				}

				// Entries appear in the order the query returns them; nothing here sorts them.
				return lista;
			}
			catch
			{
				throw;
			}
			finally
			{
				conexion.Close();
			}

		}

		/// <summary>
		/// This overload takes two row bounds, not an IdUM. It returns a window of the whole view
		/// rather than the rows of one unit, with the same mapping as the one-argument overload.
		/// </summary>
		public List<MJV_VW_DATOSGENERALES_ACTIVOS> listaPorIdUM(int filaInicio, int filaFin)
		{

			DataAccessManager DAM = new DataAccessManager();
			SqlConnection conexion = DAM.GetConnection1();
			List<MJV_VW_DATOSGENERALES_ACTIVOS> lista = new List<MJV_VW_DATOSGENERALES_ACTIVOS>();
			MJV_VW_DATOSGENERALES_ACTIVOS item;
			ValidaNullables vn = new ValidaNullables();
			// IdUM is passed to CreaQuerySelectPaginado as a column name together with filaInicio
			// and filaFin. That builder decides how the bounds are counted, whether inclusive or
			// not and from which starting number.
			string querySelect = this.querySelectAllPaginadoPorIdUM(filaInicio,filaFin);
			try
			{

				DataTable tablaResultado = new DataTable();
				SqlDataAdapter adaptador = new SqlDataAdapter(querySelect, conexion);

				adaptador.Fill(tablaResultado);
				foreach (DataRow registro in tablaResultado.Rows)
				{
					item = new MJV_VW_DATOSGENERALES_ACTIVOS();
					item.Idum=vn.intd(registro,"Idum");
					item.Id_logs=vn.intd(registro,"Id_Logs");
					item.Fi_mum=vn.datetimed(registro,"Fi_Mum");
					item.Ff_mum=vn.datetimev(registro,"Ff_Mum");
					item.Id_medidor=vn.intd(registro,"Id_Medidor");
					item.Serie_medidor=vn.stringd(registro,"Serie_Medidor");
					item.Idaprovechamiento=vn.intd(registro,"Idaprovechamiento");
					item.Id_aprovechamiento=vn.stringd(registro,"Id_Aprovechamiento");
					item.Lat=vn.floatv(registro,"Lat");
					item.Lon=vn.floatv(registro,"Long");
					item.Idedo=vn.intv(registro,"Idedo");
					item.Clv_edo=vn.stringd(registro,"Clv_Edo");
					item.Estado=vn.stringd(registro,"Estado");
					item.Idmpio=vn.intv(registro,"Idmpio");
					item.Clv_mpio=vn.stringd(registro,"Clv_Mpio");
					item.Nombre_mun=vn.stringd(registro,"Nombre_Mun");
					item.Idoc=vn.intv(registro,"Idoc");
					item.Clv_oc=vn.stringd(registro,"Clv_Oc");
					item.Nom_oc=vn.stringd(registro,"Nom_Oc");
					item.Id_oc=vn.intd(registro,"Id_Oc");
					item.Idacuifero=vn.intv(registro,"Idacuifero");
					item.Clv_acui=vn.stringd(registro,"Clv_Acui");
					item.Nom_acui=vn.stringd(registro,"Nom_Acui");
					item.Iddl=vn.intv(registro,"Iddl");
					item.Idanexo=vn.intv(registro,"Idanexo");
					item.Det_anexo=vn.stringd(registro,"Det_Anexo");
					item.Usuario=vn.stringd(registro,"Usuario");
					item.Volumen_extraccion=vn.floatv(registro,"Volumen_Extraccion");
					item.Idtitulo=vn.intv(registro,"Idtitulo");
					item.Titulo=vn.stringd(registro,"Titulo");
					item.Titular=vn.stringd(registro,"Titular");
					item.Volumen_titulo=vn.floatv(registro,"Volumen_Titulo");
					item.Nombre=vn.stringd(registro,"Nombre");
					item.Diametro=vn.stringd(registro,"Diametro");
					item.Fechainstalacion=vn.datetimev(registro,"Fechainstalacion");
					item.IdTipoUso=vn.intd(registro,"IdTipoUso");
					item.DescripcionUso=vn.stringd(registro,"Uso");
					lista.Add(item);
				}

				// A window that lies past the last row gives an empty list.
				return lista;
			}
			catch
			{
				throw;
			}
			finally
			{
				conexion.Close();
			}

		}

		/* ---------------------------------------- INICIA PARA ESTADO ------------------------------*/
		public List<MJV_VW_DATOSGENERALES_ACTIVOS> listaPorIdOcparaEstado(int idOc)
		{

			// Returns the distinct idEdo and Estado pairs present for one ID_Oc in the
			// conPrestadora view. Only Idedo and Estado are set on each model.
			DataAccessManager DAM = new DataAccessManager();
			SqlConnection conexion = DAM.GetConnection1();
			List<MJV_VW_DATOSGENERALES_ACTIVOS> lista = new List<MJV_VW_DATOSGENERALES_ACTIVOS>();
			MJV_VW_DATOSGENERALES_ACTIVOS item;
			ValidaNullables vn = new ValidaNullables();
			// DISTINCT applies to the pair, so the same idEdo listed under two different Estado
			// texts would come back twice.
			string querySelect = "Select distinct idEdo,EStado From [dbo].[VW_DATOSGENERALES_ACTIVOSconPrestadora] where ID_Oc = @idOc";
			try
			{

				DataTable tablaResultado = new DataTable();
				SqlDataAdapter adaptador = new SqlDataAdapter(querySelect, conexion);
				// idOc is bound as a parameter rather than concatenated into the text.
				adaptador.SelectCommand.Parameters.AddWithValue("@idOc", idOc);

				adaptador.Fill(tablaResultado);
				foreach (DataRow registro in tablaResultado.Rows)
				{
					item = new MJV_VW_DATOSGENERALES_ACTIVOS();
					item.Idedo=vn.intv(registro,"Idedo");
					item.Estado=vn.stringd(registro,"Estado");
					
					lista.Add(item);
				}

				// An idOc with no rows in the view gives an empty list.
				return lista;
			}
			catch
			{
				throw;
			}
			finally
			{
				conexion.Close();
			}

		}
		/* ---------------------------------------- TERMINA PARA ESTADO ------------------------------*/


		/* ---------------------------------------- INICIA PARA ACUIFERO ------------------------------*/
		public List<MJV_VW_DATOSGENERALES_ACTIVOS> listaPorIdOcparaAcuifero(int idOc)
		{

			// Follows the same pattern as listaPorIdOcparaEstado, but for aquifers: it returns the
			// distinct idAcuifero and Nom_acui pairs for one ID_Oc and fills only Idacuifero and
			// Nom_acui.
			DataAccessManager DAM = new DataAccessManager();
			SqlConnection conexion = DAM.GetConnection1();
			List<MJV_VW_DATOSGENERALES_ACTIVOS> lista = new List<MJV_VW_DATOSGENERALES_ACTIVOS>();
			MJV_VW_DATOSGENERALES_ACTIVOS item;
			ValidaNullables vn = new ValidaNullables();
			// Reads from the conPrestadora view, as the state query does, and not from
			// VW_DATOSGENERALES_ACTIVOS.
			string querySelect = "Select distinct idAcuifero, Nom_acui From [dbo].[VW_DATOSGENERALES_ACTIVOSconPrestadora] where ID_Oc = @idOc";
			try
			{

				DataTable tablaResultado = new DataTable();
				SqlDataAdapter adaptador = new SqlDataAdapter(querySelect, conexion);
				// The value is bound as @idOc, so only rows whose ID_Oc equals it are returned.
				adaptador.SelectCommand.Parameters.AddWithValue("@idOc", idOc);

				adaptador.Fill(tablaResultado);
				foreach (DataRow registro in tablaResultado.Rows)
				{
					item = new MJV_VW_DATOSGENERALES_ACTIVOS();
					item.Idacuifero=vn.intv(registro,"idAcuifero");
					item.Nom_acui=vn.stringd(registro,"Nom_acui");
					lista.Add(item);
				}

				return lista;
			}
			catch
			{
				throw;
			}
			finally
			{
				conexion.Close();
			}

		}
		/* ---------------------------------------- TERMINA PARA ACUIFERO ------------------------------*/

		public List<MJV_VW_DATOSGENERALES_ACTIVOS> listaPorIdOc(int idOc)
		{

			// Returns all rows for one ID_Oc, without the IdTitulo condition that listaporIdOc
			// appends, so rows with a null IdTitulo are included. Its mapping matches lista, with
			// the serial read from Medidor.
			DataAccessManager DAM = new DataAccessManager();
			SqlConnection conexion = DAM.GetConnection1();
			List<MJV_VW_DATOSGENERALES_ACTIVOS> lista = new List<MJV_VW_DATOSGENERALES_ACTIVOS>();
			MJV_VW_DATOSGENERALES_ACTIVOS item;
			ValidaNullables vn = new ValidaNullables();
			// This is the same builder output that listaporIdOc extends with its extra condition.
			string querySelect = this.querySelectAllPorID_OC(idOc);
			try
			{

				DataTable tablaResultado = new DataTable();
				SqlDataAdapter adaptador = new SqlDataAdapter(querySelect, conexion);

				adaptador.Fill(tablaResultado);
				foreach (DataRow registro in tablaResultado.Rows)
				{
					item = new MJV_VW_DATOSGENERALES_ACTIVOS();
					item.Idum=vn.intd(registro,"Idum");
					item.Id_logs=vn.intd(registro,"Id_Logs");
					item.Fi_mum=vn.datetimed(registro,"Fi_Mum");
					item.Ff_mum=vn.datetimev(registro,"Ff_Mum");
					item.Serie_medidor=vn.stringd(registro,"Medidor");
					item.Idaprovechamiento=vn.intd(registro,"Idaprovechamiento");
					item.Id_aprovechamiento=vn.stringd(registro,"Id_Aprovechamiento");
					item.Lat=vn.floatv(registro,"Lat");
					item.Lon=vn.floatv(registro,"Long");
					item.Idedo=vn.intv(registro,"Idedo");
					item.Clv_edo=vn.stringd(registro,"Clv_Edo");
					item.Estado=vn.stringd(registro,"Estado");
					item.Idmpio=vn.intv(registro,"Idmpio");
					item.Clv_mpio=vn.stringd(registro,"Clv_Mpio");
					item.Nombre_mun=vn.stringd(registro,"Nombre_Mun");
					item.Idoc=vn.intv(registro,"Idoc");
					item.Clv_oc=vn.stringd(registro,"Clv_Oc");
					item.Nom_oc=vn.stringd(registro,"Nom_Oc");
					item.Id_oc=vn.intd(registro,"Id_Oc");
					item.Idacuifero=vn.intv(registro,"Idacuifero");
					item.Clv_acui=vn.stringd(registro,"Clv_Acui");
					item.Nom_acui=vn.stringd(registro,"Nom_Acui");
					item.Iddl=vn.intv(registro,"Iddl");
					item.Idanexo=vn.intv(registro,"Idanexo");
					item.Det_anexo=vn.stringd(registro,"Det_Anexo");
					item.Usuario=vn.stringd(registro,"Usuario");
					item.Volumen_extraccion=vn.floatv(registro,"Volumen_Extraccion");
					item.Idtitulo=vn.intv(registro,"Idtitulo");
					item.Titulo=vn.stringd(registro,"Titulo");
					item.Titular=vn.stringd(registro,"Titular");
					item.Volumen_titulo=vn.floatv(registro,"Volumen_Titulo");
					item.Nombre=vn.stringd(registro,"Nombre");
					item.Diametro=vn.stringd(registro,"Diametro");
					item.IdTipoUso=vn.intd(registro,"IdTipoUso");
					item.DescripcionUso=vn.stringd(registro,"Uso");
					lista.Add(item);
				}

				return lista;
			}
			catch
			{
				throw;
			}
			finally
			{
				conexion.Close();
			}

		}

/// <summary>
/// Returns the rows for one IdDl, using the query built by CreaQuerySelectAllWhere on column IdDl.
/// The mapping matches lista: the serial is read from Medidor, and Id_medidor and Fechainstalacion
/// are not set.
/// </summary>
public List<MJV_VW_DATOSGENERALES_ACTIVOS> listaPorIddl(int idDl)
{

DataAccessManager DAM = new DataAccessManager();
SqlConnection conexion = DAM.GetConnection1();
List<MJV_VW_DATOSGENERALES_ACTIVOS> lista = new List<MJV_VW_DATOSGENERALES_ACTIVOS>();
MJV_VW_DATOSGENERALES_ACTIVOS item;
ValidaNullables vn = new ValidaNullables();
// The int goes into the builder, which returns finished SQL text. No parameter is added to the
// command.
string querySelect = this.querySelectAllPorID_DL(idDl);
try
{

DataTable tablaResultado = new DataTable();
SqlDataAdapter adaptador = new SqlDataAdapter(querySelect, conexion);

adaptador.Fill(tablaResultado);
foreach (DataRow registro in tablaResultado.Rows)
{
item = new MJV_VW_DATOSGENERALES_ACTIVOS();
	item.Idum=vn.intd(registro,"Idum");
	item.Id_logs=vn.intd(registro,"Id_Logs");
	item.Fi_mum=vn.datetimed(registro,"Fi_Mum");
	item.Ff_mum=vn.datetimev(registro,"Ff_Mum");
	item.Serie_medidor=vn.stringd(registro,"Medidor");
	item.Idaprovechamiento=vn.intd(registro,"Idaprovechamiento");
	item.Id_aprovechamiento=vn.stringd(registro,"Id_Aprovechamiento");
	item.Lat=vn.floatv(registro,"Lat");
	item.Lon=vn.floatv(registro,"Long");
	item.Idedo=vn.intv(registro,"Idedo");
	item.Clv_edo=vn.stringd(registro,"Clv_Edo");
	item.Estado=vn.stringd(registro,"Estado");
	item.Idmpio=vn.intv(registro,"Idmpio");
	item.Clv_mpio=vn.stringd(registro,"Clv_Mpio");
	item.Nombre_mun=vn.stringd(registro,"Nombre_Mun");
	item.Idoc=vn.intv(registro,"Idoc");
	item.Clv_oc=vn.stringd(registro,"Clv_Oc");
	item.Nom_oc=vn.stringd(registro,"Nom_Oc");
	item.Id_oc=vn.intd(registro,"Id_Oc");
	item.Idacuifero=vn.intv(registro,"Idacuifero");
	item.Clv_acui=vn.stringd(registro,"Clv_Acui");
	item.Nom_acui=vn.stringd(registro,"Nom_Acui");
	item.Iddl=vn.intv(registro,"Iddl");
	item.Idanexo=vn.intv(registro,"Idanexo");
	item.Det_anexo=vn.stringd(registro,"Det_Anexo");
	item.Usuario=vn.stringd(registro,"Usuario");
	item.Volumen_extraccion=vn.floatv(registro,"Volumen_Extraccion");
	item.Idtitulo=vn.intv(registro,"Idtitulo");
	item.Titulo=vn.stringd(registro,"Titulo");
	item.Titular=vn.stringd(registro,"Titular");
	item.Volumen_titulo=vn.floatv(registro,"Volumen_Titulo");
	item.Nombre=vn.stringd(registro,"Nombre");
	item.Diametro=vn.stringd(registro,"Diametro");
	item.IdTipoUso=vn.intd(registro,"IdTipoUso");
	item.DescripcionUso=vn.stringd(registro,"Uso");
lista.Add(item);
}

                // Empty when no row has that IdDl.
                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }

        }

        /*  INICIA POR CONCESIONARIO CONCENTRADO*/
        public List<MJV_VW_DATOSGENERALES_ACTIVOS> listaPorConcesionario(string U_A)
        {

            // Searches by title text and returns every row whose titulo contains U_A anywhere. A
            // null U_A is sent as an empty string, giving the pattern '%%', which matches every
            // non-null titulo. The characters % and _ inside U_A keep their LIKE meaning. For
            // example, U_A = 'A_1' also matches 'AB1'.
            DataAccessManager DAM = new DataAccessManager();
            SqlConnection conexion = DAM.GetConnection1();
            List<MJV_VW_DATOSGENERALES_ACTIVOS> lista = new List<MJV_VW_DATOSGENERALES_ACTIVOS>();
            MJV_VW_DATOSGENERALES_ACTIVOS item;
            ValidaNullables vn = new ValidaNullables();
            // TITULO is listed before *, so the title column appears twice in the result. DISTINCT
            // compares whole rows, not only the title.
            string querySelect = "Select DISTINCT TITULO,* From [dbo].[VW_DATOSGENERALES_ACTIVOS] ";
            // The wildcards are joined in SQL around the bound parameter, so U_A itself never
            // becomes part of the query text.
            querySelect = querySelect+" where titulo like '%' + @U_A + '%'";
            try
            {

                DataTable tablaResultado = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(querySelect, conexion);
                // The cast gives the expression type object, the type AddWithValue takes, and
                // turns a null U_A into an empty string instead of a null value.
                adaptador.SelectCommand.Parameters.AddWithValue("@U_A", (object)U_A ?? string.Empty);

                adaptador.Fill(tablaResultado);
                foreach (DataRow registro in tablaResultado.Rows)
                {
                    item = new MJV_VW_DATOSGENERALES_ACTIVOS();
                    item.Idum = vn.intd(registro, "Idum");
                    item.Id_logs = vn.intd(registro, "Id_Logs");
                    item.Fi_mum = vn.datetimed(registro, "Fi_Mum");
                    item.Ff_mum = vn.datetimev(registro, "Ff_Mum");
                    item.Id_medidor = vn.intd(registro, "Id_Medidor");
                    item.Serie_medidor = vn.stringd(registro, "Serie_Medidor");
                    item.Idaprovechamiento = vn.intd(registro, "Idaprovechamiento");
                    item.Id_aprovechamiento = vn.stringd(registro, "Id_Aprovechamiento");
                    item.Lat = vn.floatv(registro, "Lat");
                    item.Lon = vn.floatv(registro, "Long");
                    item.Idedo = vn.intv(registro, "Idedo");
                    item.Clv_edo = vn.stringd(registro, "Clv_Edo");
                    item.Estado = vn.stringd(registro, "Estado");
                    item.Idmpio = vn.intv(registro, "Idmpio");
                    item.Clv_mpio = vn.stringd(registro, "Clv_Mpio");
                    item.Nombre_mun = vn.stringd(registro, "Nombre_Mun");
                    item.Idoc = vn.intv(registro, "Idoc");
                    item.Clv_oc = vn.stringd(registro, "Clv_Oc");
                    item.Nom_oc = vn.stringd(registro, "Nom_Oc");
                    item.Id_oc = vn.intd(registro, "Id_Oc");
                    item.Idacuifero = vn.intv(registro, "Idacuifero");
                    item.Clv_acui = vn.stringd(registro, "Clv_Acui");
                    item.Nom_acui = vn.stringd(registro, "Nom_Acui");
                    item.Iddl = vn.intv(registro, "Iddl");
                    item.Idanexo = vn.intv(registro, "Idanexo");
                    item.Det_anexo = vn.stringd(registro, "Det_Anexo");
                    item.Usuario = vn.stringd(registro, "Usuario");
                    item.Volumen_extraccion = vn.floatv(registro, "Volumen_Extraccion");
                    item.Idtitulo = vn.intv(registro, "Idtitulo");
                    item.Titulo = vn.stringd(registro, "Titulo");
                    item.Titular = vn.stringd(registro, "Titular");
                    item.Volumen_titulo = vn.floatv(registro, "Volumen_Titulo");
                    item.Nombre = vn.stringd(registro, "Nombre");
                    item.Diametro = vn.stringd(registro, "Diametro");
                    item.Fechainstalacion = vn.datetimev(registro, "Fechainstalacion");
                    item.IdTipoUso = vn.intd(registro, "IdTipoUso");
                    item.DescripcionUso = vn.stringd(registro, "Uso");
                    lista.Add(item);
                }

                // Contains one entry per distinct result row, each with the full mapping including
                // Fechainstalacion.
                return lista;
            }
            catch
            {
                throw;
            }
            finally
            {
                conexion.Close();
            }

        }
        /*  TERMINA POR CONCESIONARIO CONCENTRADO*/

        /* -------------------------------------------- TERMINA METODOS ----------------------------------*/

        /* -------------------------------------------- INICIA QUERIES ----------------------------------*/
        private string queryObtenerPorIdMedidor(int IdMedidor)
		{
			// Builds the single-record query for obtenerPorIdMedidor. CreaQueryObtenerPor receives
			// the view name, the column Id_Medidor and the int key, and returns the SQL text.
			CreaQueryObtenerPor creaq = new CreaQueryObtenerPor();
			string query = creaq.setQuery("[dbo].[VW_DATOSGENERALES_ACTIVOS]","Id_Medidor",IdMedidor);
			return query;
		}
		private string queryObtenerPorIdUM(int IdUM)
		{
			// The same builder keyed on IdUM, used by obtenerPorIdUM.
			CreaQueryObtenerPor creaq = new CreaQueryObtenerPor();
			string query = creaq.setQuery("[dbo].[VW_DATOSGENERALES_ACTIVOS]","IdUM",IdUM);
			return query;
		}
		private string querySelectAll()
		{
			/// <summary>
			/// Creacion de consulta basico
			/// que contendrá todos los valores
			/// de la entidad.
			/// </summary>
			CreaQuerySelect creaq = new CreaQuerySelect();
			string query = creaq.setQuery("[dbo].[VW_DATOSGENERALES_ACTIVOS]");
			return query;
		}

/// <summary>
/// Produces the IdPrestadora filter for listaPorIdPrestadora through
/// CreaQuerySelectAllWhere.setQuery.
/// </summary>
private string querySelectAllPorIdPrestadora(int IdPrestadora)
{
/// <summary>
/// Creacion de consulta basico
/// que contendrá todos los valores
/// de la entidad.
/// </summary>
CreaQuerySelectAllWhere creaq = new CreaQuerySelectAllWhere();
string query = creaq.setQuery("[dbo].[VW_DATOSGENERALES_ACTIVOS]","IdPrestadora",IdPrestadora);
return query;
}

/// <summary>
/// Builds the query for lista: all columns of the view where IdTitulo is not null. It uses
/// setQueryConUnSoloCampoNoNulo instead of setQuery, so no filter value is involved.
/// </summary>
private string querySelectAllConIdTituloNoNulo()
{
/// <summary>
/// Creacion de consulta basico
/// que contendrá todos los valores
/// de la entidad.
/// </summary>
CreaQuerySelectAllWhere creaq = new CreaQuerySelectAllWhere();
string query = creaq.setQueryConUnSoloCampoNoNulo("[dbo].[VW_DATOSGENERALES_ACTIVOS]", "IdTitulo");
return query;
}

/// <summary>
/// Provides the query for the one-argument listaPorIdUM overload.
/// </summary>
private string querySelectAllPorIdUM(int IdUM)
{
/// <summary>
/// Creacion de consulta basico
/// que contendrá todos los valores
/// de la entidad.
/// </summary>
CreaQuerySelectAllWhere creaq = new CreaQuerySelectAllWhere();
string query = creaq.setQuery("[dbo].[VW_DATOSGENERALES_ACTIVOS]","IdUM",IdUM);
return query;
}

/// <summary>
/// Builds the windowed query for the two-argument listaPorIdUM overload. The column name and both
/// bounds are handed to CreaQuerySelectPaginado unchanged.
/// </summary>
private string querySelectAllPaginadoPorIdUM(int filaInicio,int filaFin)
{
/// <summary>
/// Creacion de consulta basico
/// que contendrá todos los valores
/// de la entidad.
/// </summary>
CreaQuerySelectPaginado creaq = new CreaQuerySelectPaginado();
string query = creaq.setQuery("[dbo].[VW_DATOSGENERALES_ACTIVOS]","IdUM",filaInicio,filaFin);
return query;
}

/// <summary>
/// Shared by listaPorIdOc and listaporIdOc. The latter appends its own condition to this text, so
/// any change to how the query ends also affects that method.
/// </summary>
private string querySelectAllPorID_OC(int ID_Oc)
{
/// <summary>
/// Creacion de consulta basico
/// que contendrá todos los valores
/// de la entidad.
/// </summary>
CreaQuerySelectAllWhere creaq = new CreaQuerySelectAllWhere();
string query = creaq.setQuery("[dbo].[VW_DATOSGENERALES_ACTIVOS]","ID_Oc",ID_Oc);
return query;
}

/// <summary>
/// Provides the query for listaPorIddl. The column name passed to the builder is IdDl.
/// </summary>
private string querySelectAllPorID_DL(int IdDl)
{
/// <summary>
/// Creacion de consulta basico
/// que contendrá todos los valores
/// de la entidad.
/// </summary>
CreaQuerySelectAllWhere creaq = new CreaQuerySelectAllWhere();
string query = creaq.setQuery("[dbo].[VW_DATOSGENERALES_ACTIVOS]","IdDl",IdDl);
return query;
}
/* -------------------------------------------- TERMINA QUERIES ----------------------------------*/

    }//termina DAOJV_VW_DATOSGENERALES_ACTIVOS
}
