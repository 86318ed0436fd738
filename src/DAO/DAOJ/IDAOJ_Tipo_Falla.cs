using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_Tipo_Falla keyed by int Id_Falla; listaPorId_Falla takes one key
    /// or two ints.
    /// </summary>
    public interface IDAOJ_Tipo_Falla
    {
        void agregar(MJ_Tipo_Falla mj_tipo_falla);
        void actualizar(MJ_Tipo_Falla mj_tipo_falla);
        List<MJ_Tipo_Falla> lista();
        List<MJ_Tipo_Falla> listaPorId_Falla(int Id_Falla);
        List<MJ_Tipo_Falla> listaPorId_Falla(int filaInicio, int filaFin);
        MJ_Tipo_Falla obtenerPorId_Falla(int Id_Falla);
        void eliminarPorId_Falla(int Id_Falla);
    }
}
