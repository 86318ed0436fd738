/*
 * Read-write contract for MJ_Cat_DirLocal records keyed by IdDl.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJ_Cat_DirLocal
    {
        void actualizar(MODELS.ModelosJ.MJ_Cat_DirLocal mj_cat_dirlocal);
        void agregar(MODELS.ModelosJ.MJ_Cat_DirLocal mj_cat_dirlocal);
        void eliminarPorIdDl(int IdDl);
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_DirLocal> lista();
        /// <summary>
        /// Takes IdDl as a string while eliminarPorIdDl and obtenerPorIdDl take an int, so callers
        /// must convert the key for this call.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_DirLocal> listaPorIdDl(string IdDl);
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_DirLocal> listaPorIdDl(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJ_Cat_DirLocal obtenerPorIdDl(int IdDl);
    }
}
