/*
 * Read-write contract for MJ_Cat_Estatus records keyed by ID_Estatus, with add, update, delete,
 * list and single fetch.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJ_Cat_Estatus
    {
        void actualizar(MODELS.ModelosJ.MJ_Cat_Estatus mj_cat_estatus);
        void agregar(MODELS.ModelosJ.MJ_Cat_Estatus mj_cat_estatus);
        void eliminarPorID_Estatus(int ID_Estatus);
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_Estatus> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_Estatus> listaPorID_Estatus(int ID_Estatus);
        /// <summary>
        /// Two ints pick this filaInicio/filaFin overload instead of the ID_Estatus list.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_Estatus> listaPorID_Estatus(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJ_Cat_Estatus obtenerPorID_Estatus(int ID_Estatus);
    }
}
