using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_Master_MedidoresHistoricos keyed by int ID_Medidor, with the
    /// same member set as IDAOJ_Master_Medidores over its own model.
    /// </summary>
    public interface IDAOJ_Master_MedidoresHistoricos
    {
        void agregar(MJ_Master_MedidoresHistoricos mj_master_medidoreshistoricos);
        void actualizar(MJ_Master_MedidoresHistoricos mj_master_medidoreshistoricos);
        List<MJ_Master_MedidoresHistoricos> lista();
        List<MJ_Master_MedidoresHistoricos> listaPorID_Medidor(int ID_Medidor);
        /// <summary>
        /// Overloads listaPorID_Medidor by arity alone: one int is a key, and two ints are
        /// filaInicio and filaFin.
        /// </summary>
        List<MJ_Master_MedidoresHistoricos> listaPorID_Medidor(int filaInicio, int filaFin);
        MJ_Master_MedidoresHistoricos obtenerPorID_Medidor(int ID_Medidor);
        void eliminarPorID_Medidor(int ID_Medidor);
    }
}
