/*
 * Read-write contract for MJ_Alarmas_Mto records keyed by the event id, plus maximoIdEvento
 * returning an int.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJ_Alarmas_Mto
    {
        void actualizar(MODELS.ModelosJ.MJ_Alarmas_Mto mj_alarmas_mto);
        void agregar(MODELS.ModelosJ.MJ_Alarmas_Mto mj_alarmas_mto);
        void eliminarPorIdEvento(int id_Evento);
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Alarmas_Mto> lista();
        /// <summary>
        /// Unlike the other contracts here, the filaInicio/filaFin listing has its own name, so it
        /// cannot be confused with listaPorIdEvento.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Alarmas_Mto> listaPaginadaPorIdEvento(int filaInicio, int filaFin);
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Alarmas_Mto> listaPorIdEvento(int id_evento);
        int maximoIdEvento();
        MODELS.ModelosJ.MJ_Alarmas_Mto obtenerPorIdEvento(int id_Evento);
    }
}
