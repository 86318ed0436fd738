using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_Master_Aprovechamientos keyed by int IdAprovechamiento, covering
    /// void add, update and delete plus a full list, a list by key or by row bounds, and a single
    /// fetch.
    /// </summary>
    public interface IDAOJ_Master_Aprovechamientos
    {
        void agregar(MJ_Master_Aprovechamientos mj_master_aprovechamientos);
        void actualizar(MJ_Master_Aprovechamientos mj_master_aprovechamientos);
        List<MJ_Master_Aprovechamientos> lista();
        List<MJ_Master_Aprovechamientos> listaPorIdAprovechamiento(int IdAprovechamiento);
        List<MJ_Master_Aprovechamientos> listaPorIdAprovechamiento(int filaInicio, int filaFin);
        MJ_Master_Aprovechamientos obtenerPorIdAprovechamiento(int IdAprovechamiento);
        void eliminarPorIdAprovechamiento(int IdAprovechamiento);
    }
}
