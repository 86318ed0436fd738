using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_Cat_TipoMedidor keyed by int Id, with void writes and List or
    /// single-model reads.
    /// </summary>
    public interface IDAOJ_Cat_TipoMedidor
    {
        void agregar(MJ_Cat_TipoMedidor mj_cat_tipomedidor);
        void actualizar(MJ_Cat_TipoMedidor mj_cat_tipomedidor);
        List<MJ_Cat_TipoMedidor> lista();
        List<MJ_Cat_TipoMedidor> listaPorId(int Id);
        List<MJ_Cat_TipoMedidor> listaPorId(int filaInicio, int filaFin);
        MJ_Cat_TipoMedidor obtenerPorId(int Id);
        void eliminarPorId(int Id);
    }
}
