/*
 * Read-only contract returning MJV_VW_DATOSGENERALES_ACTIVOS records, shaped like the
 * DATOSGENERALES one and with no write members.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJV_VW_DATOSGENERALES_ACTIVOS
    {
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_DATOSGENERALES_ACTIVOS> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_DATOSGENERALES_ACTIVOS> listaPorIdUM(int IdUM);
        /// <summary>
        /// Two ints select this filaInicio/filaFin overload rather than the IdUM lookup.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_DATOSGENERALES_ACTIVOS> listaPorIdUM(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJV_VW_DATOSGENERALES_ACTIVOS obtenerPorIdUM(int IdUM);
    }
}
