/*
 * Pairs an aquifer key with a log id as a value object. Equals is true when both ints match, and
 * GetHashCode mixes the same two fields, so equal pairs hash alike and can serve as dictionary or
 * set keys.
 */
namespace DAO.DTOs
{
    public class DTO_CveAcuiferoIdLog
    {
        private int claveAcuifero;
        private int idLog;

        public DTO_CveAcuiferoIdLog()
        {
        }

        public DTO_CveAcuiferoIdLog(int claveAcuifero, int idLog)
        {
            ClaveAcuifero = claveAcuifero;
            IdLog = idLog;
        }

        public int ClaveAcuifero { get => claveAcuifero; set => claveAcuifero = value; }
        public int IdLog { get => idLog; set => idLog = value; }


        public override bool Equals(object obj)
        {
            var info = obj as DTO_CveAcuiferoIdLog;
            return info != null &&
                   claveAcuifero == info.claveAcuifero &&
                   idLog == info.idLog;
        }

        public override int GetHashCode()
        {
            // Both fields have setters, so changing one after the object is stored in a hash-based
            // collection changes its hash, and the entry can no longer be found.
            var hashCode = -67517458;
            hashCode = hashCode * -1521134295 + claveAcuifero.GetHashCode();
            hashCode = hashCode * -1521134295 + idLog.GetHashCode();
            return hashCode;
        }
    }
}
