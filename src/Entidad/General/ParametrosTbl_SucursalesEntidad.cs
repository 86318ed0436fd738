/*
 * Parameter object of fourteen string members with mixed name casing. Tel1_suc to Tel3_suc are
 * three separate slots rather than a list, so a fourth number has nowhere to go; every member, ids
 * included, is a string.
 */
namespace Entidad.General
{
    public class ParametrosTbl_SucursalesEntidad
    {
        public string id_suc { get; set; }
        public string Nom_suc { get; set; }
        public string Domicilio_suc { get; set; }
        public string Deleg_suc { get; set; }
        public string Zona_suc { get; set; }
        public string Cp_suc { get; set; }
        public string Edo_suc { get; set; }
        public string Tel1_suc { get; set; }
        public string Tel2_suc { get; set; }
        public string Tel3_suc { get; set; }
        public string pVenta_suc { get; set; }
        public string Tipo_suc { get; set; }
        public string id_reg { get; set; }
        public string Status { get; set; }
    }
}
