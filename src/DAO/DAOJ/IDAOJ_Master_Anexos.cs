using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_Master_Anexos keyed by int IdAnexo, with void writes and List or
    /// single-model reads.
    /// </summary>
    public interface IDAOJ_Master_Anexos
    {
        void agregar(MJ_Master_Anexos mj_master_anexos);
        void actualizar(MJ_Master_Anexos mj_master_anexos);
        List<MJ_Master_Anexos> lista();
        List<MJ_Master_Anexos> listaPorIdAnexo(int IdAnexo);
        /// <summary>
        /// Same name as the by-IdAnexo list; two int arguments select this overload.
        /// </summary>
        List<MJ_Master_Anexos> listaPorIdAnexo(int filaInicio, int filaFin);
        MJ_Master_Anexos obtenerPorIdAnexo(int IdAnexo);
        void eliminarPorIdAnexo(int IdAnexo);
    }
}
