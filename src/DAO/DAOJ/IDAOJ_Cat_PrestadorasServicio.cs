/*
 * Data-access contract for MJ_Cat_PrestadorasServicio keyed by int Id; add, update and delete
 * return nothing, so a failure can reach the caller only as an exception.
 */
using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    public interface IDAOJ_Cat_PrestadorasServicio
    {
        void agregar(MJ_Cat_PrestadorasServicio mj_cat_prestadorasservicio);
        void actualizar(MJ_Cat_PrestadorasServicio mj_cat_prestadorasservicio);
        List<MJ_Cat_PrestadorasServicio> lista();
        List<MJ_Cat_PrestadorasServicio> listaPorId(int Id);
        List<MJ_Cat_PrestadorasServicio> listaPorId(int filaInicio, int filaFin);
        MJ_Cat_PrestadorasServicio obtenerPorId(int Id);
        void eliminarPorId(int Id);
    }
}
