/*
 * Joins a state key with a log id as a value object. Two instances are equal when both ints match,
 * and the hash combines the same two fields, so equal pairs get the same hash.
 */
namespace DAO.DTOs
{
    public class DTO_CveEstadoIdLog
    {
        private int estado;
        private int idlog;

        public DTO_CveEstadoIdLog()
        {
        }

        public DTO_CveEstadoIdLog(int estado, int idlog)
        {
            Estado = estado;
            Idlog = idlog;
        }

        public int Estado { get => estado; set => estado = value; }
        public int Idlog { get => idlog; set => idlog = value; }

        public override bool Equals(object obj)
        {
            var info = obj as DTO_CveEstadoIdLog;
            return info != null &&
                   estado == info.estado &&
                   idlog == info.idlog;
        }

        public override int GetHashCode()
        {
            // The multiply-and-add steps run unchecked by default, so overflow wraps around
            // instead of throwing.
            var hashCode = -125397871;
            hashCode = hashCode * -1521134295 + estado.GetHashCode();
            hashCode = hashCode * -1521134295 + idlog.GetHashCode();
            return hashCode;
        }
    }
}
