/*
 * Read-only contract for MJV_VW_LECTURAS records keyed by Id_Logs, with no write members.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJV_VW_LECTURAS
    {
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_LECTURAS> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_LECTURAS> listaPorId_Logs(int Id_Logs);
        /// <summary>
        /// Two ints select this filaInicio/filaFin overload instead of the Id_Logs list.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJV_VW_LECTURAS> listaPorId_Logs(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJV_VW_LECTURAS obtenerPorId_Logs(int Id_Logs);
    }
}
