/*
 * Read-only contract for MJV_VW_TOTALES_ESTADOS records keyed by IdEdo, declaring no write
 * members.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJV_VW_TOTALES_ESTADOS
    {
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_TOTALES_ESTADOS> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_TOTALES_ESTADOS> listaPorIdEdo(int IdEdo);
        /// <summary>
        /// Two ints pick this filaInicio/filaFin overload, not the IdEdo list.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_TOTALES_ESTADOS> listaPorIdEdo(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJV_VW_TOTALES_ESTADOS obtenerPorIdEdo(int IdEdo);
    }
}
