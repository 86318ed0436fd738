/*
 * Holds one title row with holder, representative and Rfc text, a validity span and
 * change-tracking fields. Its seven nullable validation fields have the same names and types as
 * those of MJ_Master_Anexos.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Master_Titilos
    {
        public int Idtitulo { get; set; }
        public int? Estatus { get; set; }
        public int? Idvalidador { get; set; }
        public string Determinante { get; set; }
        public DateTime Fechainicio { get; set; }
        public DateTime? Fechafin { get; set; }
        public string Titulo { get; set; }
        public string Titular { get; set; }
        /// <summary>
        /// Volumen_titulo is a float, so above 16,777,216 not every whole number can be stored
        /// exactly.
        /// </summary>
        public float Volumen_titulo { get; set; }
        /// <summary>
        /// Anexos_portitulo is nullable, so a missing count reads as null rather than 0.
        /// </summary>
        public int? Anexos_portitulo { get; set; }
        public string Telefono_titular { get; set; }
        public string Apellidop_rep { get; set; }
        public string Apellidom_rep { get; set; }
        public string Nombre_rep { get; set; }
        public string Rfc { get; set; }
        public string Usuariocambio { get; set; }
        public DateTime? Fechacambio { get; set; }
        public int? Idcambio { get; set; }
        public DateTime? Fechavalidacion { get; set; }
        public bool? Validada { get; set; }
        public int? Idprestadora { get; set; }
        public int? ValidacionUVA { get; set; }
        public int? IdUVA { get; set; }
    }
}
