using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_REPDA keyed by int UNICO, with void writes and List or
    /// single-model reads.
    /// </summary>
    public interface IDAOJ_REPDA
    {
        void agregar(MJ_REPDA mj_repda);
        void actualizar(MJ_REPDA mj_repda);
        List<MJ_REPDA> lista();
        List<MJ_REPDA> listaPorUNICO(int UNICO);
        List<MJ_REPDA> listaPorUNICO(int filaInicio, int filaFin);
        MJ_REPDA obtenerPorUNICO(int UNICO);
        void eliminarPorUNICO(int UNICO);
    }
}
