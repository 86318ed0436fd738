/*
 * Data-access contract for MJ_Master_MantenimientoHistoricos keyed by int IdUM, plus members
 * addressed by an int id and a DateTime.
 */
using System;
using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    public interface IDAOJ_Master_MantenimientoHistoricos
    {
        void agregar(MJ_Master_MantenimientoHistoricos mj_master_mantenimientohistoricos);
        void actualizar(MJ_Master_MantenimientoHistoricos mj_master_mantenimientohistoricos);
        List<MJ_Master_MantenimientoHistoricos> lista();
        List<MJ_Master_MantenimientoHistoricos> listaPorIdUM(int IdUM);
        List<MJ_Master_MantenimientoHistoricos> listaPorIdUM(int filaInicio, int filaFin);
        MJ_Master_MantenimientoHistoricos obtenerPorIdUM(int IdUM);
        /// <summary>
        /// This member and actualizarPorIdumFecha take and return MJ_Master_Mantenimiento rather
        /// than the historic model, so an implementer handles both model types.
        /// </summary>
        MJ_Master_Mantenimiento obtenrPorIdUmFecha(int idUm, DateTime fecha);
        void actualizarPorIdumFecha(MJ_Master_Mantenimiento mj_master_mantenimiento);
        void eliminarPorIdUM(int IdUM);
        void eliminarPorIdUMFecha(int idum, DateTime fecha);
    }
}
