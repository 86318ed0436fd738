/*
 * Data-access contract for MJ_Cat_Perfiles models keyed by an int idPerfil.
 */
using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    public interface IDAOJ_Cat_Perfiles
    {
        void agregar(MJ_Cat_Perfiles mj_cat_perfiles);
        void actualizar(MJ_Cat_Perfiles mj_cat_perfiles);
        List<MJ_Cat_Perfiles> lista();
        List<MJ_Cat_Perfiles> listaPoridPerfil(int idPerfil);
        /// <summary>
        /// Shares its name with the single-key list, so C# binds any call with two int arguments to
        /// this overload.
        /// </summary>
        List<MJ_Cat_Perfiles> listaPoridPerfil(int filaInicio, int filaFin);
        MJ_Cat_Perfiles obtenerPoridPerfil(int idPerfil);
        void eliminarPoridPerfil(int idPerfil);
    }
}
