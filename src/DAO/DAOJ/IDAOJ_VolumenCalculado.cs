using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_VolumenCalculado keyed by int ID_LOGS; writes are void, and
    /// reads return a List or one model.
    /// </summary>
    public interface IDAOJ_VolumenCalculado
    {
        void agregar(MJ_VolumenCalculado mj_volumencalculado);
        void actualizar(MJ_VolumenCalculado mj_volumencalculado);
        List<MJ_VolumenCalculado> lista();
        List<MJ_VolumenCalculado> listaPorID_LOGS(int ID_LOGS);
        List<MJ_VolumenCalculado> listaPorID_LOGS(int filaInicio, int filaFin);
        MJ_VolumenCalculado obtenerPorID_LOGS(int ID_LOGS);
        void eliminarPorID_LOGS(int ID_LOGS);
    }
}
