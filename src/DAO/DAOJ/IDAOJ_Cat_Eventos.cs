/*
 * Read-write contract for MJ_Cat_Eventos records keyed by a plain ID.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJ_Cat_Eventos
    {
        void actualizar(MODELS.ModelosJ.MJ_Cat_Eventos mj_cat_eventos);
        void agregar(MODELS.ModelosJ.MJ_Cat_Eventos mj_cat_eventos);
        void eliminarPorID(int ID);
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_Eventos> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_Eventos> listaPorID(int ID);
        /// <summary>
        /// Two ints pick this filaInicio/filaFin overload rather than the ID list; a lone int gets
        /// the ID list.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_Eventos> listaPorID(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJ_Cat_Eventos obtenerPorID(int ID);
    }
}
