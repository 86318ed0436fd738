/*
 * Data-access contract for MJ_Cat_OrgCuenca models; writes return void, and reads return one model
 * or a List.
 */
using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    public interface IDAOJ_Cat_OrgCuenca
    {
        void agregar(MJ_Cat_OrgCuenca mj_cat_orgcuenca);
        void actualizar(MJ_Cat_OrgCuenca mj_cat_orgcuenca);
        List<MJ_Cat_OrgCuenca> lista();
        List<MJ_Cat_OrgCuenca> listaPorIdOc(int IdOc);
        List<MJ_Cat_OrgCuenca> listaPorIdOc(int filaInicio, int filaFin);
        MJ_Cat_OrgCuenca obtenerPorIdOc(int IdOc);
        void eliminarPorIdOc(int IdOc);
        /// <summary>
        /// A second single-int lookup beside obtenerPorIdOc; the two share a signature shape and
        /// differ only by name.
        /// </summary>
        MJ_Cat_OrgCuenca obtenerPorId_Oc(int Id_Oc);
    }
}
