using System;
using DAO.DAOJ;
using MODELS.ModelosJ;

namespace Estados
{
    /// <summary>
    /// Adds two states to the MEDUSA catalog through DAOJ_Cat_Estados and lists what comes back.
    /// DAO_MEDUSA_CONNECTION names the server (the SQL Server stand-in: see README).
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            DAOJ_Cat_Estados dao = new DAOJ_Cat_Estados();
            dao.agregar(new MJ_Cat_Estados { Clv_edo = "JAL", Estado = "Jalisco", Fechainicio = new DateTime(2024, 1, 1), Usuariocambio = "ejemplo" });
            dao.agregar(new MJ_Cat_Estados { Clv_edo = "SON", Estado = "Sonora", Fechainicio = new DateTime(2024, 1, 1), Usuariocambio = "ejemplo" });
            foreach (MJ_Cat_Estados estado in dao.lista())
            {
                Console.WriteLine(estado.Idedo + " " + estado.Clv_edo + " " + estado.Estado + " desde " + estado.Fechainicio.ToString("yyyy-MM-dd"));
            }
        }
    }
}
