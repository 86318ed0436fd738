/*
 * Read-write contract for MJ_Cat_Estados records keyed by IdEdo, the key name also used by
 * IDAOJV_VW_TOTALES_ESTADOS.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJ_Cat_Estados
    {
        void actualizar(MODELS.ModelosJ.MJ_Cat_Estados mj_cat_estados);
        void agregar(MODELS.ModelosJ.MJ_Cat_Estados mj_cat_estados);
        void eliminarPorIdEdo(int IdEdo);
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_Estados> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_Estados> listaPorIdEdo(int IdEdo);
        /// <summary>
        /// Two ints pick this filaInicio/filaFin overload rather than the IdEdo list.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_Estados> listaPorIdEdo(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJ_Cat_Estados obtenerPorIdEdo(int IdEdo);
    }
}
