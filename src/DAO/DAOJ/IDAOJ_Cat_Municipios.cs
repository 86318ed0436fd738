/*
 * Read-write contract for MJ_Cat_Municipios records keyed by IdMpio, with add, update, delete,
 * list and single fetch.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJ_Cat_Municipios
    {
        void actualizar(MODELS.ModelosJ.MJ_Cat_Municipios mj_cat_municipios);
        void agregar(MODELS.ModelosJ.MJ_Cat_Municipios mj_cat_municipios);
        void eliminarPorIdMpio(int IdMpio);
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_Municipios> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_Municipios> listaPorIdMpio(int IdMpio);
        /// <summary>
        /// Two ints pick this filaInicio/filaFin overload instead of the IdMpio list.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_Municipios> listaPorIdMpio(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJ_Cat_Municipios obtenerPorIdMpio(int IdMpio);
    }
}
