using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_Master_Titilos keyed by int IdTitulo, with void writes and List
    /// or single-model reads.
    /// </summary>
    public interface IDAOJ_Master_Titilos
    {
        void agregar(MJ_Master_Titilos mj_master_titilos);
        void actualizar(MJ_Master_Titilos mj_master_titilos);
        List<MJ_Master_Titilos> lista();
        List<MJ_Master_Titilos> listaPorIdTitulo(int IdTitulo);
        List<MJ_Master_Titilos> listaPorIdTitulo(int filaInicio, int filaFin);
        MJ_Master_Titilos obtenerPorIdTitulo(int IdTitulo);
        void eliminarPorIdTitulo(int IdTitulo);
    }
}
