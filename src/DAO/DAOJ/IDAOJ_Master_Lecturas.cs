/*
 * Data-access contract for MJ_Master_Lecturas with two ways to address records: by int Id_Logs
 * alone, or by an int id paired with a DateTime.
 */
using System;
using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    public interface IDAOJ_Master_Lecturas
    {
        void agregar(MJ_Master_Lecturas mj_master_lecturas);
        void actualizar(MJ_Master_Lecturas mj_master_lecturas);
        List<MJ_Master_Lecturas> lista();
        List<MJ_Master_Lecturas> listaPorId_Logs(int Id_Logs);
        List<MJ_Master_Lecturas> listaPorId_Logs(int filaInicio, int filaFin);
        MJ_Master_Lecturas obtenerPorId_Logs(int Id_Logs);
        void eliminarPorId_Logs(int Id_Logs);
        MJ_Master_Lecturas obtenerPorIdlogFecha(int idLog, DateTime fecha);
        /// <summary>
        /// Takes only the model, so the id and date that pick the record must travel inside
        /// mj_master_lecturas.
        /// </summary>
        void actualizarPorIdLogFecha(MJ_Master_Lecturas mj_master_lecturas);
        void eliminarPorIdLogFecha(int idlog, DateTime fecha);
    }
}
