using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_Cat_Validadores keyed by int Id, with void writes and List or
    /// single-model reads.
    /// </summary>
    public interface IDAOJ_Cat_Validadores
    {
        void agregar(MJ_Cat_Validadores mj_cat_validadores);
        void actualizar(MJ_Cat_Validadores mj_cat_validadores);
        List<MJ_Cat_Validadores> lista();
        List<MJ_Cat_Validadores> listaPorId(int Id);
        List<MJ_Cat_Validadores> listaPorId(int filaInicio, int filaFin);
        MJ_Cat_Validadores obtenerPorId(int Id);
        void eliminarPorId(int Id);
    }
}
