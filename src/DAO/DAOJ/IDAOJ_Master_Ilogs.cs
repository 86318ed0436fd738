/*
 * Data-access contract for MJ_Master_Ilogs keyed by int Id_Logs, with void writes and List or
 * single-model reads.
 */
using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    public interface IDAOJ_Master_Ilogs
    {
        void agregar(MJ_Master_Ilogs mj_master_ilogs);
        void actualizar(MJ_Master_Ilogs mj_master_ilogs);
        List<MJ_Master_Ilogs> lista();
        /// <summary>
        /// The only member here that filters by a string instead of an int key.
        /// </summary>
        List<MJ_Master_Ilogs> listaporEstatus(string estatus);
        List<MJ_Master_Ilogs> listaPorId_Logs(int Id_Logs);
        List<MJ_Master_Ilogs> listaPorId_Logs(int filaInicio, int filaFin);
        MJ_Master_Ilogs obtenerPorId_Logs(int Id_Logs);
        void eliminarPorId_Logs(int Id_Logs);
    }
}
