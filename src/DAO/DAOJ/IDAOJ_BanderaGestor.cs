/*
 * Read-write contract for MJ_BanderaGestor records keyed by IdBandera, also searchable by Nombre
 * and able to report maximoIdBandera.
 */
using System.Collections.Generic;

using MODELS.ModelosJ;
namespace DAO.DAOJ
{
    public interface IDAOJ_BanderaGestor
    {
        void actualizar(MODELS.ModelosJ.MJ_BanderaGestor mj_banderagestor);
        void agregar(MODELS.ModelosJ.MJ_BanderaGestor mj_banderagestor);
        void eliminarPorIdBandera(int IdBandera);
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_BanderaGestor> lista();
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_BanderaGestor> listaPorIdBandera(int IdBandera);
        /// <summary>
        /// Two ints select this filaInicio/filaFin overload rather than the IdBandera list.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_BanderaGestor> listaPorIdBandera(int filaInicio, int filaFin);
        /// <summary>
        /// The only string-keyed lookup here, returning a list rather than one record.
        /// </summary>
        System.Collections.Generic.List<MODELS.ModelosJ.MJ_BanderaGestor> listaPorNombre(string Nombre);
        int maximoIdBandera();
        MODELS.ModelosJ.MJ_BanderaGestor obtenerPorIdBandera(int id_Bandera);
    }
}
