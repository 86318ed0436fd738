/*
 * Read-write contract for MJ_BitacoraArchivos records keyed by the string NombreArchivo rather
 * than a number.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJ_BitacoraArchivos
    {
        void actualizar(MODELS.ModelosJ.MJ_BitacoraArchivos mj_bitacoraarchivos);
        void agregar(MODELS.ModelosJ.MJ_BitacoraArchivos mj_bitacoraarchivos);
        void eliminarPorNombreArchivo(string NombreArchivo);
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_BitacoraArchivos> lista();
        /// <summary>
        /// Two ints select this filaInicio/filaFin overload; a single string selects the
        /// NombreArchivo list.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_BitacoraArchivos> listaPorNombreArchivo(int filaInicio, int filaFin);
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_BitacoraArchivos> listaPorNombreArchivo(string NombreArchivo);
        MODELS.ModelosJ.MJ_BitacoraArchivos obtenerPorNombreArchivo(string NombreArchivo);
    }
}
