using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_Master_UnidadMedicionHistoricos keyed by int IdUM, with the same
    /// member set as IDAOJ_Master_UnidadMedicion over its own model.
    /// </summary>
    public interface IDAOJ_Master_UnidadMedicionHistoricos
    {
        void agregar(MJ_Master_UnidadMedicionHistoricos mj_master_unidadmedicionhistoricos);
        void actualizar(MJ_Master_UnidadMedicionHistoricos mj_master_unidadmedicionhistoricos);
        List<MJ_Master_UnidadMedicionHistoricos> lista();
        List<MJ_Master_UnidadMedicionHistoricos> listaPorIdUM(int IdUM);
        /// <summary>
        /// With two int arguments, this overload is chosen over the by-IdUM list.
        /// </summary>
        List<MJ_Master_UnidadMedicionHistoricos> listaPorIdUM(int filaInicio, int filaFin);
        MJ_Master_UnidadMedicionHistoricos obtenerPorIdUM(int IdUM);
        void eliminarPorIdUM(int IdUM);
    }
}
