/*
 * Read-only contract for MJV_VW_DORLEZO_NO_LECTURAS records keyed by ID_LOGS; no add, update or
 * delete.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJV_VW_DORLEZO_NO_LECTURAS
    {
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_DORLEZO_NO_LECTURAS> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_DORLEZO_NO_LECTURAS> listaPorID_LOGS(int ID_LOGS);
        /// <summary>
        /// Passing two ints picks this filaInicio/filaFin overload, not the ID_LOGS list.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_DORLEZO_NO_LECTURAS> listaPorID_LOGS(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJV_VW_DORLEZO_NO_LECTURAS obtenerPorID_LOGS(int ID_LOGS);
    }
}
