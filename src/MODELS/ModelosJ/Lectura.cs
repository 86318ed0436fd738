/*
 * Holds one reading of a meter as five mutable properties, filled together by a single
 * constructor.
 */
using System;

namespace MODELS.ModelosJ
{
    public class Lectura
    {
        public int Id_Logs { get; set; }
        public string Medidor { get; set; }
        public DateTime Fecha_Hora { get; set; }
        public int Valor { get; set; }
        public int Consumo { get; set; }

        /// <summary>
        /// The only constructor takes all five values, so the class has no parameterless
        /// constructor and cannot be built with a bare object initializer.
        /// </summary>
        public Lectura(int id_Logs, string medidor, DateTime fecha_Hora, int valor, int consumo)
        {
            Id_Logs = id_Logs;
            Medidor = medidor;
            Fecha_Hora = fecha_Hora;
            Valor = valor;
            Consumo = consumo;
        }
    }
}
