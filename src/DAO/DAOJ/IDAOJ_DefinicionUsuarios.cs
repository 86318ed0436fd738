using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_DefinicionUsuarios keyed by int IDUsuario; add, update and
    /// delete are void and report no outcome.
    /// </summary>
    public interface IDAOJ_DefinicionUsuarios
    {
        void agregar(MJ_DefinicionUsuarios mj_definicionusuarios);
        void actualizar(MJ_DefinicionUsuarios mj_definicionusuarios);
        List<MJ_DefinicionUsuarios> lista();
        List<MJ_DefinicionUsuarios> listaPorIDUsuario(int IDUsuario);
        /// <summary>
        /// With two int arguments, overload resolution picks this member rather than the
        /// by-IDUsuario list.
        /// </summary>
        List<MJ_DefinicionUsuarios> listaPorIDUsuario(int filaInicio, int filaFin);
        MJ_DefinicionUsuarios obtenerPorIDUsuario(int IDUsuario);
        void eliminarPorIDUsuario(int IDUsuario);
    }
}
