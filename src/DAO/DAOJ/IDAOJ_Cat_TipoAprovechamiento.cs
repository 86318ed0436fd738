/*
 * Data-access contract for MJ_Cat_TipoAprovechamiento keyed by int Id: void writes, a full list, a
 * list by key or by filaInicio–filaFin, and a single-model fetch.
 */
using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    public interface IDAOJ_Cat_TipoAprovechamiento
    {
        void agregar(MJ_Cat_TipoAprovechamiento mj_cat_tipoaprovechamiento);
        void actualizar(MJ_Cat_TipoAprovechamiento mj_cat_tipoaprovechamiento);
        List<MJ_Cat_TipoAprovechamiento> lista();
        List<MJ_Cat_TipoAprovechamiento> listaPorId(int Id);
        List<MJ_Cat_TipoAprovechamiento> listaPorId(int filaInicio, int filaFin);
        MJ_Cat_TipoAprovechamiento obtenerPorId(int Id);
        void eliminarPorId(int Id);
    }
}
