using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_Cat_UnidadDeMedicion keyed by int ID_UM; every by-key member
    /// takes that same int.
    /// </summary>
    public interface IDAOJ_Cat_UnidadDeMedicion
    {
        void agregar(MJ_Cat_UnidadDeMedicion mj_cat_unidaddemedicion);
        void actualizar(MJ_Cat_UnidadDeMedicion mj_cat_unidaddemedicion);
        List<MJ_Cat_UnidadDeMedicion> lista();
        List<MJ_Cat_UnidadDeMedicion> listaPorID_UM(int ID_UM);
        /// <summary>
        /// Overloads listaPorID_UM by arity alone: one int is a key, and two ints are filaInicio
        /// and filaFin.
        /// </summary>
        List<MJ_Cat_UnidadDeMedicion> listaPorID_UM(int filaInicio, int filaFin);
        MJ_Cat_UnidadDeMedicion obtenerPorID_UM(int ID_UM);
        void eliminarPorID_UM(int ID_UM);
    }
}
