/*
 * Data-access contract for MJ_Master_Mantenimiento, addressed either by int IdUM alone or by an
 * int id plus a DateTime.
 */
using System;
using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    public interface IDAOJ_Master_Mantenimiento
    {
        void agregar(MJ_Master_Mantenimiento mj_master_mantenimiento);
        void actualizar(MJ_Master_Mantenimiento mj_master_mantenimiento);
        List<MJ_Master_Mantenimiento> lista();
        List<MJ_Master_Mantenimiento> listaPorIdUM(int IdUM);
        List<MJ_Master_Mantenimiento> listaPorIdUM(int filaInicio, int filaFin);
        MJ_Master_Mantenimiento obtenerPorIdUM(int IdUM);
        MJ_Master_Mantenimiento obtenrPorIdUmFecha(int idUm,DateTime fecha);
        /// <summary>
        /// Has no separate key arguments, so the id and date that select the record come from the
        /// model passed in.
        /// </summary>
        void actualizarPorIdumFecha(MJ_Master_Mantenimiento mj_master_mantenimiento);
        void eliminarPorIdUM(int IdUM);
        void eliminarPorIdUMFecha(int idum,DateTime fecha);
    }
}
