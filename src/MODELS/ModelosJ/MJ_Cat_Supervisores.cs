/*
 * Holds one supervisor record with the same ten fields and types as MJ_Cat_PrestadorasServicio, so
 * values copy between the two field by field.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJ_Cat_Supervisores
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Razonsocial { get; set; }
        public string Rfc { get; set; }
        public string Telefono { get; set; }
        public string Direccionfiscal { get; set; }
        public string Representante { get; set; }
        public string Tel_representante { get; set; }
        public string Email_representante { get; set; }
        public int Id_estatus { get; set; }
    }
}
