/*
 * Read-only contract returning MJV_VW_DATOSGENERALES records; it offers no add, update or delete.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJV_VW_DATOSGENERALES
    {
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_DATOSGENERALES> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_DATOSGENERALES> listaPorIdUM(int IdUM);
        /// <summary>
        /// Same name as the IdUM lookup, but two ints select this filaInicio/filaFin overload.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_DATOSGENERALES> listaPorIdUM(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJV_VW_DATOSGENERALES obtenerPorIdUM(int IdUM);
    }
}
