using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_Master_Aprov_Anexos keyed by int IdAprovAnexo; each by-key
    /// member takes that int, and listaPorIdAprovAnexo also has a two-int filaInicio–filaFin form.
    /// </summary>
    public interface IDAOJ_Master_Aprov_Anexos
    {
        void agregar(MJ_Master_Aprov_Anexos mj_master_aprov_anexos);
        void actualizar(MJ_Master_Aprov_Anexos mj_master_aprov_anexos);
        List<MJ_Master_Aprov_Anexos> lista();
        List<MJ_Master_Aprov_Anexos> listaPorIdAprovAnexo(int IdAprovAnexo);
        List<MJ_Master_Aprov_Anexos> listaPorIdAprovAnexo(int filaInicio, int filaFin);
        MJ_Master_Aprov_Anexos obtenerPorIdAprovAnexo(int IdAprovAnexo);
        void eliminarPorIdAprovAnexo(int IdAprovAnexo);
    }
}
