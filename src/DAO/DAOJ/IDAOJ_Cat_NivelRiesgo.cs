/*
 * Read-write contract for MJ_Cat_NivelRiesgo records keyed by Id, shaped like the GiroIndustrial
 * one.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJ_Cat_NivelRiesgo
    {
        void actualizar(MODELS.ModelosJ.MJ_Cat_NivelRiesgo mj_cat_nivelriesgo);
        void agregar(MODELS.ModelosJ.MJ_Cat_NivelRiesgo mj_cat_nivelriesgo);
        void eliminarPorId(int Id);
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_NivelRiesgo> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_NivelRiesgo> listaPorId(int Id);
        /// <summary>
        /// Two ints pick this filaInicio/filaFin overload instead of the Id list.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_NivelRiesgo> listaPorId(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJ_Cat_NivelRiesgo obtenerPorId(int Id);
    }
}
