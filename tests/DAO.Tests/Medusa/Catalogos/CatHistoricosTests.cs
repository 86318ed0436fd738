/*
 * Tests four catalogs whose rows carry a start date, an optional end date and change-tracking
 * fields. Each test inserts one open row and one closed row, reads them through the DAO's list,
 * by-key and by-id methods, updates one row and deletes both. Optional fields left unset must read
 * back as null. Fields that are set, including dates and float coordinates, must round-trip. Keys
 * or names include the suffix from Catalogo.Clave so the rows can be picked out of shared tables.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Catalogos
{
    /// <summary>Catalogs with FechaInicio/FechaFin and change tracking: aquifers, local offices, municipalities, basin bodies.</summary>
    public class CatHistoricosTests
    {
        /// <summary>
        /// Inicio is used as every start date, and Fin as both end date and change date, so one
        /// pair of values covers all the set-versus-null checks.
        /// </summary>
        private static readonly DateTime Inicio = new DateTime(2020, 1, 2), Fin = new DateTime(2021, 3, 4);

        [Fact]
        public void Acuiferos()
        {
            var dao = new DAOJ_Cat_Acuiferos();
            string u = Catalogo.Clave();
            // Both Id_acuifero values start with u, and listaAcuiferoPorCveEdo(u) is expected to
            // return both rows by that prefix.
            dao.agregar(new MJ_Cat_Acuiferos { Id_acuifero = u + "01", Fechainicio = Inicio, Nom_acui = "B" + u, Usuariocambio = "ana", Fechacambio = Fin, Idcambio = 7, Lat = 19.5f, Longi = -99.25f });
            dao.agregar(new MJ_Cat_Acuiferos { Id_acuifero = u + "02", Fechainicio = Inicio, Fechafin = Fin, Nom_acui = "A" + u });

            var mios = dao.listaAcuiferoPorCveEdo(u);
            // The 02 row comes before 01 even though it was inserted second, matching its name A
            // before B, so the test assumes the list is ordered by name.
            Assert.Equal(new[] { u + "02", u + "01" }, mios.Select(a => a.Id_acuifero));
            Assert.Equal(new[] { "A" + u, "B" + u }, dao.lista().Where(a => a.Nom_acui.EndsWith(u)).Select(a => a.Nom_acui));
            // Two different lookups are used: obtenerPorId_Acuifero takes the text key, while
            // obtenerPorIdAcuifero takes the Idacuifero value read back from the list.
            var b = dao.obtenerPorId_Acuifero(u + "01");
            Assert.Equal((Inicio, (DateTime?)null, "ana", (DateTime?)Fin, (int?)7), (b.Fechainicio, b.Fechafin, b.Usuariocambio, b.Fechacambio, b.Idcambio));
            var a = dao.obtenerPorIdAcuifero(mios[0].Idacuifero);
            Assert.Equal((Fin, (string)null, (int?)null), (a.Fechafin.Value, a.Usuariocambio, a.Idcambio));
            Assert.Equal(u + "02", Assert.Single(dao.listaPorIdAcuifero(a.Idacuifero)).Id_acuifero);
            Catalogo.Paginado(dao.listaPorIdAcuifero, x => x.Idacuifero, b.Idacuifero);

            // Idcambio goes from 7 to null, so the update must overwrite the stored value with
            // null.
            b.Nom_acui = "C" + u; b.Fechafin = Fin; b.Idcambio = null;
            dao.actualizar(b);
            var b2 = dao.obtenerPorIdAcuifero(b.Idacuifero);
            Assert.Equal(("C" + u, (DateTime?)Fin, (int?)null), (b2.Nom_acui, b2.Fechafin, b2.Idcambio));

            dao.eliminarPorIdAcuifero(a.Idacuifero);
            dao.eliminarPorIdAcuifero(b.Idacuifero);
            Assert.Null(dao.obtenerPorIdAcuifero(a.Idacuifero));
            Assert.Null(dao.obtenerPorId_Acuifero(u + "01"));
            // Once both rows with the prefix are deleted, an empty list rather than null is
            // expected.
            Assert.Empty(dao.listaAcuiferoPorCveEdo(u));
        }

        [Fact]
        public void DirLocal()
        {
            var dao = new DAOJ_Cat_DirLocal();
            string u = Catalogo.Clave();
            // Id_dl is set by the test, while Iddl is read back from the table, and all lookups
            // below use Iddl.
            dao.agregar(new MJ_Cat_DirLocal { Id_dl = 41, Fechainicio = Inicio, Nom_dl = "DL1" + u, Tipo = "DL", Usuariocambio = "ana", Idcambio = 2 });
            dao.agregar(new MJ_Cat_DirLocal { Id_dl = 42, Fechainicio = Inicio, Fechafin = Fin, Nom_dl = "DL2" + u, Tipo = "OC" });

            // Ordering by Iddl puts the first-inserted row at mios[0], which the check for 41 then
            // 42 confirms.
            var mios = dao.lista().Where(d => d.Nom_dl.EndsWith(u)).OrderBy(d => d.Iddl).ToList();
            Assert.Equal(new[] { 41, 42 }, mios.Select(d => d.Id_dl));
            var uno = dao.obtenerPorIdDl(mios[0].Iddl);
            Assert.Equal(("DL", Inicio, (DateTime?)null, "ana", (int?)2), (uno.Tipo, uno.Fechainicio, uno.Fechafin, uno.Usuariocambio, uno.Idcambio));
            // listaPorIdDl takes its id as a string, so the numeric Iddl is converted with
            // ToString.
            Assert.Equal(Fin, Assert.Single(dao.listaPorIdDl(mios[1].Iddl.ToString())).Fechafin);
            // An empty id string is expected to give an empty list rather than an error.
            Assert.Empty(dao.listaPorIdDl(""));
            Catalogo.Paginado(dao.listaPorIdDl, d => d.Iddl, mios[1].Iddl);

            uno.Tipo = "DR"; uno.Fechafin = Fin;
            dao.actualizar(uno);
            Assert.Equal(("DR", (DateTime?)Fin), (dao.obtenerPorIdDl(uno.Iddl).Tipo, dao.obtenerPorIdDl(uno.Iddl).Fechafin));

            mios.ForEach(d => dao.eliminarPorIdDl(d.Iddl));
            Assert.Null(dao.obtenerPorIdDl(uno.Iddl));
        }

        [Fact]
        public void Municipios()
        {
            var dao = new DAOJ_Cat_Municipios();
            string u = Catalogo.Clave();
            // Clv_mpio starts with u, and listaPorCveEStado(u) is expected to return both rows by
            // that prefix.
            dao.agregar(new MJ_Cat_Municipios { Clv_mpio = u + "001", Fechainicio = Inicio, Nombre_mun = "Zac" + u, Usuariocambio = "ana", Idcambio = 5 });
            dao.agregar(new MJ_Cat_Municipios { Clv_mpio = u + "002", Fechainicio = Inicio, Fechafin = Fin, Nombre_mun = "Ags" + u });

            var mios = dao.listaPorCveEStado(u);
            // Ags comes before Zac although Zac was inserted first, so this list is expected in
            // name order.
            Assert.Equal(new[] { "Ags" + u, "Zac" + u }, mios.Select(m => m.Nombre_mun));
            Assert.Equal(2, dao.lista().Count(m => m.Clv_mpio.StartsWith(u)));
            var zac = dao.obtenerPorIdMpio(mios[1].Idmpio);
            Assert.Equal((u + "001", Inicio, (DateTime?)null, (int?)5), (zac.Clv_mpio, zac.Fechainicio, zac.Fechafin, zac.Idcambio));
            Assert.Equal(Fin, Assert.Single(dao.listaPorIdMpio(mios[0].Idmpio)).Fechafin);
            Catalogo.Paginado(dao.listaPorIdMpio, m => m.Idmpio, zac.Idmpio);

            zac.Nombre_mun = "Ama" + u;
            dao.actualizar(zac);
            // After the rename to Ama the row still sorts after Ags, because g comes before m.
            Assert.Equal(new[] { "Ags" + u, "Ama" + u }, dao.listaPorCveEStado(u).Select(m => m.Nombre_mun));

            mios.ForEach(m => dao.eliminarPorIdMpio(m.Idmpio));
            Assert.Null(dao.obtenerPorIdMpio(zac.Idmpio));
            Assert.Empty(dao.listaPorCveEStado(u));
        }

        [Fact]
        public void OrgCuenca()
        {
            var dao = new DAOJ_Cat_OrgCuenca();
            string u = Catalogo.Clave();
            // Random.Next excludes its upper bound, so idOc falls between 41000 and 48999 and idOc
            // + 1 is at most 49000. A random base lowers the chance of clashing with existing
            // Id_oc values.
            int idOc = new Random().Next(41000, 49000);
            dao.agregar(new MJ_Cat_OrgCuenca { Id_oc = idOc, Fechainicio = Inicio, Nom_oc = "Y" + u, Tipo = "OC", Clave = "I", Usuariocambio = "ana", Idcambio = 1, Lat = 1.5f });
            dao.agregar(new MJ_Cat_OrgCuenca { Id_oc = idOc + 1, Fechainicio = Inicio, Fechafin = Fin, Nom_oc = "X" + u, Tipo = "DL", Clave = "II" });

            var mios = dao.lista().Where(o => o.Nom_oc.EndsWith(u)).ToList();
            // X comes before Y although Y was inserted first, so lista is expected in name order
            // and mios[0] is the closed row X.
            Assert.Equal(new[] { "X" + u, "Y" + u }, mios.Select(o => o.Nom_oc));
            // obtenerPorId_Oc looks up by the Id_oc chosen by the test, while obtenerPorIdOc uses
            // the Idoc read back from the table.
            var y = dao.obtenerPorId_Oc(idOc);
            Assert.Equal(("I", Inicio, (DateTime?)null, "ana", (int?)1), (y.Clave, y.Fechainicio, y.Fechafin, y.Usuariocambio, y.Idcambio));
            Assert.Equal(idOc + 1, dao.obtenerPorIdOc(mios[0].Idoc).Id_oc);
            Assert.Equal(Fin, Assert.Single(dao.listaPorIdOc(mios[0].Idoc)).Fechafin);
            Catalogo.Paginado(dao.listaPorIdOc, o => o.Idoc, y.Idoc);

            // State 10 takes basin bodies 1 to 13, state 02 only body 1, each list ordered by name.
            var todos = dao.listaOrgCuencaporEstado("10");
            // Every row returned for state 10 must have Idoc between 1 and 13 inclusive.
            Assert.All(todos, o => Assert.InRange(o.Idoc, 1, 13));
            // Ordinal comparison sorts by character code, so uppercase sorts before lowercase ('Z'
            // before 'a'), and the returned order must match exactly.
            Assert.Equal(todos.OrderBy(o => o.Nom_oc, StringComparer.Ordinal).Select(o => o.Idoc), todos.Select(o => o.Idoc));
            // The test's rows must appear in the state 10 list exactly when their Idoc is 13 or
            // less. If both Idoc values are above 13, both sides are empty and the check still
            // passes.
            Assert.Equal(mios.Where(o => o.Idoc <= 13).Select(o => o.Idoc).OrderBy(i => i), todos.Where(o => o.Nom_oc.EndsWith(u)).Select(o => o.Idoc).OrderBy(i => i));
            // Assert.All also passes on an empty list, so this only checks that any rows returned
            // for state 02 have Idoc 1.
            Assert.All(dao.listaOrgCuencaporEstado("02"), o => Assert.Equal(1, o.Idoc));

            y.Nom_oc = "W" + u; y.Fechafin = Fin;
            dao.actualizar(y);
            Assert.Equal(("W" + u, (DateTime?)Fin), (dao.obtenerPorIdOc(y.Idoc).Nom_oc, dao.obtenerPorIdOc(y.Idoc).Fechafin));

            // Deleting through the Idoc values in mios also removes the renamed row.
            mios.ForEach(o => dao.eliminarPorIdOc(o.Idoc));
            Assert.Null(dao.obtenerPorId_Oc(idOc));
            Assert.Null(dao.obtenerPorIdOc(y.Idoc));
        }
    }
}
