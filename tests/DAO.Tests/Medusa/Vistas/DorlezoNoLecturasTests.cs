/*
 * Loads rows into the two no-reading fault views, checks them through each data-access class's
 * list, by-log list and single lookup, and deletes them again by Id_Logs range. Each test has its
 * own range, 7500 for the full view and 7600 for the monthly one. In each, one log has a single
 * row and another has two, so readers of one row and of several rows are both exercised.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Vistas
{
    public class DorlezoNoLecturasTests
    {
        private const int B = 7500;
        private const int M = 7600;

        [Fact]
        public void LeeFallasSinLecturaPorLog()
        {
            const string T = "[dbo].[VW_DORLEZO_NO_LECTURAS]";
            var dao = new DAOJV_VW_DORLEZO_NO_LECTURAS();
            // The builder ties the optional fields together: Solucion is Reinicio only when a day
            // count is given, and the provider is 8 only when it is not. The event number doubles
            // as the day of Fecha_Ap.
            Func<int, int, DateTime?, int?, bool?, object> fila = (log, evento, solucion, dias, atendida) => new
            {
                Id_Logs = log, Tipo = "NL", Fecha_Ap = new DateTime(2075, 1, evento), Id_Falla = 3, Descripcion = "Sin lectura", Id_Evento = evento,
                Fecha_Diag = (DateTime?)null, Diagnostico = (string)null, Dias_T_Diag = (int?)null, Fecha_Solucion = solucion,
                Solucion = dias == null ? null : "Reinicio", Dias_T_Sol = dias, Total_Eventos = 2, Atendida = atendida,
                Fecha_Ult_Evento = new DateTime(2075, 1, 3), Dias_T_T = dias, Serie_Medidor = "S" + log, Id_Aprovechamiento = "A" + log,
                Titulo = "T75", Id_Oc = 5, Iddl = 6, Idprestadora = dias == null ? 8 : (int?)null
            };
            Vista.Borrar(T, "Id_Logs", B, B + 99);
            // Log B+1 has one solved, attended event. Log B+2 has two unsolved events, one with
            // Atendida false and one with it null.
            Vista.Insertar(T, fila(B + 1, 4, new DateTime(2075, 1, 9), 7, true), fila(B + 2, 5, null, null, false), fila(B + 2, 6, null, null, null));

            // PorClave receives the full-list reader, the by-log method group in two positions,
            // the single lookup, the key selector and the two keys: B+1 with one row and B+2 with
            // two.
            Vista.PorClave(dao.lista, dao.listaPorID_LOGS, dao.listaPorID_LOGS, dao.obtenerPorID_LOGS, x => x.Id_logs, B + 1, B + 2);

            MJV_VW_DORLEZO_NO_LECTURAS uno = dao.obtenerPorID_LOGS(B + 1);
            // The meter series is S plus the log id, here S7501. The provider is null because this
            // row has a day count.
            Assert.Equal(("NL", 3, "Reinicio", 7, true, "S7501"), (uno.Tipo, uno.Id_falla.Value, uno.Solucion, uno.Dias_t_sol.Value, uno.Atendida.Value, uno.Serie_medidor));
            Assert.Equal(new DateTime(2075, 1, 9), uno.Fecha_solucion);
            Assert.Null(uno.Fecha_diag);
            Assert.Null(uno.Diagnostico);
            Assert.Null(uno.Idprestadora);
            // Ordering by event, 5 then 6, shows that a null Atendida is kept as null and not read
            // as false.
            Assert.Equal(new bool?[] { false, null }, dao.listaPorID_LOGS(B + 2).OrderBy(x => x.Id_evento).Select(x => x.Atendida));
            Vista.Borrar(T, "Id_Logs", B, B + 99);
        }

        [Fact]
        public void LeeFallasSinLecturaDelMesPorLog()
        {
            const string T = "[dbo].[Vw_Dorlezo_No_Lecturas_Mensual]";
            var dao = new DAOJV_Vw_Dorlezo_No_Lecturas_Mensual();
            // In the monthly view the solution days and the status are text. Estatus is inserted
            // as a one-letter string and read as a char, and Diagnostico is Bateria only when days
            // are given.
            Func<int, int, string, string, object> fila = (log, evento, dias, estatus) => new
            {
                Id_Logs = log, Serie_Medidor = "S" + log, Descripcion = "Sin lectura", Fecha_Diag = new DateTime(2076, 1, 3),
                Diagnostico = dias == null ? null : "Bateria", Dias_T_Diag = 1, Fecha_Solucion = new DateTime(2076, 1, 5), Solucion = "Cambio",
                Dias_T_Sol = dias, Id_Estatus = 2, Total_Eventos = 1, Atendida = true, Fecha_Ult_Evento = new DateTime(2076, 1, 2),
                Id_Evento = evento, Fecha_Ap = new DateTime(2076, 1, 2), Tipo = "NL", Id_Falla = 3, Dias_T_T = 3, Estatus = estatus, Idprestadora = 8
            };
            Vista.Borrar(T, "Id_Logs", M, M + 99);
            Vista.Insertar(T, fila(M + 1, 9, "3", "A"), fila(M + 2, 10, null, null), fila(M + 2, 11, null, "P"));

            // Id_logs is nullable in this model, hence Value in the key selector.
            Vista.PorClave(dao.lista, dao.listaPorID_LOGS, dao.listaPorID_LOGS, dao.obtenerPorID_LOGS, x => x.Id_logs.Value, M + 1, M + 2);

            MJV_Vw_Dorlezo_No_Lecturas_Mensual uno = dao.obtenerPorID_LOGS(M + 1);
            Assert.Equal(("3", 2, 'A', "Bateria", 9), (uno.Dias_t_sol, uno.Id_estatus.Value, uno.Estatus.Value, uno.Diagnostico, uno.Id_evento.Value));
            Assert.Equal(new DateTime(2076, 1, 5), uno.Fecha_solucion);
            // The two rows of M+2, events 10 and 11, give a null status and P.
            Assert.Equal(new char?[] { null, 'P' }, dao.listaPorID_LOGS(M + 2).OrderBy(x => x.Id_evento).Select(x => x.Estatus));
            // First is taken without ordering. Both rows of M+2 were inserted with null days, so
            // either one gives null.
            Assert.Null(dao.listaPorID_LOGS(M + 2).First().Dias_t_sol);
            Vista.Borrar(T, "Id_Logs", M, M + 99);
        }
    }
}
