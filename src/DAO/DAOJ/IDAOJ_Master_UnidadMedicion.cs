using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_Master_UnidadMedicion keyed by int IdUM; each by-key member
    /// takes that same int.
    /// </summary>
    public interface IDAOJ_Master_UnidadMedicion
    {
        void agregar(MJ_Master_UnidadMedicion mj_master_unidadmedicion);
        void actualizar(MJ_Master_UnidadMedicion mj_master_unidadmedicion);
        List<MJ_Master_UnidadMedicion> lista();
        List<MJ_Master_UnidadMedicion> listaPorIdUM(int IdUM);
        List<MJ_Master_UnidadMedicion> listaPorIdUM(int filaInicio, int filaFin);
        MJ_Master_UnidadMedicion obtenerPorIdUM(int IdUM);
        void eliminarPorIdUM(int IdUM);
    }
}
