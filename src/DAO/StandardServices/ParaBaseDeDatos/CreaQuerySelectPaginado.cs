/*
 * Returns rows filaInicio to filaFin inclusive of a table numbered from 1 by ordenadoPor, so 11
 * and 20 give ten rows.
 */
using System.Linq;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQuerySelectPaginado
    {
        public string setQuery(string tabla,string  ordenadoPor, int filaInicio, int filaFin){
            return "select * from (select Row_Number() over (order by "+ordenadoPor+") as RowIndex, * from "+tabla+") as Sub Where Sub.RowIndex >= " +filaInicio+ " and Sub.RowIndex <= "+filaFin;
}
    }
}
