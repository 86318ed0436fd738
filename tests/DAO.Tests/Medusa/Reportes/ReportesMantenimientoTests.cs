/*
 * Seeds a small maintenance history and checks both change reports, each over a date range, either
 * for one provider or for all. Log L first has the old meter and then, from 10 August at 09:00,
 * the new one, both under provider P. Log L2 has meter RPMT-C3 under provider P2, with a remark in
 * the unit catalog. Only L gets a general-data row, so only L has a holder. Every id and log sits
 * inside B to B+99, the range the cleanup deletes.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Reportes
{
    // Meter changes (event type 1) and card changes (event type 2) from the maintenance records.
    public class ReportesMantenimientoTests : IDisposable
    {
        /// <summary>
        /// P and P2 are provider ids and L and L2 are log ids, all carved out of the same reserved
        /// range.
        /// </summary>
        const int B = 882700, P = B + 90, P2 = B + 91, L = B + 50, L2 = B + 51;
        static readonly DateTime Ago1 = new DateTime(2031, 8, 1), Ago31 = new DateTime(2031, 8, 31);

        public ReportesMantenimientoTests()
        {
            Dispose();
            string medidor = "insert into [dbo].[Master_Medidores] (ID_Medidor, ID_Estatus, Serie_Medidor, FechaInicioOperaciones, FechaRegistro, DiametroMedidor) values (@p0, 1, @p1, '2031-01-01', '2031-01-01', @p2)";
            Bd.Run(medidor, B + 1, "RPMT-OLD", "2");
            Bd.Run(medidor, B + 2, "RPMT-NEW", "3");
            Bd.Run(medidor, B + 3, "RPMT-C3", "1");
            string unidad = "insert into [dbo].[Master_UnidadMedicion] (Id_UM, ID_Medidor, Id_Logs, FechaRegistro, FechaInicio, FechaFin, IdPrestadora) values (@p0, @p1, @p2, @p3, @p3, @p4, @p5)";
            // The old meter's unit ends at exactly the moment of the meter change recorded for the
            // new unit, so the old meter is the one expected as removed.
            Bd.Run(unidad, B + 11, B + 1, L, new DateTime(2031, 1, 1), new DateTime(2031, 8, 10, 9, 0, 0), P);
            Bd.Run(unidad, B + 12, B + 2, L, new DateTime(2031, 8, 10), null, P);
            Bd.Run(unidad, B + 13, B + 3, L2, new DateTime(2031, 1, 1), null, P2);
            Bd.Run("insert into [dbo].[Cat_UnidadDeMedicion] (ID_UM, Observaciones) values (@p0, 'Tarjeta nueva')", B + 13);
            Bd.Activo(L, "RPMT-NEW", "T", "Ana RPMT", P);
            // Each event takes its unit and provider from the measuring-unit row whose Id_UM is
            // @p0, so events belong to that unit's provider.
            string evento = "insert into [dbo].[Master_Mantenimiento] (IdUM, FechaMantenimiento, Tpo_Evento, Lectura_Inicial, Lectura_Final, FechaRegistro, UsuarioCambio, IdPrestadora) "
                + "select IdUM, @p1, @p2, @p3, @p4, @p1, @p5, IdPrestadora from [dbo].[Master_UnidadMedicion] where Id_UM = @p0";
            Bd.Run(evento, B + 12, new DateTime(2031, 8, 10, 9, 0, 0), 1, 100, 5, "rpmt-u");
            // This meter change on L2 has no user and no earlier unit on its log.
            Bd.Run(evento, B + 13, new DateTime(2031, 8, 11), 1, 7, 8, null);
            // This card change falls at 18:00 on 31 August, so an August range must include that
            // whole last day.
            Bd.Run(evento, B + 13, new DateTime(2031, 8, 31, 18, 0, 0), 2, 50, 51, "rpmt-u2");
            // This card change on L falls on 1 September, outside the August range.
            Bd.Run(evento, B + 12, new DateTime(2031, 9, 1), 2, 60, 61, null);
        }

        public void Dispose()
        {
            // Events are found through their unit rows, so this delete must run before those units
            // are removed.
            Bd.Run("delete from [dbo].[Master_Mantenimiento] where IdUM in (select IdUM from [dbo].[Master_UnidadMedicion] where Id_Logs between @p0 and @p1)", L, L2);
            Bd.Borra("[dbo].[Master_UnidadMedicion]", "Id_Logs", L, L2);
            Bd.Borra("[dbo].[Master_Medidores]", "ID_Medidor", B, B + 99);
            Bd.Borra("[dbo].[Cat_UnidadDeMedicion]", "ID_UM", B, B + 99);
            Bd.Borra("[dbo].[VW_DATOSGENERALES_ACTIVOS]", "Id_Logs", L, L2);
        }

        [Fact]
        public void MeterChangesShowTheRemovedAndTheInstalledMeter()
        {
            DAOJ_ReporteCambioMedidor dao = new DAOJ_ReporteCambioMedidor();
            // Only L's meter change belongs to P, because the L2 event is under P2.
            MJ_ReporteCambioMedidor a = Assert.Single(dao.CargarReporteCambioMedidor(Ago1, Ago31, P));
            // The removed meter and its diameter come from the old unit on log L, the installed
            // ones from the new unit, and the holder from L's general-data row.
            Assert.Equal((1, L, "RPMT-OLD", "2", "RPMT-NEW", "3", 100, 5, "Ana RPMT", new DateTime(2031, 8, 10, 9, 0, 0), P),
                (a.Consecutivo, a.IdLog, a.Serie_Medidor_Retirado, a.Diametro_Serie_Medidor_Retirado, a.Serie_Medidor_Instalado,
                 a.Diametro_Serie_Medidor_Instalado, a.Lectura_Inicial, a.Lectura_Final, a.Titular, a.FechaMantenimiento, a.IdPrestadora.Value));

            List<MJ_ReporteCambioMedidor> l = dao.CargarReporteCambioMedidorSuperUsuario(Ago1, Ago31).Where(x => x.IdLog == L || x.IdLog == L2).ToList();
            Assert.Equal(new[] { L, L2 }, l.Select(x => x.IdLog));
            // The L change happened on 10 August, before the L2 one on the 11th, and gets the
            // lower consecutive number.
            Assert.True(l[0].Consecutivo < l[1].Consecutivo);
            // L2 has no earlier unit and no general-data row, so the removed meter and the holder
            // are null rather than the row being dropped.
            Assert.True(l[1].Serie_Medidor_Retirado == null && l[1].Titular == null);
            Assert.Equal("RPMT-C3", l[1].Serie_Medidor_Instalado);
            Assert.Empty(dao.CargarReporteCambioMedidor(Ago1, Ago31, P + 1000));
        }

        [Fact]
        public void CardChangesShowTheLoggerMeterUserAndRemarks()
        {
            DAOJ_ReporteCambioTarjeta dao = new DAOJ_ReporteCambioTarjeta();
            // The card change on the last day is included. The remark comes from the catalog row
            // of unit B+13.
            MJ_ReporteCambioTarjeta a = Assert.Single(dao.CargaReporte(Ago1, Ago31, P2));
            Assert.Equal((1, L2, "RPMT-C3", 50, 51, new DateTime(2031, 8, 31, 18, 0, 0), "rpmt-u2", "Tarjeta nueva"),
                (a.Consecutivo, a.IdLog, a.Serie_Medidor, a.Lectura_Inicial, a.Lectura_Final, a.FechaMantenimiento, a.Usuario, a.Observaciones));

            List<MJ_ReporteCambioTarjeta> l = dao.CargarReporteSuperusuario(Ago1, new DateTime(2031, 9, 1)).Where(x => x.IdLog == L || x.IdLog == L2).ToList();
            // With the range extended to 1 September, L's card change appears after L2's earlier
            // one.
            Assert.Equal(new[] { (L2, "RPMT-C3"), (L, "RPMT-NEW") }, l.Select(x => (x.IdLog, x.Serie_Medidor)));
            // L's card change has no user, and its unit has no catalog remark, so both are null.
            Assert.True(l[1].Usuario == null && l[1].Observaciones == null);
            // In August, P has no card change, since its one card change is dated 1 September.
            Assert.Empty(dao.CargaReporte(Ago1, Ago31, P));
        }
    }
}
