using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_Master_Supervisores_Titulo keyed by int Id; listaPorId takes
    /// either one key or a filaInicio–filaFin pair.
    /// </summary>
    public interface IDAOJ_Master_Supervisores_Titulo
    {
        void agregar(MJ_Master_Supervisores_Titulo mj_master_supervisores_titulo);
        void actualizar(MJ_Master_Supervisores_Titulo mj_master_supervisores_titulo);
        List<MJ_Master_Supervisores_Titulo> lista();
        List<MJ_Master_Supervisores_Titulo> listaPorId(int Id);
        List<MJ_Master_Supervisores_Titulo> listaPorId(int filaInicio, int filaFin);
        MJ_Master_Supervisores_Titulo obtenerPorId(int Id);
        void eliminarPorId(int Id);
    }
}
