/*
 * One reading placed with its location and title. Clv_Acui and Clv_Edo are int here, while
 * MJ_Cat_Estados holds Clv_edo as a string, so copied values need conversion; Lat and Lon are
 * non-nullable, so a missing coordinate reads as 0.
 */
using System;

namespace MODELS.ModelosJ
{
    public class MJV_V_LecturasOCAcuiEdo
    {
        public int Id_Logs { get; set; }
        public string Id_Aprovechamiento { get; set; }
        public string Det_Anexo { get; set; }
        public string Titulo { get; set; }
        public string Titular { get; set; }
        public int? Lectura { get; set; }
        public DateTime Fecha_Hora { get; set; }
        public int IdAcuifero { get; set; }
        public float Lat { get; set; }
        public float Lon { get; set; }
        public string Nom_Oc { get; set; }
        public int Clv_Acui { get; set; }
        public string Clv_OC { get; set; }
        public int Clv_Edo { get; set; }
        public int IdUM { get; set; }
    }
}
