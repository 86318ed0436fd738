/*
 * Data-access contract for MJ_MASTER_INSTALACIONES keyed by int Id; listaPorId takes one key or
 * two ints, filaInicio and filaFin.
 */
using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    public interface IDAOJ_Master_Instalaciones
    {
        void agregar(MJ_MASTER_INSTALACIONES mj_master_instalaciones);
        void actualizar(MJ_MASTER_INSTALACIONES mj_master_instalaciones);
        List<MJ_MASTER_INSTALACIONES> lista();
        List<MJ_MASTER_INSTALACIONES> listaPorId(int Id);
        List<MJ_MASTER_INSTALACIONES> listaPorId(int filaInicio, int filaFin);
        MJ_MASTER_INSTALACIONES obtenerPorId(int Id);
        void eliminarPorId(int Id);
    }
}
