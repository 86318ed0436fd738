/*
 * Read-write contract for MJ_Cat_Acuiferos records keyed by IdAcuifero; its read members mirror
 * IDAOJV_VW_TOTALES_ACUIFEROS but return MJ_Cat_Acuiferos.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJ_Cat_Acuiferos
    {
        void actualizar(MODELS.ModelosJ.MJ_Cat_Acuiferos mj_cat_acuiferos);
        void agregar(MODELS.ModelosJ.MJ_Cat_Acuiferos mj_cat_acuiferos);
        void eliminarPorIdAcuifero(int IdAcuifero);
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_Acuiferos> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_Acuiferos> listaPorIdAcuifero(int IdAcuifero);
        /// <summary>
        /// Two ints pick this filaInicio/filaFin overload instead of the IdAcuifero list.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_Cat_Acuiferos> listaPorIdAcuifero(int filaInicio, int filaFin);
        MODELS.ModelosJ.MJ_Cat_Acuiferos obtenerPorIdAcuifero(int IdAcuifero);
    }
}
