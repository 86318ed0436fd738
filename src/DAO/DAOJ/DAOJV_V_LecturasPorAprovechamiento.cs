/*
 * Reads meter-reading rows from the SQL Server views v_LecturasPorAprovechamiento and
 * v_LecturasPorAprovechamientoConPrestadora and maps each row into an
 * MJV_V_LecturasPorAprovechamiento model, or into small DTOs that pair a grouping key with an
 * id_Logs value. Each public method opens its own connection from DataAccessManager and gets its
 * SQL text from a private query method. Most of those query methods delegate to Crea* builder
 * classes, and two return literal parameterized SQL. The public method then fills a DataTable
 * through SqlDataAdapter and copies the columns into the model through a local ValidaNullables
 * instance. Single-record methods return a model only when exactly one row comes back and return
 * null otherwise, while list methods return an empty list when nothing matches. No state is shared
 * between calls, and each public method closes its connection in a finally block, so the
 * connection is closed whether the query succeeds or throws.
 */
using MODELS;
using MODELS.ModelosJ;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using DAO.StandardServices;
using DAO.StandardServices.ParaBaseDeDatos;
using DAO.DTOs;

namespace DAO.DAOJ
{
    /// <summary>
    /// Stateless data-access class with no fields, so one instance can serve any number of calls.
    /// Each public method pairs with one private query method near the end of the class, and the
    /// column names in each mapping block must match what that query returns. When a view or a
    /// query changes, check every mapping block that reads from it, because the blocks differ
    /// slightly from method to method in which columns they read.
    /// </summary>
    public class DAOJV_V_LecturasPorAprovechamiento
    {
        /// <summary>
        /// Obtiene el registro a partir de la clave primaria.
        /// <param name="idlog">Valor para seleccionar el registro</param>
        /// </summary>
        /// <returns></returns> 
        public MJV_V_LecturasPorAprovechamiento obtenerPorIdLog(
            int idlog)
        {
            // A new connection is requested for every call and is never shared between methods.
            // SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
            // and the Close in the finally block leaves the connection closed even when Fill
            // throws.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable tabla = new DataTable();
            // The key is a plain int, so the builder receives a numeric value rather than free
            // text. What SQL it produces for the Id_Logs lookup is decided inside
            // CreaQueryObtenerPor.
            string query = this.queryObtenerPorIdLog(idlog);
            // The model is created before the query runs, but it only reaches the caller when
            // exactly one row is found. In the other cases the method returns null and the empty
            // instance is discarded.
            MJV_V_LecturasPorAprovechamiento modelo =
                new MJV_V_LecturasPorAprovechamiento();
            // ValidaNullables does the per-column reads. The method used for each column (intd,
            // intv, stringd, stringv, dateTimed, floatd) decides how that value is converted, so
            // keep the same method when you move or copy a line.
            ValidaNullables validaNulos = new ValidaNullables();
            
            try
            {
                // The adapter runs the SELECT and loads every returned row into tabla. Nothing is
                // paged or limited here, so a key that matches many rows loads all of them before
                // the count is checked.
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(tabla);
                // The row count alone picks the outcome. With 1 row the model is filled and
                // returned. With 2 or more, or with 0, the method returns null.
                int cuantos = tabla.Rows.Count;
                // Only this branch fills the model. A caller receiving null cannot tell "no row"
                // from "several rows" except through the Debug output, which appears only when a
                // debug listener is attached.
                if (tabla != null && cuantos == 1)
                {
                    DataRow Row = tabla.Rows[0];
                    // The column names here ("Id_Logs", "Serie_Medidor", "titulo", "Lat", "Long"
                    // and so on) must match the view's column names. Renaming a column in the view
                    // changes what these reads see for that column.
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Serie_Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    // Lectura is read with intv, and other methods test Lectura.HasValue. The
                    // model therefore holds a nullable reading, so a row without a reading is kept
                    // rather than dropped.
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdOC = validaNulos.intd(Row, "IdOC");
                    // Nom_acui and Usuario use stringv while most text columns use stringd. Keep
                    // the same helper per column so that missing values come out the same as in
                    // the other mapping blocks.
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Id_Medidor = validaNulos.intd(Row, "ID_Medidor");
                    modelo.Usuario=validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                }
                else if (cuantos > 1)
                {
                    // Several rows for one Id_Logs means the key is not unique in this view. The
                    // method refuses to pick one and returns null.
                    Debug.WriteLine("Hay mas de un registro");
                    return null;
                }
                else if (cuantos < 1)
                {
                    // An unknown Id_Logs ends here. The caller gets null, not an exception.
                    Debug.WriteLine("No hay registros");
                    return null;
                }
                return modelo;
            }
            catch
            {
                // The bare throw rethrows the original exception with its stack trace intact. The
                // finally block still runs first, so the connection is closed before the error
                // reaches the caller.
                throw;
            }
            finally
            {
                // Runs on every exit: the normal return, each null return and the rethrow. Calling
                // Close on a connection that Fill already closed does no harm.
                conexion.Close();
            }
        }
        /// <summary>
        /// Obtiene la lista de modelos.
        /// </summary>
        /// <returns></returns>       
        public List<MJV_V_LecturasPorAprovechamiento> lista()
        {
            // Returns every row of v_LecturasPorAprovechamiento with no filter. On a large view
            // the whole result is loaded into memory in one DataTable before any model is built.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            // querySelectAll passes only the view name to CreaQuerySelect, so no WHERE clause or
            // parameter comes from this class.
            string query = this.querySelectAll();
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                // Models are added in the order the rows come back. This query adds no ORDER BY,
                // so callers must not rely on any particular sequence.
                foreach (DataRow Row in data.Rows)
                {
                    // A fresh model per row is required. Reusing one instance would make every
                    // entry in the list point to the same object, holding the values of the last
                    // row.
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Serie_Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdOC = validaNulos.intd(Row, "IdOC");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Id_Medidor = validaNulos.intd(Row, "ID_Medidor");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    // An empty result leaves the loop without running and returns an empty list,
                    // never null.
                    lista.Add(modelo);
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
        /// Obtiene la lista de modelos.
        /// </summary>
        /// <returns></returns>       
        public List<MJV_V_LecturasPorAprovechamiento> listaPorIdLog(
            int idlog)
        {
            // Unlike obtenerPorIdLog, this lookup accepts any number of matching rows. Every row
            // with the given Id_Logs becomes one list entry.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            // querySelectAllPorIdLog filters the plain view on Id_Logs through
            // CreaQuerySelectAllWhere.
            string query = this.querySelectAllPorIdLog(idlog);
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Serie_Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdOC = validaNulos.intd(Row, "IdOC");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Id_Medidor = validaNulos.intd(Row, "ID_Medidor");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    lista.Add(modelo);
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
        /// Obtiene la lista de modelos.
        /// </summary>
        /// <returns></returns>       
        public List<MJV_V_LecturasPorAprovechamiento> listaPorIdLog(
            int filaInicio,
            int filaFin)
        {
            // This overload differs from the one above only by taking two ints. Calling
            // listaPorIdLog with two arguments therefore pages through the view instead of
            // filtering by a log id.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            // filaInicio and filaFin go to CreaQuerySelectPaginado together with "Id_Logs" as the
            // column name. Whether the bounds are inclusive or start at 0 or 1 is decided by that
            // builder.
            string query = this.querySelectAllPaginadoPorIdLog(filaInicio,
                filaFin);
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Serie_Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdOC = validaNulos.intd(Row, "IdOC");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Id_Medidor = validaNulos.intd(Row, "ID_Medidor");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    lista.Add(modelo);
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
        /// Obtiene la lista de modelos a partir de Fecha
        /// </summary>
        public List<MJV_V_LecturasPorAprovechamiento> listaPorFecha_IDMedidor(DateTime fecha, int id_medidor)
        {
            // Returns the readings of one meter for a given date. Each model also gets the Falla
            // and Cuantos fields, which the basic list methods above leave unset.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            // The builder filters the plain view on Fecha_Hora against the given DateTime. How
            // that comparison treats the time of day is decided inside CreaQuerySelectAllWhere.
            string query = this.querySelectAllPorFecha(fecha);
            // The extra condition begins with "and", so it relies on the builder's text ending in
            // a WHERE condition. The int is written as digits: for example, 42 gives " and
            // id_medidor=42".
            query = query + " and id_medidor=" + id_medidor; 
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Serie_Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdOC = validaNulos.intd(Row, "IdOC");
                    // This mapping also reads IdDL, Diametro and Nombre. The basic list methods do
                    // not read these columns, so models from those methods leave them unset.
                    modelo.IdDL=validaNulos.intv(Row, "IdDL");
                    modelo.Diametro = validaNulos.stringd(Row, "Diametro");
                    modelo.Nombre = validaNulos.stringd(Row, "Nombre");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Id_Medidor = validaNulos.intd(Row, "ID_Medidor");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    // Falla flags a row without a reading. If Lectura comes back null, Falla
                    // becomes "F". For any value, including 0, Falla becomes the empty string.
                    if (!modelo.Lectura.HasValue) modelo.Falla = "F"; else modelo.Falla = "";
                    // Cuantos is always set to an empty string here. No value from the row is read
                    // into it.
                    modelo.Cuantos = "";
                    lista.Add(modelo);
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
        /// Obtiene la lista de modelos a partir de Fecha
        /// </summary>
        public List<MJV_V_LecturasPorAprovechamiento> listaPorFecha_IDTitulo(DateTime fecha, int id_Titulo)
        {
            // Same mapping as listaPorFecha_IDMedidor, but it keeps only the readings for one
            // title on the given date.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            string query = this.querySelectAllPorFecha(fecha);
            // Appended after the date filter, like the meter filter above. For example, id_Titulo
            // 7 adds " and idTitulo=7".
            query = query + " and idTitulo=" + id_Titulo;
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Serie_Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdOC = validaNulos.intd(Row, "IdOC");
                    modelo.IdDL = validaNulos.intv(Row, "IdDL");
                    modelo.Diametro = validaNulos.stringd(Row, "Diametro");
                    modelo.Nombre = validaNulos.stringd(Row, "Nombre");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Id_Medidor = validaNulos.intd(Row, "ID_Medidor");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    if (!modelo.Lectura.HasValue) modelo.Falla = "F"; else modelo.Falla = "";
                    modelo.Cuantos = "";
                    lista.Add(modelo);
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
        /// Obtiene la lista de modelos a partir de Fecha
        /// </summary>
        public List<MJV_V_LecturasPorAprovechamiento> listaPorFecha_IDAprovechamiento(DateTime fecha, int idAprovechamiento)
        {
            // The key arrives as an int and is compared numerically. Id_aprovechamiento itself is
            // read from the row as a string.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            string query = this.querySelectAllPorFecha(fecha);
            // For example, idAprovechamiento 15 adds " and idAprovechamiento=15" after the
            // builder's Fecha_Hora condition.
            query = query + " and idAprovechamiento=" + idAprovechamiento;
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Serie_Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdOC = validaNulos.intd(Row, "IdOC");
                    modelo.IdDL = validaNulos.intv(Row, "IdDL");
                    // This mapping also reads idPrestadora, which listaPorFecha_IDMedidor and
                    // listaPorFecha_IDTitulo do not. Callers of this method can therefore use
                    // IdPrestadora.
                    modelo.IdPrestadora = validaNulos.intv(Row, "idPrestadora");
                    modelo.Diametro = validaNulos.stringd(Row, "Diametro");
                    modelo.Nombre = validaNulos.stringd(Row, "Nombre");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Id_Medidor = validaNulos.intd(Row, "ID_Medidor");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    if (!modelo.Lectura.HasValue) modelo.Falla = "F"; else modelo.Falla = "";
                    modelo.Cuantos = "";
                    lista.Add(modelo);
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
        /// Obtiene la lista de modelos a partir de Fecha
        /// </summary>
        public List<MJV_V_LecturasPorAprovechamiento> listaPorFecha_IDGiro(DateTime fecha_ini, DateTime fecha_fin, int idGiro)
        {
            // Filters by industrial activity through the builder, then by an inclusive range of
            // whole days, and returns the rows ordered by Fecha_Hora.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            // The builder filters the plain view on the column IdGiroIndustrial. The row mapping
            // later reads the same value back as "idGiroIndustrial".
            string query = this.querySelectAllPorIdGiro(idGiro);
            // Both bounds are reduced to their date with "yyyy-MM-dd", and Fecha_Hora is cast to
            // date as well. Any time of day on fecha_ini or fecha_fin is therefore ignored, and
            // both end days are included. If fecha_ini falls after fecha_fin, BETWEEN matches
            // nothing and the list comes back empty.
            query = query + " and cast(Fecha_Hora as date) between cast('" + fecha_ini.ToString("yyyy-MM-dd") + "' as date) and cast('" + fecha_fin.ToString("yyyy-MM-dd") +"' as date)";
            // ORDER BY has to come after every appended condition. Adding further filters after
            // this line would put them after the ORDER BY.
            query = query + " order by Fecha_Hora";
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Serie_Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdOC = validaNulos.intd(Row, "IdOC");
                    modelo.IdDL = validaNulos.intv(Row, "IdDL");
                    modelo.Diametro = validaNulos.stringd(Row, "Diametro");
                    modelo.Nombre = validaNulos.stringd(Row, "Nombre");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Id_Medidor = validaNulos.intd(Row, "ID_Medidor");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    if (!modelo.Lectura.HasValue) modelo.Falla = "F"; else modelo.Falla = "";
                    modelo.Cuantos = "";
                    lista.Add(modelo);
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
        /// Obtiene la lista de modelos a partir de Fecha
        /// </summary>
        public List<MJV_V_LecturasPorAprovechamiento> listaPorFecha_IDGrupo(DateTime fecha_ini, DateTime fecha_fin, int idGrupo)
        {
            // Same flow as listaPorFecha_IDGiro, but it filters by the IdGrupoEmpresa column and
            // keeps the same inclusive day range and Fecha_Hora ordering.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            // querySelectAllPorIdGrupo targets the plain view with the column IdGrupoEmpresa.
            string query = this.querySelectAllPorIdGrupo(idGrupo);
            // Builds the same day-granularity range as in listaPorFecha_IDGiro, with identical
            // text, so a change to the range rule has to be made in all three range methods.
            query = query + " and cast(Fecha_Hora as date) between cast('" + fecha_ini.ToString("yyyy-MM-dd") + "' as date) and cast('" + fecha_fin.ToString("yyyy-MM-dd") + "' as date)";
            query = query + " order by Fecha_Hora";
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Serie_Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdOC = validaNulos.intd(Row, "IdOC");
                    modelo.IdDL = validaNulos.intv(Row, "IdDL");
                    // Unlike listaPorFecha_IDGiro, this mapping also reads idPrestadora into
                    // IdPrestadora.
                    modelo.IdPrestadora = validaNulos.intv(Row, "idPrestadora");
                    modelo.Diametro = validaNulos.stringd(Row, "Diametro");
                    modelo.Nombre = validaNulos.stringd(Row, "Nombre");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Id_Medidor = validaNulos.intd(Row, "ID_Medidor");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    if (!modelo.Lectura.HasValue) modelo.Falla = "F"; else modelo.Falla = "";
                    modelo.Cuantos = "";
                    lista.Add(modelo);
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
        /// Obtiene la lista de modelos a partir de Fecha
        /// </summary>
        public List<MJV_V_LecturasPorAprovechamiento> listaPorFecha_IDTipoUso(DateTime fecha_ini, DateTime fecha_fin, int idTipoUso)
        {
            // Same range-and-order flow as the two methods above. Its base query, however, comes
            // from v_LecturasPorAprovechamientoConPrestadora instead of the plain view.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            // The view and the column (idTipoUso) both come from querySelectAllPorIdTipoUso. The
            // appended range and ORDER BY text use the same column names as on the plain view.
            string query = this.querySelectAllPorIdTipoUso(idTipoUso);
            // For example, fecha_ini at 18:30 on one day and fecha_fin at 00:00 on the following
            // day cover both whole days, because only the date parts are compared.
            query = query + " and cast(Fecha_Hora as date) between cast('" + fecha_ini.ToString("yyyy-MM-dd") + "' as date) and cast('" + fecha_fin.ToString("yyyy-MM-dd") + "' as date)";
            query = query + " order by Fecha_Hora";
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Serie_Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdOC = validaNulos.intd(Row, "IdOC");
                    modelo.IdDL = validaNulos.intv(Row, "IdDL");
                    modelo.IdPrestadora = validaNulos.intv(Row, "idPrestadora");
                    modelo.Diametro = validaNulos.stringd(Row, "Diametro");
                    modelo.Nombre = validaNulos.stringd(Row, "Nombre");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Id_Medidor = validaNulos.intd(Row, "ID_Medidor");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    if (!modelo.Lectura.HasValue) modelo.Falla = "F"; else modelo.Falla = "";
                    modelo.Cuantos = "";
                    lista.Add(modelo);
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
        /// Obtiene la lista de modelos a partir de Fecha
        /// </summary>
        public List<MJV_V_LecturasPorAprovechamiento> listaPorFecha(DateTime fecha)
        {
            // Returns every reading of one date that has a title. The extra condition drops rows
            // whose idTitulo is null.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            string query = this.querySelectAllPorFecha(fecha);
            // The trailing space is harmless. This condition again assumes the builder's text ends
            // in a WHERE condition.
            query = query + " and idTitulo is not null ";
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    // The meter serial is read from a column named "medidor", not "Serie_Medidor"
                    // as in most other methods, so the query's result has to expose that column
                    // name.
                    modelo.Serie_medidor = validaNulos.stringd(Row, "medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdOC = validaNulos.intd(Row, "IdOC");
                    modelo.IdDL = validaNulos.intv(Row, "IdDL");
                    modelo.Diametro = validaNulos.stringd(Row, "Diametro");
                    modelo.Nombre = validaNulos.stringd(Row, "Nombre");
                    // This mapping does not read ID_Medidor, so Id_Medidor is not set on the
                    // models this method returns.
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    // Falla is set from Lectura in the same way as in the other date methods: a
                    // missing reading gives "F", any reading gives "".
                    if (!modelo.Lectura.HasValue) modelo.Falla = "F"; else modelo.Falla = "";
                    modelo.Cuantos = "";
                    lista.Add(modelo);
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
        /// Returns one aprovechamiento's readings for one calendar month, in date order. This is
        /// one of the two methods whose values are sent as SQL parameters instead of being written
        /// into the text.
        /// </summary>
        public List<MJV_V_LecturasPorAprovechamiento> listaLecturasDelMesPorAprovechamiento
            (string id_aprovechamiento, int anio, int mes)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            // The query text holds the placeholders @id_aprovechamiento, @anio and @mes. The three
            // values are bound below, so the text does not change with the input.
            string query = this.queryLecturasDelMesDeUnAprovechamiento(id_aprovechamiento, anio, mes);
            // Appending ORDER BY works because the literal query ends with its last condition and
            // has no ORDER BY of its own.
            query = query + " order by Fecha_Hora";
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                // AddWithValue infers the SQL type from the .NET value. The cast to object lets a
                // null id become DBNull.Value, so the parameter is still sent, as SQL NULL.
                SqlAdapter.SelectCommand.Parameters.AddWithValue("@id_aprovechamiento",
                    (object)id_aprovechamiento ?? DBNull.Value);
                // anio and mes are compared with YEAR(Fecha_Hora) and MONTH(Fecha_Hora). For
                // example, anio 2020 and mes 2 match every reading in February of that year. A mes
                // outside 1–12 matches nothing.
                SqlAdapter.SelectCommand.Parameters.AddWithValue("@anio", anio);
                SqlAdapter.SelectCommand.Parameters.AddWithValue("@mes", mes);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    // Like listaPorFecha, this method reads the serial from "medidor" and does not
                    // set Id_Medidor.
                    modelo.Serie_medidor = validaNulos.stringd(Row, "medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdOC = validaNulos.intd(Row, "IdOC");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    lista.Add(modelo);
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
        /// Obtiene la lista de modelos.
        /// </summary>
        /// <returns></returns>       
        public List<MJV_V_LecturasPorAprovechamiento> listaPorIdAprovechamiento(
            string id_aprovechameinto)
        {
            // Returns every reading of one aprovechamiento, with no date limit and no ORDER BY,
            // using a bound parameter for the id.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            // The query method ignores its argument when it builds the text. The value reaches SQL
            // only through the parameter added below.
            string query = this.querylistaPorIdAprovechamiento(id_aprovechameinto);
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                // The parameter name must match the "@id_aprovechamiento" placeholder in
                // querylistaPorIdAprovechamiento. If the two names differ, the command fails when
                // Fill runs.
                SqlAdapter.SelectCommand.Parameters.AddWithValue("@id_aprovechamiento",
                    (object)id_aprovechameinto ?? DBNull.Value);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Serie_Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdOC = validaNulos.intd(Row, "IdOC");
                    // This method also reads idPrestadora, which listaPorIdLog does not.
                    modelo.IdPrestadora = validaNulos.intv(Row, "idPrestadora");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Id_Medidor = validaNulos.intd(Row, "ID_Medidor");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    lista.Add(modelo);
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
        /// Obtiene el registro a partir de la clave primaria.
        /// <param name="idlog">Valor para seleccionar el registro</param>
        /// </summary>
        /// <returns></returns> 
        public MJV_V_LecturasPorAprovechamiento obtenerPorIdLogFecha(
            int idlog, DateTime fecha)
        {
            // Looks up the single reading of one log on one date. It also requires a title, and it
            // returns null when zero or several rows match.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable tabla = new DataTable();
            string query = this.queryObtenerPorIdLogFecha(idlog,fecha);
            // Appended to the builder's Id_Logs/Fecha_Hora condition. It excludes untitled rows
            // before the rows are counted, so an untitled match counts as "no row".
            query += " and IdTitulo is not null";
            MJV_V_LecturasPorAprovechamiento modelo =
                new MJV_V_LecturasPorAprovechamiento();
            ValidaNullables validaNulos = new ValidaNullables();

            try
            {
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(tabla);
                int cuantos = tabla.Rows.Count;
                // The same one-row rule as in obtenerPorIdLog applies here, only without any Debug
                // output in the null branches.
                if (tabla != null && cuantos == 1)
                {
                    DataRow Row = tabla.Rows[0];
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    // The serial comes from a column named "Medidor" here. DataRow column lookups
                    // by name are case-insensitive, so "Medidor" and "medidor" refer to the same
                    // column.
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdOC = validaNulos.intd(Row, "IdOC");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                }
                else if (cuantos > 1)
                {
                    // Several rows for the same log and date give null. Nothing is logged, so the
                    // caller sees the same null as for a missing row.
                    return null;
                }
                else if (cuantos < 1)
                {
                    return null;
                }
                return modelo;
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
        /// Obtiene la lista de modelos.
        /// </summary>
        /// <returns></returns>       
        public List<MJV_V_LecturasPorAprovechamiento> listaPorIdlogEntreFechas(
            int idlog, DateTime fechaI, DateTime fechaf)
        {
            // Returns one log's readings between two dates, in Fecha_Hora order, with the range
            // handled by CreaQueryPorValiableEntreDosFechas.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            // The builder receives the column names "Id_Logs" and "Fecha_Hora" and both bounds.
            // Whether the range is inclusive and whether it compares whole days is decided there.
            string query = this.queryListaPorIdLogEntreDosFechas(idlog, 
                fechaI, fechaf);
            // The ORDER BY is appended after the builder's text, so that text must not already end
            // with an ORDER BY.
            query = query + "  order by Fecha_Hora";
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    // The serial is read from "medidor", and Id_Medidor is not set, as in
                    // listaPorFecha.
                    modelo.Serie_medidor = validaNulos.stringd(Row, "medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdOC = validaNulos.intd(Row, "IdOC");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    lista.Add(modelo);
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
        /// Obtiene la lista de modelos.
        /// </summary>
        /// <returns></returns>       
        public List<DTO_CveOCIdlog> listaIdLogsAgrupadaPorOC()
        {
            // Returns one DTO per row of a query grouped by Clv_OC and id_Logs over the
            // ConPrestadora view, giving the log ids under each OC key.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<DTO_CveOCIdlog>();
            ValidaNullables validaNulos = new ValidaNullables();
            // The string passed here names the grouping column. The same string is read back from
            // each row below, so both uses must stay identical.
            string query = this.queryListaAgrupaIdlogsPorVariable("Clv_OC");
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    // Clv_OC is read as a string and id_Logs as an int. Any duplicate pairs that
                    // the query returns become separate list entries.
                    lista.Add(new DTO_CveOCIdlog(validaNulos.stringd(Row, "Clv_OC"),
                        validaNulos.intd(Row, "id_Logs")));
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
        /// Obtiene la lista de modelos.
        /// </summary>
        /// <returns></returns>       
        public List<DTO_CveAcuiferoIdLog> listaIdLogsAgrupadaPorAcuifero()
        {
            // Same grouping pattern as listaIdLogsAgrupadaPorOC, keyed by Clv_Acui instead.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<DTO_CveAcuiferoIdLog>();
            ValidaNullables validaNulos = new ValidaNullables();
            string query = this.queryListaAgrupaIdlogsPorVariable("Clv_Acui");
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    // Unlike the OC variant, the key here is read as an int. If the view's
                    // Clv_Acui column held text, this conversion would behave differently from the
                    // string read used for Clv_OC.
                    lista.Add(new DTO_CveAcuiferoIdLog (validaNulos.intd(Row, "Clv_Acui"),
                        validaNulos.intd(Row, "id_Logs")));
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
        /// Obtiene la lista de modelos.
        /// </summary>
        /// <returns></returns>       
        public List<DTO_CveEstadoIdLog> listaIdLogsAgrupadaPorEstado()
        {
            // Same grouping pattern, keyed by Clv_Edo, which is read as an int like Clv_Acui.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<DTO_CveEstadoIdLog>();
            ValidaNullables validaNulos = new ValidaNullables();
            string query = this.queryListaAgrupaIdlogsPorVariable("Clv_Edo");
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    // Each row yields a DTO_CveEstadoIdLog built from Clv_Edo and id_Logs, in the
                    // order the rows are returned.
                    lista.Add(new DTO_CveEstadoIdLog(validaNulos.intd(Row, "Clv_Edo"),
                        validaNulos.intd(Row, "id_Logs")));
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
        /// Obtiene el registro a partir de la clave primaria.
        /// <param name="id_medidor">Valor para seleccionar el registro</param>
        /// </summary>
        /// <returns></returns> 
        public MJV_V_LecturasPorAprovechamiento obtenerPorIdMedidor(
            int id_medidor)
        {
            // Returns the single row for a meter from the ConPrestadora view, or null when the
            // meter has zero or several rows there.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable tabla = new DataTable();
            // The builder looks up the column ID_Medidor in
            // v_LecturasPorAprovechamientoConPrestadora. A meter with more than one reading in
            // that view therefore returns null here.
            string query = this.queryObtenerPorIdMedidor(id_medidor);
            MJV_V_LecturasPorAprovechamiento modelo =
                new MJV_V_LecturasPorAprovechamiento();
            ValidaNullables validaNulos = new ValidaNullables();

            try
            {
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(tabla);
                int cuantos = tabla.Rows.Count;
                // One row fills the model. Two or more rows trigger the "more than one record"
                // debug line and return null.
                if (tabla != null && cuantos == 1)
                {
                    DataRow Row = tabla.Rows[0];
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Serie_Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    // This mapping reads IdPrestadora but not IdOC, so IdOC is not set on the
                    // model this method returns.
                    modelo.IdPrestadora = validaNulos.intv(Row, "idPrestadora");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Id_Medidor = validaNulos.intd(Row, "ID_Medidor");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                }
                else if (cuantos > 1)
                {
                    // As in obtenerPorIdLog, the Debug text is the only place where this case
                    // differs from the zero-row case.
                    Debug.WriteLine("Hay mas de un registro");
                    return null;
                }
                else if (cuantos < 1)
                {
                    Debug.WriteLine("No hay registros");
                    return null;
                }
                return modelo;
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
        /// Obtiene la lista de modelos.
        /// </summary>
        /// <returns></returns>       
        public List<MJV_V_LecturasPorAprovechamiento> listaPorIdMedidor(
            int idMedidor)
        {
            // Returns all rows for one meter from the ConPrestadora view, without ordering or a
            // date limit.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            // Uses CreaQuerySelectAllWhere on ID_Medidor, the same filter as the single-row lookup
            // but without the one-row rule.
            string query = this.querySelectAllPorIdMedidor(idMedidor);
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Serie_Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdPrestadora = validaNulos.intv(Row, "idPrestadora");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Id_Medidor = validaNulos.intd(Row, "ID_Medidor");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    lista.Add(modelo);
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
        /// Obtiene la lista de modelos.
        /// </summary>
        /// <returns></returns>       
        public List<MJV_V_LecturasPorAprovechamiento> listaPorIdMedidor(
            int filaInicio,
            int filaFin)
        {
            // Two-int overload: the arguments are row bounds for a page, not a meter id, so the
            // page covers all meters.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            // Passes "ID_Medidor" as the column name and the ConPrestadora view to
            // CreaQuerySelectPaginado. The bounds are passed unchanged.
            string query = this.querySelectAllPaginadoPorIdMedidor(filaInicio,
                filaFin);
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Serie_Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdPrestadora = validaNulos.intv(Row, "idPrestadora");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Id_Medidor = validaNulos.intd(Row, "ID_Medidor");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    lista.Add(modelo);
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
        /// Returns one meter's readings for a calendar month. Unlike the aprovechamiento version,
        /// the filter comes from a builder and the method adds no ORDER BY.
        /// </summary>
        public List<MJV_V_LecturasPorAprovechamiento> 
            listaLecturasDelMesPorID_Medidor
            (int idMedidor, int anio, int mes)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            // CreaQueryPorVariableMes receives the view, ID_Medidor with its value, the date
            // column Fecha_Hora, and the year and month. How year and month are matched is decided
            // inside that builder.
            string query = this.queryLecturasDelMesDeID_Medidor
                (idMedidor, anio, mes);
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    // The serial comes from "Serie_Medidor" here, unlike the aprovechamiento month
                    // query, which reads "medidor".
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Serie_Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdPrestadora = validaNulos.intv(Row, "idPrestadora");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Id_Medidor = validaNulos.intd(Row, "ID_Medidor");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    lista.Add(modelo);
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
        /// Looks up one log's reading on one date, with the same one-row rule. Unlike
        /// obtenerPorIdLogFecha, it does not append the IdTitulo filter, so untitled rows are
        /// counted too.
        /// </summary>
        public MJV_V_LecturasPorAprovechamiento obtenerPorIdLogYFecha(
            int idLogs, DateTime fecha)
        {
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable tabla = new DataTable();
            // Produces the same text as queryObtenerPorIdLogFecha: same view, same columns, same
            // builder. Any difference in results comes only from the IdTitulo condition the other
            // method appends.
            string query = this.queryObtenerPorIdLogYFecha(idLogs, fecha);
            MJV_V_LecturasPorAprovechamiento modelo =
                new MJV_V_LecturasPorAprovechamiento();
            ValidaNullables validaNulos = new ValidaNullables();

            try
            {
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(tabla);
                int cuantos = tabla.Rows.Count;
                // Exactly one matching row is mapped. Zero or several matching rows give null,
                // with no Debug output.
                if (tabla != null && cuantos == 1)
                {
                    DataRow Row = tabla.Rows[0];
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    // The serial is read from "medidor", and neither IdOC nor Id_Medidor is set in
                    // this mapping.
                    modelo.Serie_medidor = validaNulos.stringd(Row, "medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                }
                else if (cuantos > 1)
                {
                    return null;
                }
                else if (cuantos < 1)
                {
                    return null;
                }
                return modelo;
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
        /// Obtiene el registro a partir de la clave primaria.
        /// <param name="idMedidor">Valor para seleccionar el registro</param>
        /// </summary>
        /// <returns></returns> 
        public MJV_V_LecturasPorAprovechamiento obtenerPorIdMedidorFecha(
            int idMedidor, DateTime fecha)
        {
            // Looks up one meter's reading on one date and returns it only when exactly one row
            // matches.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            DataTable tabla = new DataTable();
            // This lookup runs against the plain view, while the other meter lookups use the
            // ConPrestadora view, so IdPrestadora is not read here.
            string query = this.queryObtenerPorIdMedidorFecha(idMedidor, fecha);
            MJV_V_LecturasPorAprovechamiento modelo =
                new MJV_V_LecturasPorAprovechamiento();
            ValidaNullables validaNulos = new ValidaNullables();

            try
            {
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(tabla);
                int cuantos = tabla.Rows.Count;
                if (tabla != null && cuantos == 1)
                {
                    DataRow Row = tabla.Rows[0];
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    // The serial comes from "medidor". Id_Medidor is not filled, even though the
                    // query filtered on that column.
                    modelo.Serie_medidor = validaNulos.stringd(Row, "medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                }
                else if (cuantos > 1)
                {
                    return null;
                }
                else if (cuantos < 1)
                {
                    return null;
                }
                // Reached only from the one-row branch, because the zero-row and many-row branches
                // have already returned null.
                return modelo;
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
        /// Obtiene la lista de modelos.
        /// </summary>
        /// <returns></returns>       
        public List<MJV_V_LecturasPorAprovechamiento> listaPorIdMedidorEntreFechas(
            int idMedidor, DateTime fechaI, DateTime fechaf)
        {
            // Returns one meter's readings between two dates from the ConPrestadora view. The
            // method appends no ORDER BY, so the order is whatever the builder's query gives.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            // Same builder as queryListaPorIdLogEntreDosFechas, but with the ID_Medidor column and
            // the ConPrestadora view.
            string query = this.queryListaPorIdMedidorEntreDosFechas(idMedidor,
                fechaI, fechaf);
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Serie_Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.IdPrestadora = validaNulos.intv(Row, "idPrestadora");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Id_Medidor = validaNulos.intd(Row, "ID_Medidor");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    lista.Add(modelo);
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
        /// Obtiene la lista de modelos.
        /// </summary>
        /// <returns></returns>       
        public List<MJV_V_LecturasPorAprovechamiento> listaPorIdTituloEntreFechas(
            int idTitulo, DateTime fechaI, DateTime fechaf)
        {
            // Returns one title's readings between two dates from the plain view, with no ordering
            // added here.
            SqlConnection conexion = new DataAccessManager().GetConnection1();
            var lista = new List<MJV_V_LecturasPorAprovechamiento>();
            MJV_V_LecturasPorAprovechamiento modelo;
            ValidaNullables validaNulos = new ValidaNullables();
            // The title id is passed as the IdTitulo column value. The helper names its parameter
            // id_concesion, but it receives this same id.
            string query = this.queryListaPorIdTituloEntreDosFechas(idTitulo,
                fechaI, fechaf);
            try
            {
                DataTable data = new DataTable();
                SqlDataAdapter SqlAdapter = new SqlDataAdapter(query, conexion);
                SqlAdapter.Fill(data);
                foreach (DataRow Row in data.Rows)
                {
                    modelo = new MJV_V_LecturasPorAprovechamiento();
                    modelo.Idlog = validaNulos.intd(Row, "Id_Logs");
                    // The serial comes from "Medidor", and Id_Medidor and IdPrestadora are not set
                    // in this mapping.
                    modelo.Serie_medidor = validaNulos.stringd(Row, "Medidor");
                    modelo.Id_aprovechamiento = validaNulos.stringd(Row, "Id_Aprovechamiento");
                    modelo.Det_anexo = validaNulos.stringd(Row, "Det_Anexo");
                    modelo.IdTitulo = validaNulos.intd(Row, "IdTitulo");
                    modelo.Titulo = validaNulos.stringd(Row, "titulo");
                    modelo.Titular = validaNulos.stringd(Row, "titular");
                    modelo.Lectura = validaNulos.intv(Row, "Lectura");
                    modelo.Fecha_hora = validaNulos.dateTimed(Row, "Fecha_Hora");
                    modelo.Latitud = validaNulos.floatd(Row, "Lat");
                    modelo.Longitud = validaNulos.floatd(Row, "Long");
                    modelo.Estado = validaNulos.stringd(Row, "Estado");
                    modelo.Nom_mun = validaNulos.stringd(Row, "Nombre_Mun");
                    modelo.Nom_oc = validaNulos.stringd(Row, "Nom_Oc");
                    modelo.Idum = validaNulos.intd(Row, "IdUM");
                    modelo.Nom_acui = validaNulos.stringv(Row, "Nom_Acui");
                    modelo.Usuario = validaNulos.stringv(Row, "Usuario");
                    modelo.IdGiro = validaNulos.intv(Row, "idGiroIndustrial");
                    modelo.IdGrupo = validaNulos.intv(Row, "idGrupoEmpresa");
                    modelo.IdTipoUso = validaNulos.intv(Row, "idTipoUso");
                    lista.Add(modelo);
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
        /// Funcion que regresa la query para obtener el registro por idlog.
        /// </summary>
        /// <param name="idlog">Valor para seleccionar el registro</param>
        /// <returns></returns>
        private string queryObtenerPorIdLog(int idlog)
        {
            // Builds a single-record lookup on Id_Logs in the plain view. Every query method
            // creates a new builder instance, so no builder state carries over between calls.
            CreaQueryObtenerPor objQuery = new CreaQueryObtenerPor();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamiento]",
                "Id_Logs", idlog);
        }
        /// <summary>
        /// Funcion que regresa el query para obtener la lista completa.
        /// </summary>
        /// <returns></returns>
        private string querySelectAll()
        {
            // Passes only the view name, so the resulting text has no filter, which gives lista()
            // its full-view result.
            CreaQuerySelect objQuery = new CreaQuerySelect();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamiento]");
        }
        /// <summary>
        /// Funcion que regresa el query para obtener la lista completa.
        /// </summary>
        /// <returns></returns>
        private string querySelectAllPorIdGiro(int idgiro)
        {
            // Column name IdGiroIndustrial with the given id. The calling method appends its date
            // range and ORDER BY after this text.
            CreaQuerySelectAllWhere objQuery = new CreaQuerySelectAllWhere();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamiento]",
                "IdGiroIndustrial", idgiro);
        }
        /// <summary>
        /// Funcion que regresa el query para obtener la lista completa.
        /// </summary>
        /// <returns></returns>
        private string querySelectAllPorIdGrupo(int idgrupo)
        {
            // Column name IdGrupoEmpresa on the plain view. The caller appends the same date-range
            // text as the Giro and TipoUso methods.
            CreaQuerySelectAllWhere objQuery = new CreaQuerySelectAllWhere();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamiento]",
                "IdGrupoEmpresa", idgrupo);
        }
        /// <summary>
        /// Funcion que regresa el query para obtener la lista completa.
        /// </summary>
        /// <returns></returns>
        private string querySelectAllPorIdTipoUso(int idTipoUso)
        {
            // This is the only "SelectAllWhere" helper that targets the ConPrestadora view, so
            // listaPorFecha_IDTipoUso reads from that view.
            CreaQuerySelectAllWhere objQuery = new CreaQuerySelectAllWhere();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamientoConPrestadora]",
                "idTipoUso", idTipoUso);
        }

        /// <summary>
        /// Funcion que regresa el query para obtener las lecturas a partir del idlog.
        /// </summary>
        /// <param name="idlog">Valor para seleccionar los registros</param>
        /// <returns></returns>
        private string querySelectAllPorIdLog(
            int idlog)
        {
            // Same builder and view as querySelectAllPorIdGrupo, with Id_Logs as the filter
            // column.
            CreaQuerySelectAllWhere objQuery = new CreaQuerySelectAllWhere();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamiento]", 
                "Id_Logs", idlog);
        }
        /// <summary>
        /// Funcion que regresa el query para obtener las lecturas a partir del fechahora.
        /// </summary>
        /// <param name="filaInicio">Numero del registro con el que empieza la pagina.</param>
        /// <param name="filaFin">Numero del registro con el que termina la pagina.</param>
        /// <returns></returns>
        private string querySelectAllPaginadoPorIdLog(
            int filaInicio,
            int filaFin)
        {
            // The view and the Id_Logs column name go to the paging builder together with the row
            // bounds it uses to cut out one page.
            CreaQuerySelectPaginado objQuery = new CreaQuerySelectPaginado();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamiento]", 
                "Id_Logs", filaInicio, filaFin);
        }
        /// <summary>
        /// Funcion que regresa el query para obtener la lista completa
        /// a partir de una fecha
        /// </summary>
        private string querySelectAllPorFecha(DateTime fecha)
        {
            // Every date-based list method starts from this text and appends its own "and ..."
            // condition. If the builder stopped ending on a WHERE condition, those methods would
            // need changing.
            CreaQuerySelectAllWhere objQuery = new CreaQuerySelectAllWhere();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamiento]", 
                "Fecha_Hora", fecha);
        }
        /// <summary>
        /// Funcion que regresa el query para obtener las lecturas del mes
        /// de un aprovechamiento
        /// </summary>
        private string queryLecturasDelMesDeUnAprovechamiento
            (string id_aprovechamiento,
            int anio, int mes)
        {
            // Literal SQL with named placeholders. The method's arguments are not placed in the
            // text, so the caller must bind @id_aprovechamiento, @anio and @mes before running the
            // command.
            return "SELECT * FROM [dbo].[v_LecturasPorAprovechamiento]" +
                " WHERE Id_Aprovechamiento = @id_aprovechamiento" +
                " AND YEAR(Fecha_Hora) = @anio AND MONTH(Fecha_Hora) = @mes";
        }
        private string querylistaPorIdAprovechamiento(string id_aprovechameinto)
        {
            return "SELECT * FROM [dbo].[v_LecturasPorAprovechamiento]" +
                " WHERE Id_Aprovechamiento = @id_aprovechamiento";
        }

        /// <summary>
        /// Funcion que regresa la query para obtener el registro por fechahora.
        /// </summary>
        /// <param name="idlog">Valor para seleccionar el registro</param>
        /// <returns></returns>
        private string queryObtenerPorFechaHora(
            int idlog)
        {
            // Builds an Id_Logs single-record lookup against the view name given here, which
            // differs from the plain view name used elsewhere in this class.
            CreaQueryObtenerPor objQuery = new CreaQueryObtenerPor();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamientoa]",
                "Id_Logs", idlog);
        }

        /// <summary>
        /// Funcion que regresa la query para obtener el registro por id_log y fecha.
        /// </summary>
        /// <param name="idlog">Valor para seleccionar el registro</param>
        /// <param name="fecha">Fecha a buscar</param>
        /// <returns></returns>
        private string queryObtenerPorIdLogFecha(int idlog, DateTime fecha)
        {
            // CreaQueryPorVariableFecha receives a key column with its value and a date column
            // with the date to match. Both obtenerPorIdLogFecha and obtenerPorIdLogYFecha get
            // their text from this builder with the same arguments.
            CreaQueryPorVariableFecha objQuery = new CreaQueryPorVariableFecha();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamiento]",
                "Id_Logs", idlog, "Fecha_Hora", fecha);
        }
        /// <summary>
        /// Funcion que regresa la query para obtener la lista de datos por
        /// rango de fechas.
        /// </summary>
        /// <param name="idlog">Valor para seleccionar el registro</param>
        /// <returns></returns>
        private string queryListaPorIdLogEntreDosFechas(
            int idlog, DateTime fechaI, DateTime fechaf)
        {
            // The builder takes the view, the key column with its value, the date column, and both
            // bounds in order. Swapping fechaI and fechaf changes the range that is passed on.
            CreaQueryPorValiableEntreDosFechas objQuery =
                new CreaQueryPorValiableEntreDosFechas();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamiento]",
                "Id_Logs", idlog, "Fecha_Hora",
                fechaI, fechaf);
        }
        /// <summary>
        /// Funcion que regresa la query para obtener la lista de Logs
        /// agrupados por la variable mandada.
        /// </summary>
        /// <param name="variable">Columna por la que se agrupa</param>
        /// <returns></returns>
        private string queryListaAgrupaIdlogsPorVariable(string variable)
        {
            // The grouping column comes from the caller, and id_Logs is always the second column.
            // The string goes straight into the builder, so only fixed column names are passed
            // from this class.
            CreaQueryListaDosVariablesAgrupadasPor objQuery =
                new CreaQueryListaDosVariablesAgrupadasPor();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamientoConPrestadora]",
                variable, "id_Logs");
        }


        /// <summary>
        /// Funcion que regresa la query para obtener el registro por id_medidor.
        /// </summary>
        /// <param name="id_medidor">Valor para seleccionar el registro</param>
        /// <returns></returns>
        private string queryObtenerPorIdMedidor(int id_medidor)
        {
            // ID_Medidor lookup on the ConPrestadora view. The calling method returns a model only
            // when this matches exactly one row.
            CreaQueryObtenerPor objQuery = new CreaQueryObtenerPor();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamientoConPrestadora]",
                "ID_Medidor", id_medidor);
        }

        /// <summary>
        /// Funcion que regresa el query para obtener la lista completa.
        /// </summary>
        /// <returns></returns>
        private string querySelectAllPorIdMedidor(
            int id_medidor)
        {
            // Same view and column as queryObtenerPorIdMedidor, but through the select-all
            // builder, so every matching row is returned.
            CreaQuerySelectAllWhere objQuery = new CreaQuerySelectAllWhere();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamientoConPrestadora]",
                "ID_Medidor", id_medidor);
        }

        /// <summary>
        /// Funcion que regresa el query para obtener las lecturas a partir del fechahora.
        /// </summary>
        /// <param name="filaInicio">Numero del registro con el que empieza la pagina.</param>
        /// <param name="filaFin">Numero del registro con el que termina la pagina.</param>
        /// <returns></returns>
        private string querySelectAllPaginadoPorIdMedidor(
            int filaInicio,
            int filaFin)
        {
            // Paging over the ConPrestadora view, with ID_Medidor passed as the column name and
            // the row bounds passed through unchanged.
            CreaQuerySelectPaginado objQuery = new CreaQuerySelectPaginado();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamientoConPrestadora]",
                "ID_Medidor", filaInicio, filaFin);
        }

        /// <summary>
        /// Funcion que regresa el query para obtener las lecturas del mes
        /// de un medidor
        /// </summary>
        private string queryLecturasDelMesDeID_Medidor
            (int id_medidor, int anio, int mes)
        {
            // Passes the meter column, its value, the date column and the year and month in this
            // order. The builder decides how the month filter is expressed.
            CreaQueryPorVariableMes objQuery = new CreaQueryPorVariableMes();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamientoConPrestadora]",
                "ID_Medidor",id_medidor ,"Fecha_Hora", anio, mes);
        }
        /// <summary>
        /// Funcion que regresa la query para obtener el registro por id_medidor.
        /// </summary>
        /// <param name="id_medidor">Valor para seleccionar el registro</param>
        /// <returns></returns>
        private string querylistaPorIdMedidor(int id_medidor)
        {
            // Produces the same text as queryObtenerPorIdMedidor: same builder, view and column.
            CreaQueryObtenerPor objQuery = new CreaQueryObtenerPor();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamientoConPrestadora]",
                "ID_Medidor", id_medidor);
        }

        /// <summary>
        /// Funcion que regresa la query para obtener el registro por fechahora.
        /// </summary>
        /// <param name="id_medidor">Valor para seleccionar el registro</param>
        /// <returns></returns>
        private string queryObtenerPorFechaHoraMedidor(
            int id_medidor)
        {
            // Produces the same ID_Medidor single-record text as queryObtenerPorIdMedidor.
            CreaQueryObtenerPor objQuery = new CreaQueryObtenerPor();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamientoConPrestadora]",
                "ID_Medidor", id_medidor);
        }
        /// <summary>
        /// Funcion que regresa la query para obtener el registro por id_medidor y fecha.
        /// </summary>
        /// <param name="id_medidor">Valor para seleccionar el registro</param>
        /// <param name="fecha">Fecha a buscar</param>
        /// <returns></returns>
        private string queryObtenerPorIdMedidorFecha(
            int id_medidor, DateTime fecha)
        {
            // Uses the plain view, not ConPrestadora, with ID_Medidor and Fecha_Hora as the key
            // and date columns.
            CreaQueryPorVariableFecha objQuery = new CreaQueryPorVariableFecha();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamiento]",
                "ID_Medidor", id_medidor, "Fecha_Hora", fecha);
        }
        /// <summary>
        /// Identical in arguments to queryObtenerPorIdLogFecha. obtenerPorIdLogYFecha uses this
        /// helper and adds no title condition.
        /// </summary>
        private string queryObtenerPorIdLogYFecha(
            int idLog, DateTime fecha)
        {
            // The builder receives Id_Logs with the log id and Fecha_Hora with the date, against
            // the plain view.
            CreaQueryPorVariableFecha objQuery = new CreaQueryPorVariableFecha();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamiento]",
                "Id_Logs", idLog, "Fecha_Hora", fecha);
        }
        /// <summary>
        /// Funcion que regresa la query para obtener la lista de datos por
        /// rango de fechas.
        /// </summary>
        /// <param name="id_medidor">Valor para seleccionar el registro</param>
        /// <returns></returns>
        private string queryListaPorIdMedidorEntreDosFechas(
            int id_medidor, DateTime fechaI, DateTime fechaf)
        {
            // The meter-range query reads from the ConPrestadora view, which supplies the
            // idPrestadora column that listaPorIdMedidorEntreFechas maps.
            CreaQueryPorValiableEntreDosFechas objQuery =
                new CreaQueryPorValiableEntreDosFechas();
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamientoConPrestadora]",
                "ID_Medidor", id_medidor, "Fecha_Hora",
                fechaI, fechaf);
        }

        /// <summary>
        /// Builds a date-range query keyed by IdTitulo on the plain view. The id_concesion argument
        /// is the title id passed in by listaPorIdTituloEntreFechas.
        /// </summary>
        private string queryListaPorIdTituloEntreDosFechas(
            int id_concesion, DateTime fechaI, DateTime fechaf)
        {
            CreaQueryPorValiableEntreDosFechas objQuery =
                new CreaQueryPorValiableEntreDosFechas();
            // The argument order matches the other range helpers: view, key column, key value,
            // date column, start date, end date.
            return objQuery.setQuery("[dbo].[v_LecturasPorAprovechamiento]",
                "IdTitulo", id_concesion, "Fecha_Hora",
                fechaI, fechaf);
        }
    }
}
