/*
 * Read-only contract for MJV_Vw_Dorlezo_No_Lecturas_Mensual records keyed by ID_LOGS, matching the
 * DORLEZO_NO_LECTURAS contract member for member.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJV_Vw_Dorlezo_No_Lecturas_Mensual
    {
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_Vw_Dorlezo_No_Lecturas_Mensual> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_Vw_Dorlezo_No_Lecturas_Mensual> listaPorID_LOGS(int ID_LOGS);
        /// <summary>
        /// Two ints pick this filaInicio/filaFin overload, not the ID_LOGS list.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_Vw_Dorlezo_No_Lecturas_Mensual> listaPorID_LOGS(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJV_Vw_Dorlezo_No_Lecturas_Mensual obtenerPorID_LOGS(int ID_LOGS);
    }
}
