using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_MantenimientoPrestadoras keyed by int IdUM; fetch and delete
    /// take the same int as the single-key list.
    /// </summary>
    public interface IDAOJ_MantenimientoPrestadoras
    {
        void agregar(MJ_MantenimientoPrestadoras mj_mantenimientoprestadoras);
        void actualizar(MJ_MantenimientoPrestadoras mj_mantenimientoprestadoras);
        List<MJ_MantenimientoPrestadoras> lista();
        List<MJ_MantenimientoPrestadoras> listaPorIdUM(int IdUM);
        List<MJ_MantenimientoPrestadoras> listaPorIdUM(int filaInicio, int filaFin);
        MJ_MantenimientoPrestadoras obtenerPorIdUM(int IdUM);
        void eliminarPorIdUM(int IdUM);
    }
}
