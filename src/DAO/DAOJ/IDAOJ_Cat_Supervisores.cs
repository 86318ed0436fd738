/*
 * Data-access contract for MJ_Cat_Supervisores keyed by int Id; listaPorId takes either one int
 * key or two ints, filaInicio and filaFin.
 */
using System.Collections.Generic;
using MODELS.ModelosJ;

namespace DAO.DAOJ
{
    public interface IDAOJ_Cat_Supervisores
    {
        void agregar(MJ_Cat_Supervisores mj_cat_supervisores);
        void actualizar(MJ_Cat_Supervisores mj_cat_supervisores);
        List<MJ_Cat_Supervisores> lista();
        List<MJ_Cat_Supervisores> listaPorId(int Id);
        List<MJ_Cat_Supervisores> listaPorId(int filaInicio, int filaFin);
        MJ_Cat_Supervisores obtenerPorId(int Id);
        void eliminarPorId(int Id);
    }
}
