/*
 * Reads fault-tracking rows from the database view [dbo].[v_SeguimientoDeFallasConPrestadora] and
 * turns each row into an MJV_V_SeguimientoDeFallas object. Each public method first gets SQL text,
 * either from a private query helper that hands the view name, a column name and a value to a
 * builder in DAO.StandardServices.ParaBaseDeDatos, or by appending a month and year filter to the
 * text from querySelectAll. It then gets its own connection from DataAccessManager, loads the
 * whole result into a DataTable with SqlDataAdapter.Fill, and copies every column into a new
 * object through ValidaNullables. The class has no fields, so no state is shared between calls,
 * and no call has to come before another. Each method closes its connection in a finally block,
 * whether it returns normally or throws.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MODELS.ModelosJ;
using DAO.StandardServices.ParaBaseDeDatos;

namespace DAO.DAOJ
{
	/// <summary>
	/// Holds no instance state: every method creates its own connection, DataTable, adapter and
	/// ValidaNullables, so one instance can be reused for any number of calls in any order.
	/// </summary>
	public class DAOJV_V_SeguimientoDeFallas
	
	{
	
	/// <summary>
	/// Returns one object per row of the unfiltered select text from querySelectAll. An empty view
	/// gives an empty list, never null.
	/// </summary>
	public List<MJV_V_SeguimientoDeFallas> lista() {
	    // Each call gets a new connection and closes it in the finally block below, so no
	    // connection outlives the call.
	    SqlConnection conn = new DataAccessManager().GetConnection1();
	 
	    MJV_V_SeguimientoDeFallas obj;
	    List<MJV_V_SeguimientoDeFallas> lista = new List<MJV_V_SeguimientoDeFallas>();
	    // One ValidaNullables instance converts every column of every row in this call. The method
	    // chosen for each column (intd, intv, stringd and so on) decides how that column's value
	    // is read.
	    ValidaNullables valida = new ValidaNullables();
	    string query = querySelectAll();
	   
	    try
        {
		    System.Data.DataTable dt = new System.Data.DataTable();
		    // SqlDataAdapter.Fill opens the connection itself when it is closed and closes it
		    // again afterwards, so no explicit Open call is needed. The full result is held in
		    // memory before any object is built.
		    System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query,conn);
		    da.Fill(dt);
	        // A new object is created for each row before its fields are set, so the list never
	        // holds two references to the same object. With zero rows the loop is skipped and the
	        // empty list is returned.
	        foreach (System.Data.DataRow dr in dt.Rows) {
                obj = new MJV_V_SeguimientoDeFallas();
                // The string arguments are column names of the view. Renaming a column in the view
                // means changing the same name in every method of this class, because each method
                // repeats the whole mapping.
                obj.Id_logs = valida.intd(dr,"Id_Logs");
                obj.Tipo = valida.chard(dr,"Tipo");
                obj.Fecha_ap = valida.datetimev(dr,"Fecha_Ap");
                obj.Id_falla = valida.intv(dr,"Id_Falla");
                obj.Descripcion =valida.stringd(dr,"Descripcion");
                obj.Id_evento = valida.intv(dr,"Id_Evento");
                obj.Fecha_diag = valida.datetimev(dr,"Fecha_Diag");
                obj.Diagnostico =valida.stringd(dr,"Diagnostico");
                obj.Dias_t_diag = valida.intv(dr,"Dias_T_Diag");
                obj.Fecha_solucion = valida.datetimev(dr,"Fecha_Solucion");
                obj.Solucion =valida.stringd(dr,"Solucion");
                obj.Dias_t_sol = valida.intv(dr,"Dias_T_Sol");
                obj.Total_eventos = valida.intv(dr,"Total_Eventos");
                obj.Atendida = valida.boolv(dr,"Atendida");
                obj.Fecha_ult_evento = valida.datetimev(dr,"Fecha_Ult_Evento");
                obj.Dias_t_t = valida.intv(dr,"Dias_T_T");
                obj.Serie_medidor =valida.stringd(dr,"Serie_Medidor");
                obj.Id_aprovechamiento =valida.stringd(dr,"Id_Aprovechamiento");
                obj.Titulo =valida.stringd(dr,"Titulo");
                obj.Id_oc = valida.intd(dr,"Id_Oc");
                obj.Iddl = valida.intv(dr,"Iddl");
                obj.IdPrestadora = valida.intv(dr,"IdPrestadora");
	            lista.Add(obj);
	        }
	        // The return sits inside try, so the finally block closes the connection before the
	        // caller receives the list.
	        return lista;
	    }
	    catch
	    {
	        // The bare throw passes the exception on with its original stack trace. The catch
	        // block does nothing else.
	        throw;
	    }
        finally
        {
	        // Runs on every exit path, both on a normal return and on an exception from Fill or
	        // from the mapping.
	        conn.Close();
	    }
	}

	/// <summary>
	/// Returns the single row whose id_Logs equals the argument, or null when the query returns no
	/// row or more than one row. Query text comes from queryObtenerPorid_Logs.
	/// </summary>
	public MJV_V_SeguimientoDeFallas obtenerPorid_Logs(int id_Logs)
	{
	    SqlConnection conn = new DataAccessManager().GetConnection1();
	    System.Data.DataTable dt = new System.Data.DataTable();
	    string query = queryObtenerPorid_Logs(id_Logs);
	    // The object is created before the query runs. It is filled only when exactly one row
	    // comes back, and it is returned only in that case.
	    MJV_V_SeguimientoDeFallas obj = new MJV_V_SeguimientoDeFallas();
        ValidaNullables valida = new ValidaNullables();
	    
	    try
	    {
	        
	        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query,conn);
	        da.Fill(dt);
	       

	        // The row count decides the result. For example, 1 row gives a filled object, 0 rows
	        // gives null, and 2 rows also gives null.
	        int numeroRegistrosObtenidos = dt.Rows.Count;
	        if (dt != null && numeroRegistrosObtenidos == 1)
	        {
	         	// Only the first and only row is read, because the branch requires a count of
	         	// exactly one.
	         	System.Data.DataRow dr = dt.Rows[0];
                obj.Id_logs = valida.intd(dr,"Id_Logs");
                obj.Tipo = valida.chard(dr,"Tipo");
                obj.Fecha_ap = valida.datetimev(dr,"Fecha_Ap");
                obj.Id_falla = valida.intv(dr,"Id_Falla");
                obj.Descripcion =valida.stringd(dr,"Descripcion");
                obj.Id_evento = valida.intv(dr,"Id_Evento");
                obj.Fecha_diag = valida.datetimev(dr,"Fecha_Diag");
                obj.Diagnostico =valida.stringd(dr,"Diagnostico");
                obj.Dias_t_diag = valida.intv(dr,"Dias_T_Diag");
                obj.Fecha_solucion = valida.datetimev(dr,"Fecha_Solucion");
                obj.Solucion =valida.stringd(dr,"Solucion");
                obj.Dias_t_sol = valida.intv(dr,"Dias_T_Sol");
                obj.Total_eventos = valida.intv(dr,"Total_Eventos");
                obj.Atendida = valida.boolv(dr,"Atendida");
                obj.Fecha_ult_evento = valida.datetimev(dr,"Fecha_Ult_Evento");
                obj.Dias_t_t = valida.intv(dr,"Dias_T_T");
                obj.Serie_medidor =valida.stringd(dr,"Serie_Medidor");
                obj.Id_aprovechamiento =valida.stringd(dr,"Id_Aprovechamiento");
                obj.Titulo =valida.stringd(dr,"Titulo");
                obj.Id_oc = valida.intd(dr,"Id_Oc");
                obj.Iddl = valida.intv(dr,"Iddl");
                obj.IdPrestadora = valida.intv(dr, "IdPrestadora");
	        }
	        else
	        {
	            // More than one match returns null, the same value as no match, so a caller cannot
	            // tell the two cases apart from the return value.
	            if (numeroRegistrosObtenidos > 1)
	            {
	                return null;
	            }
	            else
	            {
	                if (numeroRegistrosObtenidos < 1)
	                {
	                    return null;
	                }

	            }
	        }

	        // Reached only after the single-row branch. Both zero and several rows have already
	        // returned null.
	        return obj;
	    }
	    catch
	    {
	        throw;
	    }
        finally
        {
	        conn.Close();
	    }
	}

	/// <summary>
	/// Like obtenerPorid_Logs, it filters on id_Logs, but it returns every matching row as a list
	/// instead of null when there are several, and an empty list when there are none. Query text
	/// comes from CreaQuerySelectAllWhere through querySelectAllPorid_Logs.
	/// </summary>
	public List<MJV_V_SeguimientoDeFallas> listaPorid_Logs(int id_Logs) {
	    SqlConnection conn = new DataAccessManager().GetConnection1();
	 
	    MJV_V_SeguimientoDeFallas obj;
	    List<MJV_V_SeguimientoDeFallas> lista = new List<MJV_V_SeguimientoDeFallas>();
	    ValidaNullables valida = new ValidaNullables();
	    string query = querySelectAllPorid_Logs(id_Logs);
	   
	    try
        {
		    System.Data.DataTable dt = new System.Data.DataTable();
		    System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query,conn);
		    da.Fill(dt);
	        foreach (System.Data.DataRow dr in dt.Rows) {
                obj = new MJV_V_SeguimientoDeFallas();
                obj.Id_logs = valida.intd(dr,"Id_Logs");
                obj.Tipo = valida.chard(dr,"Tipo");
                obj.Fecha_ap = valida.datetimev(dr,"Fecha_Ap");
                obj.Id_falla = valida.intv(dr,"Id_Falla");
                obj.Descripcion =valida.stringd(dr,"Descripcion");
                obj.Id_evento = valida.intv(dr,"Id_Evento");
                obj.Fecha_diag = valida.datetimev(dr,"Fecha_Diag");
                obj.Diagnostico =valida.stringd(dr,"Diagnostico");
                obj.Dias_t_diag = valida.intv(dr,"Dias_T_Diag");
                obj.Fecha_solucion = valida.datetimev(dr,"Fecha_Solucion");
                obj.Solucion =valida.stringd(dr,"Solucion");
                obj.Dias_t_sol = valida.intv(dr,"Dias_T_Sol");
                obj.Total_eventos = valida.intv(dr,"Total_Eventos");
                obj.Atendida = valida.boolv(dr,"Atendida");
                obj.Fecha_ult_evento = valida.datetimev(dr,"Fecha_Ult_Evento");
                obj.Dias_t_t = valida.intv(dr,"Dias_T_T");
                obj.Serie_medidor =valida.stringd(dr,"Serie_Medidor");
                obj.Id_aprovechamiento =valida.stringd(dr,"Id_Aprovechamiento");
                obj.Titulo =valida.stringd(dr,"Titulo");
                obj.Id_oc = valida.intd(dr,"Id_Oc");
                obj.Iddl = valida.intv(dr,"Iddl");
                obj.IdPrestadora = valida.intv(dr,"IdPrestadora");
	            lista.Add(obj);
	        }
	        return lista;
	    }
	    catch
	    {
	        throw;
	    }
        finally
        {
	        conn.Close();
	    }
	}
    /// <summary>
    /// Returns all rows whose id_OC column equals the argument, using the same fill-and-map steps
    /// as lista. No match gives an empty list.
    /// </summary>
    public List<MJV_V_SeguimientoDeFallas> listaPorid_OC(int id_OC)
    {
        SqlConnection conn = new DataAccessManager().GetConnection1();

        MJV_V_SeguimientoDeFallas obj;
        List<MJV_V_SeguimientoDeFallas> lista = new List<MJV_V_SeguimientoDeFallas>();
        ValidaNullables valida = new ValidaNullables();
        // The filter column is passed to the builder as "id_OC", while the mapping below reads the
        // column "Id_Oc".
        string query = querySelectAllPorid_OC(id_OC);

        try
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query, conn);
            da.Fill(dt);
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                obj = new MJV_V_SeguimientoDeFallas();
                obj.Id_logs = valida.intd(dr, "Id_Logs");
                obj.Tipo = valida.chard(dr, "Tipo");
                obj.Fecha_ap = valida.datetimev(dr, "Fecha_Ap");
                obj.Id_falla = valida.intv(dr, "Id_Falla");
                obj.Descripcion = valida.stringd(dr, "Descripcion");
                obj.Id_evento = valida.intv(dr, "Id_Evento");
                obj.Fecha_diag = valida.datetimev(dr, "Fecha_Diag");
                obj.Diagnostico = valida.stringd(dr, "Diagnostico");
                obj.Dias_t_diag = valida.intv(dr, "Dias_T_Diag");
                obj.Fecha_solucion = valida.datetimev(dr, "Fecha_Solucion");
                obj.Solucion = valida.stringd(dr, "Solucion");
                obj.Dias_t_sol = valida.intv(dr, "Dias_T_Sol");
                obj.Total_eventos = valida.intv(dr, "Total_Eventos");
                obj.Atendida = valida.boolv(dr, "Atendida");
                obj.Fecha_ult_evento = valida.datetimev(dr, "Fecha_Ult_Evento");
                obj.Dias_t_t = valida.intv(dr, "Dias_T_T");
                obj.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                obj.Id_aprovechamiento = valida.stringd(dr, "Id_Aprovechamiento");
                obj.Titulo = valida.stringd(dr, "Titulo");
                // In lista, obtenerPorid_Logs and the three list methods filtered by id_Logs,
                // id_OC and idDL, Id_Oc is read with intd. The four date-filtered methods further
                // down read it with intv.
                obj.Id_oc = valida.intd(dr, "Id_Oc");
                obj.Iddl = valida.intv(dr, "Iddl");
                obj.IdPrestadora = valida.intv(dr, "IdPrestadora");
                lista.Add(obj);
            }
            return lista;
        }
        catch
        {
            throw;
        }
        finally
        {
            conn.Close();
        }
    }
    /// <summary>
    /// Returns all rows whose idDL column equals the argument. An int is passed, so this method
    /// cannot ask for rows whose column is NULL. listaPorFechaOrdenadaPorIdDL handles that case
    /// through its nullable parameter.
    /// </summary>
    public List<MJV_V_SeguimientoDeFallas> listaPoridDL(int idDL)
    {
        SqlConnection conn = new DataAccessManager().GetConnection1();

        MJV_V_SeguimientoDeFallas obj;
        List<MJV_V_SeguimientoDeFallas> lista = new List<MJV_V_SeguimientoDeFallas>();
        ValidaNullables valida = new ValidaNullables();
        // The builder receives the column name "idDL", and the mapping reads "Iddl".
        string query = querySelectAllPoridDL(idDL);

        try
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query, conn);
            da.Fill(dt);
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                obj = new MJV_V_SeguimientoDeFallas();
                obj.Id_logs = valida.intd(dr, "Id_Logs");
                obj.Tipo = valida.chard(dr, "Tipo");
                obj.Fecha_ap = valida.datetimev(dr, "Fecha_Ap");
                obj.Id_falla = valida.intv(dr, "Id_Falla");
                obj.Descripcion = valida.stringd(dr, "Descripcion");
                obj.Id_evento = valida.intv(dr, "Id_Evento");
                obj.Fecha_diag = valida.datetimev(dr, "Fecha_Diag");
                obj.Diagnostico = valida.stringd(dr, "Diagnostico");
                obj.Dias_t_diag = valida.intv(dr, "Dias_T_Diag");
                obj.Fecha_solucion = valida.datetimev(dr, "Fecha_Solucion");
                obj.Solucion = valida.stringd(dr, "Solucion");
                obj.Dias_t_sol = valida.intv(dr, "Dias_T_Sol");
                obj.Total_eventos = valida.intv(dr, "Total_Eventos");
                obj.Atendida = valida.boolv(dr, "Atendida");
                obj.Fecha_ult_evento = valida.datetimev(dr, "Fecha_Ult_Evento");
                obj.Dias_t_t = valida.intv(dr, "Dias_T_T");
                obj.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                obj.Id_aprovechamiento = valida.stringd(dr, "Id_Aprovechamiento");
                obj.Titulo = valida.stringd(dr, "Titulo");
                obj.Id_oc = valida.intd(dr, "Id_Oc");
                obj.Iddl = valida.intv(dr, "Iddl");
                obj.IdPrestadora = valida.intv(dr, "IdPrestadora");
                lista.Add(obj);
            }
            return lista;
        }
        catch
        {
            throw;
        }
        finally
        {
            conn.Close();
        }
    }
    /// <summary>
    /// This overload of listaPorid_Logs takes a row range instead of an id. Both bounds are handed
    /// unchanged to CreaQuerySelectPaginado together with "id_Logs", so how they are counted and
    /// whether they are inclusive is decided by that builder.
    /// </summary>
    public List<MJV_V_SeguimientoDeFallas> listaPorid_Logs(int filaInicio, int filaFin)
    {
        SqlConnection conn = new DataAccessManager().GetConnection1();

        MJV_V_SeguimientoDeFallas obj;
        List<MJV_V_SeguimientoDeFallas> lista = new List<MJV_V_SeguimientoDeFallas>();
        ValidaNullables valida = new ValidaNullables();
        // Query text comes from querySelectAllPaginadoPorid_Logs. The rest of the method matches
        // lista, so a range with no rows gives an empty list.
        string query = querySelectAllPaginadoPorid_Logs(filaInicio, filaFin);

        try
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query, conn);
            da.Fill(dt);
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                obj = new MJV_V_SeguimientoDeFallas();
                obj.Id_logs = valida.intd(dr, "Id_Logs");
                obj.Tipo = valida.chard(dr, "Tipo");
                obj.Fecha_ap = valida.datetimev(dr, "Fecha_Ap");
                obj.Id_falla = valida.intv(dr, "Id_Falla");
                obj.Descripcion = valida.stringd(dr, "Descripcion");
                obj.Id_evento = valida.intv(dr, "Id_Evento");
                obj.Fecha_diag = valida.datetimev(dr, "Fecha_Diag");
                obj.Diagnostico = valida.stringd(dr, "Diagnostico");
                obj.Dias_t_diag = valida.intv(dr, "Dias_T_Diag");
                obj.Fecha_solucion = valida.datetimev(dr, "Fecha_Solucion");
                obj.Solucion = valida.stringd(dr, "Solucion");
                obj.Dias_t_sol = valida.intv(dr, "Dias_T_Sol");
                obj.Total_eventos = valida.intv(dr, "Total_Eventos");
                obj.Atendida = valida.boolv(dr, "Atendida");
                obj.Fecha_ult_evento = valida.datetimev(dr, "Fecha_Ult_Evento");
                obj.Dias_t_t = valida.intv(dr, "Dias_T_T");
                obj.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                obj.Id_aprovechamiento = valida.stringd(dr, "Id_Aprovechamiento");
                obj.Titulo = valida.stringd(dr, "Titulo");
                obj.Id_oc = valida.intd(dr, "Id_Oc");
                obj.Iddl = valida.intv(dr, "Iddl");
                obj.IdPrestadora = valida.intv(dr, "IdPrestadora");
                lista.Add(obj);
            }
            return lista;
        }
        catch
        {
            throw;
        }
        finally
        {
            conn.Close();
        }
    }

    /// <summary>
    /// Filters and sorts through CreaQuerySelectcionarPorFechaOrdenadoPorVariable, which receives
    /// the date column "Fecha_Ap", the full fecha value and the sort column "Serie_Medidor". How
    /// fecha is compared is decided inside that builder.
    /// </summary>
    public List<MJV_V_SeguimientoDeFallas> listaPorFechaOrdenadaPorSerieMedidor(DateTime fecha)
    {
        SqlConnection conn = new DataAccessManager().GetConnection1();

        MJV_V_SeguimientoDeFallas obj;
        List<MJV_V_SeguimientoDeFallas> lista = new List<MJV_V_SeguimientoDeFallas>();
        ValidaNullables valida = new ValidaNullables();
        string query = querySelectAllPorFechaOrdenadoPorSerieMedidor(fecha);

        try
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query, conn);
            da.Fill(dt);
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                obj = new MJV_V_SeguimientoDeFallas();
                obj.Id_logs = valida.intd(dr, "Id_Logs");
                obj.Tipo = valida.chard(dr, "Tipo");
                obj.Fecha_ap = valida.datetimev(dr, "Fecha_Ap");
                obj.Id_falla = valida.intv(dr, "Id_Falla");
                obj.Descripcion = valida.stringd(dr, "Descripcion");
                obj.Id_evento = valida.intv(dr, "Id_Evento");
                obj.Fecha_diag = valida.datetimev(dr, "Fecha_Diag");
                obj.Diagnostico = valida.stringd(dr, "Diagnostico");
                obj.Dias_t_diag = valida.intv(dr, "Dias_T_Diag");
                obj.Fecha_solucion = valida.datetimev(dr, "Fecha_Solucion");
                obj.Solucion = valida.stringd(dr, "Solucion");
                obj.Dias_t_sol = valida.intv(dr, "Dias_T_Sol");
                obj.Total_eventos = valida.intv(dr, "Total_Eventos");
                obj.Atendida = valida.boolv(dr, "Atendida");
                obj.Fecha_ult_evento = valida.datetimev(dr, "Fecha_Ult_Evento");
                obj.Dias_t_t = valida.intv(dr, "Dias_T_T");
                obj.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                obj.Id_aprovechamiento = valida.stringd(dr, "Id_Aprovechamiento");
                obj.Titulo = valida.stringd(dr, "Titulo");
                // From this method on, Id_Oc is read with intv rather than intd.
                obj.Id_oc = valida.intv(dr, "Id_Oc");
                obj.Iddl = valida.intv(dr, "Iddl");
                obj.IdPrestadora = valida.intv(dr, "IdPrestadora");
                lista.Add(obj);
            }
            return lista;
        }
        catch
        {
            throw;
        }
        finally
        {
            conn.Close();
        }
    }
    /// <summary>
    /// Returns every row whose Fecha_Ap falls in the same calendar month and year as fecha. The SQL
    /// is built here from querySelectAll instead of through a helper.
    /// </summary>
    public List<MJV_V_SeguimientoDeFallas> listaPorFechaOrdenadaPorPrestadora(DateTime fecha)
    {
        // Only the month and year of fecha are used. For example, any fecha in month 3 of a given
        // year yields the filter MONTH(Fecha_Ap)=3 AND YEAR(Fecha_Ap)= that year, whatever its day
        // or time.
        int year = fecha.Year;
        int month = fecha.Month;
        SqlConnection conn = new DataAccessManager().GetConnection1();

        MJV_V_SeguimientoDeFallas obj;
        List<MJV_V_SeguimientoDeFallas> lista = new List<MJV_V_SeguimientoDeFallas>();
        ValidaNullables valida = new ValidaNullables();
        // The WHERE clause is appended as text to the output of querySelectAll. This only forms a
        // valid statement while that output ends without its own WHERE or ORDER BY. The rows are
        // ordered by IdPrestadora.
        string query = querySelectAll()+" WHERE  MONTH(Fecha_Ap)="+month+" AND   YEAR(Fecha_Ap) ="+year+" ORDER BY IdPrestadora";

        try
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query, conn);
            da.Fill(dt);
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                obj = new MJV_V_SeguimientoDeFallas();
                obj.Id_logs = valida.intd(dr, "Id_Logs");
                obj.Tipo = valida.chard(dr, "Tipo");
                obj.Fecha_ap = valida.datetimev(dr, "Fecha_Ap");
                obj.Id_falla = valida.intv(dr, "Id_Falla");
                obj.Descripcion = valida.stringd(dr, "Descripcion");
                obj.Id_evento = valida.intv(dr, "Id_Evento");
                obj.Fecha_diag = valida.datetimev(dr, "Fecha_Diag");
                obj.Diagnostico = valida.stringd(dr, "Diagnostico");
                obj.Dias_t_diag = valida.intv(dr, "Dias_T_Diag");
                obj.Fecha_solucion = valida.datetimev(dr, "Fecha_Solucion");
                obj.Solucion = valida.stringd(dr, "Solucion");
                obj.Dias_t_sol = valida.intv(dr, "Dias_T_Sol");
                obj.Total_eventos = valida.intv(dr, "Total_Eventos");
                obj.Atendida = valida.boolv(dr, "Atendida");
                obj.Fecha_ult_evento = valida.datetimev(dr, "Fecha_Ult_Evento");
                obj.Dias_t_t = valida.intv(dr, "Dias_T_T");
                obj.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                obj.Id_aprovechamiento = valida.stringd(dr, "Id_Aprovechamiento");
                obj.Titulo = valida.stringd(dr, "Titulo");
                obj.Id_oc = valida.intv(dr, "Id_Oc");
                obj.Iddl = valida.intv(dr, "Iddl");
                obj.IdPrestadora = valida.intv(dr, "IdPrestadora");
                lista.Add(obj);
            }
            return lista;
        }
        catch
        {
            throw;
        }
        finally
        {
            conn.Close();
        }
    }
    /// <summary>
    /// Combines the same month and year filter on Fecha_Ap with a condition on IDDL that depends on
    /// whether IDDL has a value.
    /// </summary>
    public List<MJV_V_SeguimientoDeFallas> listaPorFechaOrdenadaPorIdDL(DateTime fecha,int? IDDL)
    {
        // As in listaPorFechaOrdenadaPorPrestadora, the day and time of fecha play no part in the
        // filter.
        int year = fecha.Year;
        int month = fecha.Month;
        SqlConnection conn = new DataAccessManager().GetConnection1();

        MJV_V_SeguimientoDeFallas obj;
        List<MJV_V_SeguimientoDeFallas> lista = new List<MJV_V_SeguimientoDeFallas>();
        ValidaNullables valida = new ValidaNullables();
        // A non-null int? value is converted to text by string concatenation, so the statement
        // contains its decimal digits after "IDDL= ". A null value is matched with IS NULL.
        string query = querySelectAll() + " WHERE  MONTH(Fecha_Ap)=" + month + " AND   YEAR(Fecha_Ap) =" + year+ (IDDL.HasValue ? " AND IDDL= "+IDDL : " AND IDDL IS NULL");

        try
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query, conn);
            da.Fill(dt);
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                obj = new MJV_V_SeguimientoDeFallas();
                obj.Id_logs = valida.intd(dr, "Id_Logs");
                obj.Tipo = valida.chard(dr, "Tipo");
                obj.Fecha_ap = valida.datetimev(dr, "Fecha_Ap");
                obj.Id_falla = valida.intv(dr, "Id_Falla");
                obj.Descripcion = valida.stringd(dr, "Descripcion");
                obj.Id_evento = valida.intv(dr, "Id_Evento");
                obj.Fecha_diag = valida.datetimev(dr, "Fecha_Diag");
                obj.Diagnostico = valida.stringd(dr, "Diagnostico");
                obj.Dias_t_diag = valida.intv(dr, "Dias_T_Diag");
                obj.Fecha_solucion = valida.datetimev(dr, "Fecha_Solucion");
                obj.Solucion = valida.stringd(dr, "Solucion");
                obj.Dias_t_sol = valida.intv(dr, "Dias_T_Sol");
                obj.Total_eventos = valida.intv(dr, "Total_Eventos");
                obj.Atendida = valida.boolv(dr, "Atendida");
                obj.Fecha_ult_evento = valida.datetimev(dr, "Fecha_Ult_Evento");
                obj.Dias_t_t = valida.intv(dr, "Dias_T_T");
                obj.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                obj.Id_aprovechamiento = valida.stringd(dr, "Id_Aprovechamiento");
                obj.Titulo = valida.stringd(dr, "Titulo");
                obj.Id_oc = valida.intv(dr, "Id_Oc");
                obj.Iddl = valida.intv(dr, "Iddl");
                obj.IdPrestadora = valida.intv(dr, "IdPrestadora");
                lista.Add(obj);
            }
            return lista;
        }
        catch
        {
            throw;
        }
        finally
        {
            conn.Close();
        }
    }

    /// <summary>
    /// Same month and year filter on Fecha_Ap, plus an equality test on ID_Oc with the given id.
    /// </summary>
    public List<MJV_V_SeguimientoDeFallas> listaPorFechaOrdenadaPorIdOC(DateTime fecha, int IdOC)
    {
        int year = fecha.Year;
        int month = fecha.Month;
        SqlConnection conn = new DataAccessManager().GetConnection1();

        MJV_V_SeguimientoDeFallas obj;
        List<MJV_V_SeguimientoDeFallas> lista = new List<MJV_V_SeguimientoDeFallas>();
        ValidaNullables valida = new ValidaNullables();
        // IdOC is a non-nullable int, so there is no IS NULL branch. In SQL, an equality test
        // against NULL is never true, so rows whose ID_Oc is NULL are never returned by this
        // method.
        string query = querySelectAll() + " WHERE  MONTH(Fecha_Ap)=" + month + " AND   YEAR(Fecha_Ap) =" + year + " AND ID_Oc= " + IdOC;

        try
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(query, conn);
            da.Fill(dt);
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                obj = new MJV_V_SeguimientoDeFallas();
                obj.Id_logs = valida.intd(dr, "Id_Logs");
                obj.Tipo = valida.chard(dr, "Tipo");
                obj.Fecha_ap = valida.datetimev(dr, "Fecha_Ap");
                obj.Id_falla = valida.intv(dr, "Id_Falla");
                obj.Descripcion = valida.stringd(dr, "Descripcion");
                obj.Id_evento = valida.intv(dr, "Id_Evento");
                obj.Fecha_diag = valida.datetimev(dr, "Fecha_Diag");
                obj.Diagnostico = valida.stringd(dr, "Diagnostico");
                obj.Dias_t_diag = valida.intv(dr, "Dias_T_Diag");
                obj.Fecha_solucion = valida.datetimev(dr, "Fecha_Solucion");
                obj.Solucion = valida.stringd(dr, "Solucion");
                obj.Dias_t_sol = valida.intv(dr, "Dias_T_Sol");
                obj.Total_eventos = valida.intv(dr, "Total_Eventos");
                obj.Atendida = valida.boolv(dr, "Atendida");
                obj.Fecha_ult_evento = valida.datetimev(dr, "Fecha_Ult_Evento");
                obj.Dias_t_t = valida.intv(dr, "Dias_T_T");
                obj.Serie_medidor = valida.stringd(dr, "Serie_Medidor");
                obj.Id_aprovechamiento = valida.stringd(dr, "Id_Aprovechamiento");
                obj.Titulo = valida.stringd(dr, "Titulo");
                obj.Id_oc = valida.intv(dr, "Id_Oc");
                obj.Iddl = valida.intv(dr, "Iddl");
                obj.IdPrestadora = valida.intv(dr, "IdPrestadora");
                lista.Add(obj);
            }
            return lista;
        }
        catch
        {
            throw;
        }
        finally
        {
            conn.Close();
        }
    }
	
	/// <summary>
	/// Builds the single-record query used by obtenerPorid_Logs by passing the view name, the
	/// column "id_Logs" and the id to CreaQueryObtenerPor.
	/// </summary>
	private string	queryObtenerPorid_Logs(int id_Logs){
	   
	    DAO.StandardServices.ParaBaseDeDatos.CreaQueryObtenerPor creaQueryObtenerPor = new DAO.StandardServices.ParaBaseDeDatos.CreaQueryObtenerPor();
	    return creaQueryObtenerPor.setQuery("[dbo].[v_SeguimientoDeFallasConPrestadora]", "id_Logs", id_Logs);
	   	  	   
	}
	/// <summary>
	/// Produces the base select over the view. lista uses it alone, and the three month-filtered
	/// methods append WHERE text to it, so a change here changes all four.
	/// </summary>
	private string	querySelectAll(){
	   
	    DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelect creaQuerySelect = new DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelect();
	    return creaQuerySelect.setQuery("[dbo].[v_SeguimientoDeFallasConPrestadora]");
	   	  	   
	}
	
	/// <summary>
	/// Passes the view name, "id_Logs" and the id to CreaQuerySelectAllWhere.
	/// querySelectAllPorid_OC and querySelectAllPoridDL use the same builder with other columns.
	/// </summary>
	private string	querySelectAllPorid_Logs(int id_Logs){
	   
	    DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere creaQuerySelect = new DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere();
	    return creaQuerySelect.setQuery("[dbo].[v_SeguimientoDeFallasConPrestadora]", "id_Logs", id_Logs);
	   	  	   
	}
    
    /// <summary>
    /// Passes the view name, the column "id_Logs" and both row bounds to CreaQuerySelectPaginado
    /// for the paged overload of listaPorid_Logs.
    /// </summary>
    private string querySelectAllPaginadoPorid_Logs(int filaInicio,int filaFin)
    {

        DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectPaginado creaQuerySelect = new DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectPaginado();
        return creaQuerySelect.setQuery("[dbo].[v_SeguimientoDeFallasConPrestadora]","id_Logs",filaInicio,filaFin);

    }
    /// <summary>
    /// Supplies listaPorFechaOrdenadaPorSerieMedidor with a query that filters on Fecha_Ap and
    /// sorts by Serie_Medidor. Both column names are fixed here.
    /// </summary>
    private string querySelectAllPorFechaOrdenadoPorSerieMedidor(DateTime fecha)
    {

        DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectcionarPorFechaOrdenadoPorVariable creaQuerySelect = new DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectcionarPorFechaOrdenadoPorVariable();
        return creaQuerySelect.setQuery("[dbo].[v_SeguimientoDeFallasConPrestadora]", "Fecha_Ap", fecha, "Serie_Medidor");

    }
    /// <summary>
    /// Same builder as querySelectAllPorid_Logs, with the filter column "id_OC".
    /// </summary>
    private string querySelectAllPorid_OC(int id_OC)
    {

        DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere creaQuerySelect = new DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere();
        return creaQuerySelect.setQuery("[dbo].[v_SeguimientoDeFallasConPrestadora]", "id_OC", id_OC);

    }
    /// <summary>
    /// Same builder again, with the filter column "idDL". It is used only by listaPoridDL.
    /// </summary>
    private string querySelectAllPoridDL(int idDL)
    {

        DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere creaQuerySelect = new DAO.StandardServices.ParaBaseDeDatos.CreaQuerySelectAllWhere();
        return creaQuerySelect.setQuery("[dbo].[v_SeguimientoDeFallasConPrestadora]", "idDL", idDL);

    }
	}
}
