/*
 * Read-write contract whose members take and return MJ_Cat_GrupoEmpresa, the singular model name,
 * keyed by Id.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJ_Cat_GrupoEmpresas
    {
        void actualizar(MODELS.ModelosJ.MJ_Cat_GrupoEmpresa mj_cat_grupoempresa);
        void agregar(MODELS.ModelosJ.MJ_Cat_GrupoEmpresa mj_cat_grupoempresa);
        void eliminarPorId(int Id);
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_GrupoEmpresa> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_GrupoEmpresa> listaPorId(int Id);
        /// <summary>
        /// Two ints pick this filaInicio/filaFin overload instead of the Id list.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_GrupoEmpresa> listaPorId(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJ_Cat_GrupoEmpresa obtenerPorId(int Id);
    }
}
