using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_Master_Medidores keyed by int ID_Medidor; writes are void, and
    /// reads return a List or one model.
    /// </summary>
    public interface IDAOJ_Master_Medidores
    {
        void agregar(MJ_Master_Medidores mj_master_medidores);
        void actualizar(MJ_Master_Medidores mj_master_medidores);
        List<MJ_Master_Medidores> lista();
        List<MJ_Master_Medidores> listaPorID_Medidor(int ID_Medidor);
        List<MJ_Master_Medidores> listaPorID_Medidor(int filaInicio, int filaFin);
        MJ_Master_Medidores obtenerPorID_Medidor(int ID_Medidor);
        void eliminarPorID_Medidor(int ID_Medidor);
    }
}
