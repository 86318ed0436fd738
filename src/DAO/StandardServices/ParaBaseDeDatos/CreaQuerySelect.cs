namespace DAO.StandardServices.ParaBaseDeDatos
{
    public class CreaQuerySelect
    {
        public string setQuery(string tabla)
        {
            return "Select * From " + tabla;
        }
        public string setQueryOrden(string tabla, string ordenadoPor)
        {
            return "Select * From " + tabla + " order by " + ordenadoPor;
        }
    }
}
