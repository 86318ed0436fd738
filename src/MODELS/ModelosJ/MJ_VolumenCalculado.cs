/*
 * Holds one consumption row for an Id_logs and meter series, keyed by integer Mes and Anio. It has
 * a nullable Consumo, location names and ids, a nullable Nocalcular and three nullable float
 * Concesionado figures.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_VolumenCalculado
    {
        public int Id_logs { get; set; }
        public string Serie_medidor { get; set; }
        public int Mes { get; set; }
        public int Anio { get; set; }
        public int? Consumo { get; set; }
        public string Id_aprovechamiento { get; set; }
        public string Nom_acui { get; set; }
        public int? Id_oc { get; set; }
        public string Nom_oc { get; set; }
        public string Clave { get; set; }
        public int? Id_dl { get; set; }
        public string Id_acuifero { get; set; }
        public string Clv_edo { get; set; }
        public string Estado { get; set; }
        /// <summary>
        /// Nocalcular is a nullable int, not a bool, so callers compare it with a number and must
        /// handle null separately.
        /// </summary>
        public int? Nocalcular { get; set; }
        /// <summary>
        /// These figures are floats while Consumo is an int, so comparing them converts Consumo;
        /// 1500 becomes 1500.0f.
        /// </summary>
        public float? Concesionado_men_rha { get; set; }
        public float? Concesionado_men_acui { get; set; }
        public float? Concesionado_men_nal { get; set; }
        public int? Idprestadora { get; set; }
    }
}
