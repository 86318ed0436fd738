/*
 * Read-only contract for MJV_VW_TOTALES_RHA records keyed by IdOC, with no write members.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJV_VW_TOTALES_RHA
    {
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_TOTALES_RHA> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_TOTALES_RHA> listaPorIdOC(int IdOC);
        /// <summary>
        /// Two ints pick this filaInicio/filaFin overload instead of the IdOC list.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_TOTALES_RHA> listaPorIdOC(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJV_VW_TOTALES_RHA obtenerPorIdOC(int IdOC);
    }
}
