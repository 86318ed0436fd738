/*
 * Read-only contract for MJV_VW_TOTALES_ACUIFEROS records keyed by IdAcuifero; it declares no add,
 * update or delete.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJV_VW_TOTALES_ACUIFEROS
    {
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_TOTALES_ACUIFEROS> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_TOTALES_ACUIFEROS> listaPorIdAcuifero(int IdAcuifero);
        /// <summary>
        /// Two ints select this filaInicio/filaFin overload rather than the IdAcuifero list.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_TOTALES_ACUIFEROS> listaPorIdAcuifero(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJV_VW_TOTALES_ACUIFEROS obtenerPorIdAcuifero(int IdAcuifero);
    }
}
