using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_Cat_TipoUso keyed by int Id; both listaPorId overloads return a
    /// List, even for a single key.
    /// </summary>
    public interface IDAOJ_Cat_TipoUso
    {
        void agregar(MJ_Cat_TipoUso mj_cat_tipouso);
        void actualizar(MJ_Cat_TipoUso mj_cat_tipouso);
        List<MJ_Cat_TipoUso> lista();
        List<MJ_Cat_TipoUso> listaPorId(int Id);
        List<MJ_Cat_TipoUso> listaPorId(int filaInicio, int filaFin);
        MJ_Cat_TipoUso obtenerPorId(int Id);
        void eliminarPorId(int Id);
    }
}
