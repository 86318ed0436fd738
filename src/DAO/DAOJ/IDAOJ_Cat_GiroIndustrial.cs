/*
 * Read-write contract for MJ_Cat_GiroIndustrial records keyed by Id, with add, update, delete,
 * list and single fetch.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJ_Cat_GiroIndustrial
    {
        void actualizar(MODELS.ModelosJ.MJ_Cat_GiroIndustrial mj_cat_giroindustrial);
        void agregar(MODELS.ModelosJ.MJ_Cat_GiroIndustrial mj_cat_giroindustrial);
        void eliminarPorId(int Id);
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_GiroIndustrial> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_GiroIndustrial> listaPorId(int Id);
        /// <summary>
        /// Two ints pick this filaInicio/filaFin overload instead of the Id list.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_GiroIndustrial> listaPorId(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJ_Cat_GiroIndustrial obtenerPorId(int Id);
    }
}
