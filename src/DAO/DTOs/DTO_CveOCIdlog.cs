/*
 * Holds a string key paired with an integer log id, with value equality so equal pairs can act as
 * one dictionary or set key.
 */
using System.Collections.Generic;

namespace DAO.DTOs
{

    public class DTO_CveOCIdlog
    {
        private string claveOC;
        private int idlog;

        public DTO_CveOCIdlog() { }

        public DTO_CveOCIdlog(string claveOC, int idlog)
        {
            this.ClaveOC = claveOC;
            this.Idlog = idlog;
        }

        public string ClaveOC
        {
            get { return claveOC; }
            set { claveOC = value; }
        }

        public int Idlog
        {
            get { return idlog; }
            set { idlog = value; }
        }

        public override bool Equals(object obj)
        {
            // A null argument or one of a non-matching type yields false; keys compare ordinally,
            // and two null keys are equal.
            var dto = obj as DTO_CveOCIdlog;
            return dto != null &&
                   claveOC == dto.claveOC &&
                   idlog == dto.idlog;
        }

        public override int GetHashCode()
        {
            var hashCode = 1484618748;
            // A null key hashes to 0, which agrees with Equals treating two null keys alike.
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(claveOC);
            hashCode = hashCode * -1521134295 + idlog.GetHashCode();
            return hashCode;
        }

        
    }
}
