using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_Master_Supervisores_Anexos keyed by int Id; add, update and
    /// delete return nothing, so a failure can show up only as an exception.
    /// </summary>
    public interface IDAOJ_Master_Supervisores_Anexos
    {
        void agregar(MJ_Master_Supervisores_Anexos mj_master_supervisores_anexos);
        void actualizar(MJ_Master_Supervisores_Anexos mj_master_supervisores_anexos);
        List<MJ_Master_Supervisores_Anexos> lista();
        List<MJ_Master_Supervisores_Anexos> listaPorId(int Id);
        List<MJ_Master_Supervisores_Anexos> listaPorId(int filaInicio, int filaFin);
        MJ_Master_Supervisores_Anexos obtenerPorId(int Id);
        void eliminarPorId(int Id);
    }
}
