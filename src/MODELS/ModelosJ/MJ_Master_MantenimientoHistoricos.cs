/*
 * Holds the maintenance fields of MJ_Master_Mantenimiento except Idprestadora. Names and types are
 * identical, so a row copies into it field by field.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Master_MantenimientoHistoricos
    {
        public int Idum { get; set; }
        public DateTime Fechamantenimiento { get; set; }
        public int Tipo_evento { get; set; }
        public int? Lectura_inicial { get; set; }
        public int? Lectura_final { get; set; }
        public DateTime Fecharegistro { get; set; }
        public string Usuariocambio { get; set; }
        public DateTime? Fechacambio { get; set; }
        public int? Id_estatus { get; set; }
    }
}
