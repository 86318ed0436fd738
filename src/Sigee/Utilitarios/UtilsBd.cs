using System.Collections.Generic;
using System.Text;
using ZenmeNix.DataBase.DTO;

namespace Sigee.Utilitarios
{
    public class UtilsBd
    {
        /// <summary>
        /// Appends the VALUES placeholders, the parameters' names in the list's order and separated by
        /// commas (e.g. "@NomeCargo, @DtHrCadCargo"); the caller closes the parenthesis.
        /// </summary>
        public void PopularListaParametrosInsert(ref StringBuilder query, IEnumerable<ParamDTO> listParametros)
        {
            List<string> nomes = new List<string>();
            foreach (ParamDTO param in listParametros)
                nomes.Add(param.NomeParametro);

            query.Append(string.Join(", ", nomes));
        }
    }
}
