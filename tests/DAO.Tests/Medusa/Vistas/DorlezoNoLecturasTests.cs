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
            Vista.Borrar(T, "Id_Logs", B, B + 99);
            Vista.Insertar(T,
                new { Id_Logs = B + 1, Tipo = "NL", Fecha_Ap = new DateTime(2075, 1, 2), Id_Falla = 3, Descripcion = "Sin lectura", Id_Evento = 4, Fecha_Diag = (DateTime?)null, Diagnostico = (string)null, Dias_T_Diag = (int?)null, Fecha_Solucion = new DateTime(2075, 1, 9), Solucion = "Reinicio", Dias_T_Sol = 7, Total_Eventos = 2, Atendida = true, Fecha_Ult_Evento = new DateTime(2075, 1, 3), Dias_T_T = 7, Serie_Medidor = "S7501", Id_Aprovechamiento = "A7501", Titulo = "T75", Id_Oc = 5, Iddl = 6, Idprestadora = (int?)null },
                new { Id_Logs = B + 2, Tipo = "NL", Fecha_Ap = new DateTime(2075, 2, 2), Id_Falla = 3, Descripcion = "Sin lectura", Id_Evento = 5, Fecha_Diag = (DateTime?)null, Diagnostico = (string)null, Dias_T_Diag = (int?)null, Fecha_Solucion = (DateTime?)null, Solucion = (string)null, Dias_T_Sol = (int?)null, Total_Eventos = 1, Atendida = false, Fecha_Ult_Evento = new DateTime(2075, 2, 2), Dias_T_T = (int?)null, Serie_Medidor = "S7502", Id_Aprovechamiento = "A7502", Titulo = "T75", Id_Oc = 5, Iddl = 6, Idprestadora = 8 },
                new { Id_Logs = B + 2, Tipo = "NL", Fecha_Ap = new DateTime(2075, 3, 2), Id_Falla = 3, Descripcion = "Sin lectura", Id_Evento = 6, Fecha_Diag = (DateTime?)null, Diagnostico = (string)null, Dias_T_Diag = (int?)null, Fecha_Solucion = (DateTime?)null, Solucion = (string)null, Dias_T_Sol = (int?)null, Total_Eventos = 1, Atendida = (bool?)null, Fecha_Ult_Evento = new DateTime(2075, 3, 2), Dias_T_T = (int?)null, Serie_Medidor = "S7502", Id_Aprovechamiento = "A7502", Titulo = "T75", Id_Oc = 5, Iddl = 6, Idprestadora = 8 });

            Vista.PorClave(dao.lista, dao.listaPorID_LOGS, dao.listaPorID_LOGS, dao.obtenerPorID_LOGS, x => x.Id_logs, B + 1, B + 2);

            MJV_VW_DORLEZO_NO_LECTURAS uno = dao.obtenerPorID_LOGS(B + 1);
            Assert.Equal(("NL", 3, "Reinicio", 7, true, "S7501"), (uno.Tipo, uno.Id_falla.Value, uno.Solucion, uno.Dias_t_sol.Value, uno.Atendida.Value, uno.Serie_medidor));
            Assert.Null(uno.Fecha_diag);
            Assert.Null(uno.Diagnostico);
            Assert.Null(uno.Idprestadora);
            Assert.Equal(new bool?[] { false, null }, dao.listaPorID_LOGS(B + 2).OrderBy(x => x.Id_evento).Select(x => x.Atendida));
            Vista.Borrar(T, "Id_Logs", B, B + 99);
        }

        [Fact]
        public void LeeFallasSinLecturaDelMesPorLog()
        {
            const string T = "[dbo].[Vw_Dorlezo_No_Lecturas_Mensual]";
            var dao = new DAOJV_Vw_Dorlezo_No_Lecturas_Mensual();
            Vista.Borrar(T, "Id_Logs", M, M + 99);
            Vista.Insertar(T,
                new { Id_Logs = M + 1, Serie_Medidor = "S7601", Descripcion = "Sin lectura", Fecha_Diag = new DateTime(2076, 1, 3), Diagnostico = "Bateria", Dias_T_Diag = 1, Fecha_Solucion = new DateTime(2076, 1, 5), Solucion = "Cambio", Dias_T_Sol = "3", Id_Estatus = 2, Total_Eventos = 1, Atendida = true, Fecha_Ult_Evento = new DateTime(2076, 1, 2), Id_Evento = 9, Fecha_Ap = new DateTime(2076, 1, 2), Tipo = "NL", Id_Falla = 3, Dias_T_T = 3, Estatus = "A", Idprestadora = 8 },
                new { Id_Logs = M + 2, Serie_Medidor = "S7602", Descripcion = "Sin lectura", Fecha_Diag = (DateTime?)null, Diagnostico = (string)null, Dias_T_Diag = (int?)null, Fecha_Solucion = (DateTime?)null, Solucion = (string)null, Dias_T_Sol = (string)null, Id_Estatus = 1, Total_Eventos = 1, Atendida = false, Fecha_Ult_Evento = new DateTime(2076, 2, 2), Id_Evento = 10, Fecha_Ap = new DateTime(2076, 2, 2), Tipo = "NL", Id_Falla = 3, Dias_T_T = (int?)null, Estatus = (string)null, Idprestadora = 8 },
                new { Id_Logs = M + 2, Serie_Medidor = "S7602", Descripcion = "Sin lectura", Fecha_Diag = (DateTime?)null, Diagnostico = (string)null, Dias_T_Diag = (int?)null, Fecha_Solucion = (DateTime?)null, Solucion = (string)null, Dias_T_Sol = (string)null, Id_Estatus = 1, Total_Eventos = 2, Atendida = false, Fecha_Ult_Evento = new DateTime(2076, 3, 2), Id_Evento = 11, Fecha_Ap = new DateTime(2076, 3, 2), Tipo = "NL", Id_Falla = 3, Dias_T_T = (int?)null, Estatus = "P", Idprestadora = 8 });

            Vista.PorClave(dao.lista, dao.listaPorID_LOGS, dao.listaPorID_LOGS, dao.obtenerPorID_LOGS, x => x.Id_logs.Value, M + 1, M + 2);

            MJV_Vw_Dorlezo_No_Lecturas_Mensual uno = dao.obtenerPorID_LOGS(M + 1);
            Assert.Equal(("3", 2, 'A', "Bateria", 9), (uno.Dias_t_sol, uno.Id_estatus.Value, uno.Estatus.Value, uno.Diagnostico, uno.Id_evento.Value));
            Assert.Equal(new DateTime(2076, 1, 5), uno.Fecha_solucion);
            Assert.Equal(new char?[] { null, 'P' }, dao.listaPorID_LOGS(M + 2).OrderBy(x => x.Id_evento).Select(x => x.Estatus));
            Vista.Borrar(T, "Id_Logs", M, M + 99);
        }
    }
}
