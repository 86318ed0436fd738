using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    /// <summary>
    /// Data-access contract for MJ_CatalogoDiametros keyed by int Id; listaPorId accepts either one
    /// key or a filaInicio–filaFin pair.
    /// </summary>
    public interface IDAOJ_CatalogoDiametros
    {
        void agregar(MJ_CatalogoDiametros mj_catalogodiametros);
        void actualizar(MJ_CatalogoDiametros mj_catalogodiametros);
        List<MJ_CatalogoDiametros> lista();
        List<MJ_CatalogoDiametros> listaPorId(int Id);
        List<MJ_CatalogoDiametros> listaPorId(int filaInicio, int filaFin);
        MJ_CatalogoDiametros obtenerPorId(int Id);
        void eliminarPorId(int Id);
    }
}
