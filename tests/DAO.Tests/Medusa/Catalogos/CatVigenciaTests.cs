/*
 * Runs six catalog DAOs against the database through the same cycle. Each test adds two rows
 * tagged with a fresh Catalogo.Clave suffix, reads them back through lista, the name lookup,
 * obtenerPorId and the paged listaPorId, ends one by setting FechaFin, and then deletes both.
 * Filtering every list by that suffix keeps rows from other runs out of the assertions. The
 * expected list orders show how each lista sorts. The null name lookups show that a lookup with
 * two matches gives null rather than a row.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Catalogos
{
    /// <summary>Catalogs whose rows are current while FechaFin is null: lista gives those, listaFechaFinNoNula the ended ones.</summary>
    public class CatVigenciaTests
    {
        /// <summary>
        /// Midnight end date shared by every test; with no time part it can be compared exactly
        /// with the value read back.
        /// </summary>
        private static readonly DateTime Fin = new DateTime(2021, 3, 14);

        [Fact]
        public void GiroIndustrial()
        {
            var dao = new DAOJ_Cat_GiroIndustrial();
            string u = Catalogo.Clave();
            // B is added before A, so the A-then-B result below shows lista sorts by Giro rather
            // than by insertion order or Id.
            dao.agregar(new MJ_Cat_GiroIndustrial { Giro = "B" + u });
            dao.agregar(new MJ_Cat_GiroIndustrial { Giro = "A" + u });

            var vig = dao.lista().Where(g => g.Giro.EndsWith(u)).ToList();
            Assert.Equal(new[] { "A" + u, "B" + u }, vig.Select(g => g.Giro));
            var b = dao.obtenerPorGiro("B" + u);
            Assert.Null(b.FechaFin);
            // vig[0] is the A row because of that ordering.
            Assert.Equal("A" + u, dao.obtenerPorId(vig[0].Id).Giro);
            Assert.Equal("B" + u, Assert.Single(dao.listaPorId(b.Id)).Giro);
            // Finds the B row's position in the whole paged list and checks that a one-row window
            // at that position returns it.
            Catalogo.Paginado(dao.listaPorId, g => g.Id, b.Id);

            b.FechaFin = Fin;
            // Once the end date is stored, the row leaves lista and shows up in
            // listaFechaFinNoNula with the same date.
            dao.actualizarFechaFin(b);
            Assert.DoesNotContain(dao.lista(), g => g.Id == b.Id);
            Assert.Equal(Fin, dao.listaFechaFinNoNula().Single(g => g.Id == b.Id).FechaFin);
            // Renaming the current A row to B leaves two rows with the B name, one ended and one
            // current. obtenerPorGiro then gives null, so ended rows still count in the name
            // lookup, and the old A name matches nothing.
            vig[0].Giro = "B" + u;
            dao.actualizar(vig[0]);
            Assert.Null(dao.obtenerPorGiro("B" + u)); // two rows share the name
            Assert.Null(dao.obtenerPorGiro("A" + u));

            // vig holds both ids, so this also removes the ended B row.
            vig.ForEach(g => dao.eliminarPorId(g.Id));
            Assert.Null(dao.obtenerPorId(b.Id));
        }

        [Fact]
        public void GrupoEmpresas()
        {
            var dao = new DAOJ_Cat_GrupoEmpresas();
            string u = Catalogo.Clave();
            dao.agregar(new MJ_Cat_GrupoEmpresa { Grupo = "G1" + u });
            // G2 is stored already ended, so it never appears in lista, though obtenerPorEmpresas
            // below still finds it by name.
            dao.agregar(new MJ_Cat_GrupoEmpresa { Grupo = "G2" + u, FechaFin = Fin });

            var g1 = dao.obtenerPorEmpresas("G1" + u);
            var g2 = dao.obtenerPorEmpresas("G2" + u);
            Assert.Equal(((DateTime?)null, (DateTime?)Fin), (g1.FechaFin, g2.FechaFin));
            Assert.Contains(dao.lista(), g => g.Id == g1.Id);
            Assert.DoesNotContain(dao.lista(), g => g.Id == g2.Id);
            Assert.Contains(dao.listaFechaFinNoNula(), g => g.Id == g2.Id);
            // With one argument, listaPorId gives a single-row list for that id.
            Assert.Null(Assert.Single(dao.listaPorId(g1.Id)).FechaFin);
            Assert.Equal(g1.Id, dao.obtenerPorId(g1.Id).Id);
            Catalogo.Paginado(dao.listaPorId, g => g.Id, g1.Id);

            // The stored date is read back through obtenerPorId, which still returns ended rows.
            g1.FechaFin = Fin;
            dao.actualizarFechaFin(g1);
            Assert.Equal(Fin, dao.obtenerPorId(g1.Id).FechaFin);
            // Clearing FechaFin through the general actualizar makes an ended row current again,
            // so G3 shows up in lista.
            g2.Grupo = "G3" + u; g2.FechaFin = null;
            dao.actualizar(g2);
            Assert.Equal(g2.Id, dao.lista().Single(g => g.Grupo == "G3" + u).Id);

            dao.eliminarPorId(g1.Id);
            dao.eliminarPorId(g2.Id);
            Assert.Null(dao.obtenerPorId(g1.Id));
            // After deletion, the lookup by the new name gives null.
            Assert.Null(dao.obtenerPorEmpresas("G3" + u));
        }

        [Fact]
        public void NivelRiesgo()
        {
            var dao = new DAOJ_Cat_NivelRiesgo();
            string u = Catalogo.Clave();
            dao.agregar(new MJ_Cat_NivelRiesgo { Riesgo = "Alto" + u, Nivel = 3 });
            // Bajo is added after Alto and sorts after it by name, yet the expected order is level
            // 1 then 3, so lista is expected to order by Nivel.
            dao.agregar(new MJ_Cat_NivelRiesgo { Riesgo = "Bajo" + u, Nivel = 1 });

            var mios = dao.lista().Where(r => r.Riesgo.EndsWith(u)).ToList();
            Assert.Equal(new[] { 1, 3 }, mios.Select(r => r.Nivel));
            // mios[1] is therefore the Alto row with Nivel 3.
            var alto = dao.obtenerPorId(mios[1].Id);
            Assert.Equal(("Alto" + u, (DateTime?)null), (alto.Riesgo, alto.FechaFin));
            Assert.Equal(1, Assert.Single(dao.listaPorId(mios[0].Id)).Nivel);
            Catalogo.Paginado(dao.listaPorId, r => r.Id, alto.Id);

            // This catalog is ended through actualizar, which writes Nivel and FechaFin together.
            alto.Nivel = 4; alto.FechaFin = Fin;
            dao.actualizar(alto);
            Assert.DoesNotContain(dao.lista(), r => r.Id == alto.Id);
            Assert.Equal((4, (DateTime?)Fin), (dao.obtenerPorId(alto.Id).Nivel, dao.obtenerPorId(alto.Id).FechaFin));

            mios.ForEach(r => dao.eliminarPorId(r.Id));
            Assert.Null(dao.obtenerPorId(alto.Id));
            // mios was read before deletion, so its ids still serve to confirm both rows are gone.
            Assert.Empty(dao.listaPorId(mios[0].Id));
        }

        [Fact]
        public void TipoAprovechamiento()
        {
            var dao = new DAOJ_Cat_TipoAprovechamiento();
            string u = Catalogo.Clave();
            dao.agregar(new MJ_Cat_TipoAprovechamiento { Tipo = "Pozo" + u });
            // Noria is stored ended, so of the two rows only Pozo should be listed as current and
            // only Noria as ended.
            dao.agregar(new MJ_Cat_TipoAprovechamiento { Tipo = "Noria" + u, FechaFin = Fin });

            var pozo = dao.obtenerPorTipoAprovechamiento("Pozo" + u);
            var noria = dao.obtenerPorTipoAprovechamiento("Noria" + u);
            Assert.Equal(((DateTime?)null, (DateTime?)Fin), (pozo.FechaFin, noria.FechaFin));
            Assert.Equal(new[] { pozo.Id }, dao.lista().Where(t => t.Tipo.EndsWith(u)).Select(t => t.Id));
            Assert.Equal(new[] { noria.Id }, dao.listaFechaFinNoNula().Where(t => t.Tipo.EndsWith(u)).Select(t => t.Id));
            Assert.Equal("Noria" + u, dao.obtenerPorId(noria.Id).Tipo);
            Assert.Single(dao.listaPorId(pozo.Id));
            Catalogo.Paginado(dao.listaPorId, t => t.Id, noria.Id);
            // A null name gives null instead of a row.
            Assert.Null(dao.obtenerPorTipoAprovechamiento(null));

            pozo.FechaFin = Fin;
            dao.actualizarFechaFin(pozo);
            // Pozo is ended and Noria is reopened under the name Rio, so Rio becomes the only
            // current row with this suffix.
            noria.Tipo = "Rio" + u; noria.FechaFin = null;
            dao.actualizar(noria);
            Assert.Equal(new[] { "Rio" + u }, dao.lista().Where(t => t.Tipo.EndsWith(u)).Select(t => t.Tipo));
            Assert.Equal(Fin, dao.obtenerPorId(pozo.Id).FechaFin);
            // Giving the reopened row the ended Pozo row's name makes two rows share that name,
            // and the name lookup gives null.
            noria.Tipo = "Pozo" + u;
            dao.actualizar(noria);
            Assert.Null(dao.obtenerPorTipoAprovechamiento("Pozo" + u)); // two rows share the name

            dao.eliminarPorId(pozo.Id);
            dao.eliminarPorId(noria.Id);
            Assert.Null(dao.obtenerPorId(pozo.Id));
        }

        [Fact]
        public void TipoMedidor()
        {
            var dao = new DAOJ_Cat_TipoMedidor();
            string u = Catalogo.Clave();
            // Ele is added second but comes first in lista, so the list sorts by Tipo_medidor. The
            // Ele row also leaves Modelo and Diametro unset.
            dao.agregar(new MJ_Cat_TipoMedidor { Tipo_medidor = "Mec" + u, Marca = "M1", Modelo = "X", Diametro = 4 });
            dao.agregar(new MJ_Cat_TipoMedidor { Tipo_medidor = "Ele" + u, Marca = "M2" });

            var mios = dao.lista().Where(t => t.Tipo_medidor.EndsWith(u)).ToList();
            Assert.Equal(new[] { "Ele" + u, "Mec" + u }, mios.Select(t => t.Tipo_medidor));
            // The unset fields of the Ele row read back as null, not as an empty string or zero.
            Assert.Equal(((int?)null, (string)null), (mios[0].Diametro, mios[0].Modelo));
            var mec = dao.obtenerPorId(mios[1].Id);
            Assert.Equal(("M1", "X", (int?)4, (DateTime?)null), (mec.Marca, mec.Modelo, mec.Diametro, mec.FechaFin));
            Assert.Single(dao.listaPorId(mec.Id));
            Catalogo.Paginado(dao.listaPorId, t => t.Id, mec.Id);

            // Field edits go through actualizar and the end date through actualizarFechaFin. The
            // ended row read from listaFechaFinNoNula must show both, so the second call keeps
            // what the first wrote.
            mec.Diametro = 6; mec.Marca = "M3";
            dao.actualizar(mec);
            mec.FechaFin = Fin;
            dao.actualizarFechaFin(mec);
            Assert.DoesNotContain(dao.lista(), t => t.Id == mec.Id);
            var fin = dao.listaFechaFinNoNula().Single(t => t.Id == mec.Id);
            Assert.Equal(("M3", (int?)6, (DateTime?)Fin), (fin.Marca, fin.Diametro, fin.FechaFin));

            mios.ForEach(t => dao.eliminarPorId(t.Id));
            Assert.Null(dao.obtenerPorId(mec.Id));
        }

        [Fact]
        public void TipoUso()
        {
            var dao = new DAOJ_Cat_TipoUso();
            string u = Catalogo.Clave();
            dao.agregar(new MJ_Cat_TipoUso { Uso = "Pub" + u });
            // Agr is added after Pub but is expected first, so lista sorts by Uso.
            dao.agregar(new MJ_Cat_TipoUso { Uso = "Agr" + u });

            var mios = dao.lista().Where(t => t.Uso.EndsWith(u)).ToList();
            Assert.Equal(new[] { "Agr" + u, "Pub" + u }, mios.Select(t => t.Uso));
            var pub = dao.obtenerPorUso("Pub" + u);
            Assert.Equal((mios[1].Id, (DateTime?)null), (pub.Id, pub.FechaFin));
            Assert.Equal("Agr" + u, dao.obtenerPorId(mios[0].Id).Uso);
            Assert.Single(dao.listaPorId(pub.Id));
            Catalogo.Paginado(dao.listaPorId, t => t.Id, pub.Id);

            pub.FechaFin = Fin;
            dao.actualizarFechaFin(pub);
            Assert.Equal(Fin, dao.listaFechaFinNoNula().Single(t => t.Id == pub.Id).FechaFin);
            // Renaming Agr to Pub puts two rows under Pub, one of them ended, so the lookup gives
            // null, and nothing is left under the Agr name.
            mios[0].Uso = "Pub" + u;
            dao.actualizar(mios[0]);
            Assert.Null(dao.obtenerPorUso("Pub" + u)); // two rows share the name
            Assert.Null(dao.obtenerPorUso("Agr" + u));

            mios.ForEach(t => dao.eliminarPorId(t.Id));
            Assert.Null(dao.obtenerPorId(pub.Id));
        }
    }
}
