/*
 * Tests ten small catalog DAOs across nine tests, each going through insert, list, lookup, update
 * and delete against shared tables. Rows are tagged with a text suffix from Catalogo.Clave, or
 * with a numeric id from Catalogo.Id and that id plus one. The full lists are filtered by that
 * tag. Two tests remove their rows with SQL through Catalogo.Sql. Several lookups by name or value
 * are expected to return null when two rows share the searched value.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Catalogos
{
    /// <summary>Small catalogs: status, events, brands, models, profiles, HR, diameters, failure types, users and measuring units.</summary>
    public class CatSimplesTests
    {
        [Fact]
        public void Estatus()
        {
            var dao = new DAOJ_Cat_Estatus();
            // The test uses id and id + 1 as the keys of its two rows.
            int id = Catalogo.Id();
            string u = Catalogo.Clave();
            dao.agregar(new MJ_Cat_Estatus { Id_estatus = id, Descripcion = "Activo" + u });
            dao.agregar(new MJ_Cat_Estatus { Id_estatus = id + 1, Descripcion = "Baja" + u });

            // Descripcion?.EndsWith(u) == true skips rows whose Descripcion is null, which a plain
            // EndsWith call would throw on.
            Assert.Equal(new[] { id, id + 1 }, dao.lista().Where(e => e.Descripcion?.EndsWith(u) == true).Select(e => e.Id_estatus).OrderBy(i => i));
            Assert.Equal("Baja" + u, dao.obtenerPorID_Estatus(id + 1).Descripcion);
            Assert.Equal("Activo" + u, Assert.Single(dao.listaPorID_Estatus(id)).Descripcion);
            Catalogo.Paginado(dao.listaPorID_Estatus, e => e.Id_estatus, id + 1);

            // The update gets a new object that holds only the key and the new text.
            dao.actualizar(new MJ_Cat_Estatus { Id_estatus = id, Descripcion = "Inactivo" + u });
            Assert.Equal("Inactivo" + u, dao.obtenerPorID_Estatus(id).Descripcion);

            dao.eliminarPorID_Estatus(id);
            dao.eliminarPorID_Estatus(id + 1);
            Assert.Null(dao.obtenerPorID_Estatus(id));
            // A deleted id is expected to give an empty list, not null.
            Assert.Empty(dao.listaPorID_Estatus(id + 1));
        }

        [Fact]
        public void Eventos()
        {
            var dao = new DAOJ_Cat_Eventos();
            string u = Catalogo.Clave();
            dao.agregar(new MJ_Cat_Eventos { Tipo_evento = 1, Descripcion = "Alta" + u });
            dao.agregar(new MJ_Cat_Eventos { Tipo_evento = 2, Descripcion = "Corte" + u });

            // Id comes from the table and Tipo_evento from the test. Ordering by Id lines mios up
            // with insertion order, as the 1, 2 check confirms.
            var mios = dao.lista().Where(e => e.Descripcion.EndsWith(u)).OrderBy(e => e.Id).ToList();
            Assert.Equal(new[] { 1, 2 }, mios.Select(e => e.Tipo_evento));
            Assert.Equal("Corte" + u, dao.obtenerPorID(mios[1].Id).Descripcion);
            Assert.Single(dao.listaPorID(mios[0].Id));
            Catalogo.Paginado(dao.listaPorID, e => e.Id, mios[0].Id);

            // Both fields change, so the read below shows that the update writes each column.
            mios[0].Tipo_evento = 3; mios[0].Descripcion = "Baja" + u;
            dao.actualizar(mios[0]);
            var e0 = dao.obtenerPorID(mios[0].Id);
            Assert.Equal((3, "Baja" + u), (e0.Tipo_evento, e0.Descripcion));

            mios.ForEach(e => dao.eliminarPorID(e.Id));
            Assert.Null(dao.obtenerPorID(mios[1].Id));
        }

        [Fact]
        public void MarcasYModelos()
        {
            var marcas = new DAOJ_Cat_Marcas();
            string u = Catalogo.Clave();
            marcas.agregar(new MJ_Cat_Marcas { Descripcion = "Sensus" + u });
            marcas.agregar(new MJ_Cat_Marcas { Descripcion = "Elster" + u });
            // Ordering by IdMarca puts the first-inserted brand at mias[0], which the description
            // check confirms.
            var mias = marcas.lista().Where(m => m.Descripcion?.EndsWith(u) == true).OrderBy(m => m.IdMarca).ToList();
            Assert.Equal(new[] { "Sensus" + u, "Elster" + u }, mias.Select(m => m.Descripcion));
            mias[1].Descripcion = "Itron" + u;
            marcas.actualizar(mias[1]);
            Assert.Equal("Itron" + u, marcas.obtenerMarcaporIdMarca(mias[1].IdMarca).Descripcion);

            var modelos = new DAOJ_Cat_Modelos();
            // Both models are attached to the first brand, and its IdMarca is the filter passed to
            // listaXidMarca.
            int marca = mias[0].IdMarca;
            modelos.agregar(new MJ_Cat_Modelos { Descripcion = "iPerl" + u, IdMarca = marca });
            modelos.agregar(new MJ_Cat_Modelos { Descripcion = "Meistream" + u, IdMarca = marca });
            var mios = modelos.listaXidMarca(marca);
            Assert.Equal(new[] { "iPerl" + u, "Meistream" + u }, mios.OrderBy(m => m.IdModelo).Select(m => m.Descripcion));
            Assert.Equal(2, modelos.lista().Count(m => m.Descripcion?.EndsWith(u) == true));
            // The smallest IdModelo is the first model inserted, and it must still carry the first
            // brand.
            var primero = modelos.obtenerModeloporIdModelo(mios.Min(m => m.IdModelo));
            Assert.Equal(("iPerl" + u, marca), (primero.Descripcion, primero.IdMarca));
            var otro = mios.OrderBy(m => m.IdModelo).Last();
            // Moving the second model to the other brand must leave exactly one model under each
            // brand.
            otro.IdMarca = mias[1].IdMarca;
            modelos.actualizar(otro);
            Assert.Equal(otro.IdModelo, Assert.Single(modelos.listaXidMarca(mias[1].IdMarca)).IdModelo);
            Assert.Single(modelos.listaXidMarca(marca));

            // The like pattern '%' + u matches every description ending in the suffix, so one call
            // removes both brands and both models.
            Catalogo.Sql("delete from Cat_Marcas where Descripcion like @d; delete from cat_Modelos where Descripcion like @d", ("@d", "%" + u));
            Assert.Null(marcas.obtenerMarcaporIdMarca(marca));
            Assert.Null(modelos.obtenerModeloporIdModelo(otro.IdModelo));
        }

        [Fact]
        public void Perfiles()
        {
            var dao = new DAOJ_Cat_Perfiles();
            string u = Catalogo.Clave();
            // Idperfilv2 is set by the test, while Idperfil comes from the table and is used for
            // every lookup.
            dao.agregar(new MJ_Cat_Perfiles { Idperfilv2 = 10, Descripcion = "Admin" + u });
            dao.agregar(new MJ_Cat_Perfiles { Idperfilv2 = 20, Descripcion = "Consulta" + u });

            var mios = dao.lista().Where(p => p.Descripcion.EndsWith(u)).OrderBy(p => p.Idperfil).ToList();
            Assert.Equal(new[] { 10, 20 }, mios.Select(p => p.Idperfilv2));
            Assert.Equal("Consulta" + u, dao.obtenerPoridPerfil(mios[1].Idperfil).Descripcion);
            Assert.Single(dao.listaPoridPerfil(mios[0].Idperfil));
            Catalogo.Paginado(dao.listaPoridPerfil, p => p.Idperfil, mios[1].Idperfil);

            // Only Idperfilv2 changes, and the read by Idperfil must show the new value 30.
            mios[0].Idperfilv2 = 30;
            dao.actualizar(mios[0]);
            Assert.Equal(30, dao.obtenerPoridPerfil(mios[0].Idperfil).Idperfilv2);

            mios.ForEach(p => dao.eliminarPoridPerfil(p.Idperfil));
            Assert.Null(dao.obtenerPoridPerfil(mios[0].Idperfil));
        }

        [Fact]
        public void Rh()
        {
            var dao = new DAOJ_Cat_Rh();
            string u = Catalogo.Clave();
            dao.agregar(new MJ_Cat_Rh { IdRh = "A" + u, Nombre = "Lerma" });
            // The second row sets no Nombre, which must read back as null in the list below.
            dao.agregar(new MJ_Cat_Rh { IdRh = "B" + u });

            var mios = dao.listaCatRH().Where(r => r.IdRh.EndsWith(u)).OrderBy(r => r.IdRh).ToList();
            Assert.Equal(new[] { ("A" + u, "Lerma"), ("B" + u, (string)null) }, mios.Select(r => (r.IdRh, r.Nombre)));

            // Rows are removed by matching Id_RH against '%' + u, which catches both keys ending
            // in the suffix.
            Catalogo.Sql("delete from Cat_RH where Id_RH like @d", ("@d", "%" + u));
            Assert.DoesNotContain(dao.listaCatRH(), r => r.IdRh.EndsWith(u));
        }

        [Fact]
        public void CatalogoDiametros()
        {
            var dao = new DAOJ_CatalogoDiametros();
            string u = Catalogo.Clave();
            dao.agregar(new MJ_CatalogoDiametros { Diametro = "2in" + u });
            dao.agregar(new MJ_CatalogoDiametros { Diametro = "4in" + u });

            // No Id is set on insert, so each row's Id is found by looking up its diameter text.
            var dos = dao.obtenerPorDiametro("2in" + u);
            var cuatro = dao.obtenerPorDiametro("4in" + u);
            Assert.Equal(new[] { dos.Id, cuatro.Id }, dao.lista().Where(d => d.Diametro?.EndsWith(u) == true).Select(d => d.Id).OrderBy(i => i));
            Assert.Equal("4in" + u, dao.obtenerPorId(cuatro.Id).Diametro);
            Assert.Single(dao.listaPorId(dos.Id));
            Catalogo.Paginado(dao.listaPorId, d => d.Id, cuatro.Id);
            // A null diameter is expected to give null rather than an exception.
            Assert.Null(dao.obtenerPorDiametro(null));

            // Giving the 4in row the 2in text leaves two rows with that value and none with 4in,
            // so both lookups below return null for different reasons.
            cuatro.Diametro = "2in" + u;
            dao.actualizar(cuatro);
            Assert.Null(dao.obtenerPorDiametro("2in" + u)); // two rows share the value
            Assert.Null(dao.obtenerPorDiametro("4in" + u));

            dao.eliminarPorId(dos.Id);
            dao.eliminarPorId(cuatro.Id);
            Assert.Null(dao.obtenerPorId(dos.Id));
        }

        [Fact]
        public void TipoFalla()
        {
            var dao = new DAOJ_Tipo_Falla();
            int id = Catalogo.Id();
            // No suffix is used here: the rows are identified only by Id_falla, id and id + 1.
            dao.agregar(new MJ_Tipo_Falla { Id_falla = id, Descripcion = "Sin senal", Tipo = "Comunicacion" });
            dao.agregar(new MJ_Tipo_Falla { Id_falla = id + 1, Descripcion = "Bateria" });

            // Ordering by Id_falla gives id before id + 1, and the Tipo left unset on the second
            // row must read back as null.
            Assert.Equal(new[] { ("Sin senal", "Comunicacion"), ("Bateria", (string)null) }, dao.lista().Where(f => f.Id_falla == id || f.Id_falla == id + 1).OrderBy(f => f.Id_falla).Select(f => (f.Descripcion, f.Tipo)));
            Assert.Equal("Bateria", dao.obtenerPorId_Falla(id + 1).Descripcion);
            Assert.Single(dao.listaPorId_Falla(id));
            Catalogo.Paginado(dao.listaPorId_Falla, f => f.Id_falla, id);

            // A fresh object replaces both Descripcion and Tipo of the id + 1 row.
            dao.actualizar(new MJ_Tipo_Falla { Id_falla = id + 1, Descripcion = "Bateria baja", Tipo = "Energia" });
            var f1 = dao.obtenerPorId_Falla(id + 1);
            Assert.Equal(("Bateria baja", "Energia"), (f1.Descripcion, f1.Tipo));

            dao.eliminarPorId_Falla(id);
            dao.eliminarPorId_Falla(id + 1);
            Assert.Null(dao.obtenerPorId_Falla(id));
            Assert.Empty(dao.listaPorId_Falla(id + 1));
        }

        [Fact]
        public void DefinicionUsuarios()
        {
            var dao = new DAOJ_DefinicionUsuarios();
            string u = Catalogo.Clave();
            dao.agregar(new MJ_DefinicionUsuarios { Nombre = "Ana", Paterno = "Paz", Materno = "Rio", Mail = "a@x.mx", Permisos = "RW", Username = "ana" + u, Perfil = 1, U_a = "OC", Perfilv2 = 2 });
            // Only Nombre and Username are set for the second user, so its other fields must read
            // back as null.
            dao.agregar(new MJ_DefinicionUsuarios { Nombre = "Beto", Username = "beto" + u });

            var ana = dao.obtenerPorNombreUsuario("ana" + u);
            Assert.Equal(("Ana", "Paz", "Rio", "a@x.mx", "RW", (int?)1, "OC", (int?)2), (ana.Nombre, ana.Paterno, ana.Materno, ana.Mail, ana.Permisos, ana.Perfil, ana.U_a, ana.Perfilv2));
            // The second user's Idusuario is found by searching the full list for its username.
            var beto = dao.obtenerPorIDUsuario(dao.lista().Single(x => x.Username == "beto" + u).Idusuario);
            Assert.Equal(((string)null, (int?)null), (beto.Paterno, beto.Perfil));
            Assert.Single(dao.listaPorIDUsuario(ana.Idusuario));
            Catalogo.Paginado(dao.listaPorIDUsuario, x => x.Idusuario, beto.Idusuario);

            // Giving the second user the first user's username leaves two rows sharing it, so the
            // username lookup below returns null.
            beto.Perfil = 3; beto.Username = "ana" + u;
            dao.actualizar(beto);
            Assert.Equal(3, dao.obtenerPorIDUsuario(beto.Idusuario).Perfil);
            Assert.Null(dao.obtenerPorNombreUsuario("ana" + u)); // two rows share the user name

            dao.eliminarPorIDUsuario(ana.Idusuario);
            dao.eliminarPorIDUsuario(beto.Idusuario);
            Assert.Null(dao.obtenerPorIDUsuario(ana.Idusuario));
            // After both deletes the username lookup is null because no row matches any more.
            Assert.Null(dao.obtenerPorNombreUsuario("ana" + u));
        }

        [Fact]
        public void UnidadDeMedicion()
        {
            var dao = new DAOJ_Cat_UnidadDeMedicion();
            int id = Catalogo.Id();
            string u = Catalogo.Clave();
            DateTime alta = new DateTime(2019, 5, 6), baja = new DateTime(2022, 7, 8);
            // Id_um is chosen by the test. The first row gets an installation date and notes,
            // while the second leaves them unset.
            dao.agregar(new MJ_Cat_UnidadDeMedicion { Id_um = id, Id_estatus = 1, Descripcion = "B" + u, Fechainstalacion = alta, Observaciones = "nueva" });
            dao.agregar(new MJ_Cat_UnidadDeMedicion { Id_um = id + 1, Id_estatus = 2, Descripcion = "A" + u });

            // The list must give id + 1 before id, so it is expected in description order, A
            // before B.
            Assert.Equal(new[] { id + 1, id }, dao.lista().Where(x => x.Descripcion?.EndsWith(u) == true).Select(x => x.Id_um));
            var um = dao.obtenerPorID_UM(id);
            Assert.Equal((1, (DateTime?)alta, (DateTime?)null, "nueva"), (um.Id_estatus, um.Fechainstalacion, um.Fecharetiro, um.Observaciones));
            Assert.Null(Assert.Single(dao.listaPorID_UM(id + 1)).Fechainstalacion);
            Catalogo.Paginado(dao.listaPorID_UM, x => x.Id_um, id + 1);
            // The maximum must be at least the larger key inserted, id + 1.
            Assert.True(dao.ObtenerMaximoCatUnidaddeMedicion() >= id + 1);

            // Observaciones goes from text to null, so actualizar must write the null.
            um.Id_estatus = 3; um.Observaciones = null;
            dao.actualizar(um);
            Assert.Equal((3, (string)null), (dao.obtenerPorID_UM(id).Id_estatus, dao.obtenerPorID_UM(id).Observaciones));
            um.Fecharetiro = baja;
            // Fecharetiro is set and saved through actualizarSustituciones, then read back by id.
            dao.actualizarSustituciones(um);
            Assert.Equal(baja, dao.obtenerPorID_UM(id).Fecharetiro);
            // With a retirement date stored, the row no longer appears in lista, while
            // obtenerPorID_UM still returns it.
            Assert.DoesNotContain(dao.lista(), x => x.Id_um == id);

            dao.eliminarPorID_UM(id);
            dao.eliminarPorID_UM(id + 1);
            Assert.Null(dao.obtenerPorID_UM(id));
            // A deleted id is expected to give an empty list, not null.
            Assert.Empty(dao.listaPorID_UM(id + 1));
        }
    }
}
