/*
 * Read-only contract for MJV_Vw_Padron_Medidores_Anexo records keyed by IdUM, declaring no add,
 * update or delete.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJV_Vw_Padron_Medidores_Anexo
    {
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_Vw_Padron_Medidores_Anexo> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_Vw_Padron_Medidores_Anexo> listaPorIdUM(int IdUM);
        /// <summary>
        /// Two ints pick this filaInicio/filaFin overload instead of the IdUM list.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_Vw_Padron_Medidores_Anexo> listaPorIdUM(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJV_Vw_Padron_Medidores_Anexo obtenerPorIdUM(int IdUM);
    }
}
