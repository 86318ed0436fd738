/*
 * Exercises four company catalog DAOs with one shared pattern. Each test inserts two rows whose
 * names end in a suffix from Catalogo.Clave, reads them by name, by id and through the full list,
 * updates one, and deletes both. Name lookups are expected to return null both for a null name and
 * when more than one row has the name. Each test therefore renames one row onto the other's name
 * to check that case. Filtering the full list by the suffix keeps these rows apart from other data
 * in the same tables.
 */
using DAO.DAOJ;
using MODELS.ModelosJ;
using Xunit;

namespace DAO.Tests.Medusa.Catalogos
{
    /// <summary>Company catalogs (service providers, supervisors, validating units, validators): same columns, looked up by id or name.</summary>
    public class CatEmpresasTests
    {
        [Fact]
        public void PrestadorasServicio()
        {
            var dao = new DAOJ_Cat_PrestadorasServicio();
            string u = Catalogo.Clave();
            // The apostrophe in the company name must come back unchanged in the field-by-field
            // read below.
            dao.agregar(new MJ_Cat_PrestadorasServicio { Nombre = "P1" + u, Razonsocial = "O'Neil SA", Rfc = "AAA010101AAA", Telefono = "55", Direccionfiscal = "Calle 1", Representante = "Rep", Tel_representante = "56", Email_representante = "r@x.mx", Id_estatus = 1 });
            // The second row sets only name and status, so its other text columns are expected to
            // read back as null.
            dao.agregar(new MJ_Cat_PrestadorasServicio { Nombre = "P2" + u, Id_estatus = 2 });

            var p1 = dao.obtenerPorNombrePrestadora("P1" + u);
            Assert.Equal(("O'Neil SA", "AAA010101AAA", "55", "Calle 1", "Rep", "56", "r@x.mx", 1), (p1.Razonsocial, p1.Rfc, p1.Telefono, p1.Direccionfiscal, p1.Representante, p1.Tel_representante, p1.Email_representante, p1.Id_estatus));
            var mios = dao.lista().Where(p => p.Nombre.EndsWith(u)).ToList();
            // P1 must come before P2 in the list, and mios[1] is relied on below to be the second
            // row inserted.
            Assert.Equal(new[] { "P1" + u, "P2" + u }, mios.Select(p => p.Nombre));
            var p2 = dao.obtenerPorId(mios[1].Id);
            Assert.Equal(((string)null, 2), (p2.Rfc, p2.Id_estatus));
            Assert.Single(dao.listaPorId(p1.Id));
            Catalogo.Paginado(dao.listaPorId, p => p.Id, p2.Id);
            // A null name is expected to give null rather than an exception.
            Assert.Null(dao.obtenerPorNombrePrestadora(null));

            // Giving p2 the name of p1 leaves two rows with that name, which makes the name lookup
            // return null.
            p2.Nombre = "P1" + u; p2.Rfc = "BBB020202BBB";
            dao.actualizar(p2);
            Assert.Equal("BBB020202BBB", dao.obtenerPorId(p2.Id).Rfc);
            Assert.Null(dao.obtenerPorNombrePrestadora("P1" + u)); // two rows share the name

            // Deleting through the ids captured in mios also removes the renamed row.
            mios.ForEach(p => dao.eliminarPorId(p.Id));
            Assert.Null(dao.obtenerPorId(p1.Id));
        }

        [Fact]
        public void Supervisores()
        {
            var dao = new DAOJ_Cat_Supervisores();
            string u = Catalogo.Clave();
            dao.agregar(new MJ_Cat_Supervisores { Nombre = "S1" + u, Razonsocial = "Sup SA", Rfc = "SSS010101SSS", Email_representante = "s@x.mx", Id_estatus = 1 });
            dao.agregar(new MJ_Cat_Supervisores { Nombre = "S2" + u, Id_estatus = 3 });

            var s1 = dao.obtenerPorNombreSupervisor("S1" + u);
            Assert.Equal(("Sup SA", "SSS010101SSS", (string)null, "s@x.mx", 1), (s1.Razonsocial, s1.Rfc, s1.Telefono, s1.Email_representante, s1.Id_estatus));
            var mios = dao.lista().Where(s => s.Nombre.EndsWith(u)).ToList();
            Assert.Equal(new[] { "S1" + u, "S2" + u }, mios.Select(s => s.Nombre));
            // The second row's status of 3 must round-trip, read through its id from the list.
            Assert.Equal(3, dao.obtenerPorId(mios[1].Id).Id_estatus);
            Assert.Single(dao.listaPorId(s1.Id));
            Catalogo.Paginado(dao.listaPorId, s => s.Id, s1.Id);
            Assert.Null(dao.obtenerPorNombreSupervisor(null));

            // The field update is checked before any rename, so the changed values and the
            // duplicate-name case are tested apart.
            s1.Telefono = "55"; s1.Id_estatus = 2;
            dao.actualizar(s1);
            Assert.Equal(("55", 2), (dao.obtenerPorId(s1.Id).Telefono, dao.obtenerPorId(s1.Id).Id_estatus));
            s1.Nombre = "S2" + u;
            dao.actualizar(s1);
            Assert.Null(dao.obtenerPorNombreSupervisor("S2" + u)); // two rows share the name

            mios.ForEach(s => dao.eliminarPorId(s.Id));
            Assert.Null(dao.obtenerPorId(s1.Id));
        }

        [Fact]
        public void UnidadValidadoraAdministrativa()
        {
            var dao = new DAOJ_Cat_Unidad_Validadora_Administrativa();
            string u = Catalogo.Clave();
            dao.agregar(new MJ_Cat_Unidad_Validadora_Administrativa { Nombre = "U1" + u, Razonsocial = "Uva SA", Telefono = "55", Representante = "Rep", Id_estatus = 1 });
            dao.agregar(new MJ_Cat_Unidad_Validadora_Administrativa { Nombre = "U2" + u, Id_estatus = 2 });

            // The name lookup must return the row with the fields set on insert, and Rfc, which
            // was never set, must be null.
            var u1 = dao.obtenerPorNombreUnidadValidadora("U1" + u);
            Assert.Equal(("Uva SA", "55", "Rep", (string)null, 1), (u1.Razonsocial, u1.Telefono, u1.Representante, u1.Rfc, u1.Id_estatus));
            var mios = dao.lista().Where(x => x.Nombre.EndsWith(u)).ToList();
            Assert.Equal(new[] { "U1" + u, "U2" + u }, mios.Select(x => x.Nombre));
            Assert.Equal(2, dao.obtenerPorId(mios[1].Id).Id_estatus);
            // The single row from listaPorId must be U1 itself, not just any one row.
            Assert.Equal("U1" + u, Assert.Single(dao.listaPorId(u1.Id)).Nombre);

            u1.Nombre = "U2" + u; u1.Rfc = "UUU010101UUU";
            dao.actualizar(u1);
            Assert.Equal("UUU010101UUU", dao.obtenerPorId(u1.Id).Rfc);
            Assert.Null(dao.obtenerPorNombreUnidadValidadora("U2" + u)); // two rows share the name
            // After the rename no row keeps the U1 name, so this lookup is null because nothing
            // matches rather than because of duplicates.
            Assert.Null(dao.obtenerPorNombreUnidadValidadora("U1" + u));

            mios.ForEach(x => dao.eliminarPorId(x.Id));
            Assert.Null(dao.obtenerPorId(u1.Id));
            // An id that no longer exists is expected to give an empty list, not null.
            Assert.Empty(dao.listaPorId(u1.Id));
        }

        [Fact]
        public void Validadores()
        {
            var dao = new DAOJ_Cat_Validadores();
            string u = Catalogo.Clave();
            dao.agregar(new MJ_Cat_Validadores { Nombre = "V1" + u, Razonsocial = "Val SA", Direccionfiscal = "Calle 2", Tel_representante = "57", Id_estatus = 1 });
            dao.agregar(new MJ_Cat_Validadores { Nombre = "V2" + u, Id_estatus = 2 });

            // The result is a full row: its company, address, phone and status fields are compared
            // next.
            var v1 = dao.obtenerIdPorNombre("V1" + u);
            Assert.Equal(("Val SA", "Calle 2", "57", (string)null, 1), (v1.Razonsocial, v1.Direccionfiscal, v1.Tel_representante, v1.Email_representante, v1.Id_estatus));
            var mios = dao.lista().Where(x => x.Nombre.EndsWith(u)).ToList();
            Assert.Equal(new[] { "V1" + u, "V2" + u }, mios.Select(x => x.Nombre));
            Assert.Equal(2, dao.obtenerPorId(mios[1].Id).Id_estatus);
            Assert.Single(dao.listaPorId(v1.Id));
            Catalogo.Paginado(dao.listaPorId, x => x.Id, v1.Id);

            v1.Nombre = "V2" + u; v1.Id_estatus = 3;
            dao.actualizar(v1);
            Assert.Equal(3, dao.obtenerPorId(v1.Id).Id_estatus);
            Assert.Null(dao.obtenerIdPorNombre("V2" + u)); // two rows share the name
            // As with the unit catalog, the old V1 name now matches nothing, so null comes back
            // for a different reason than the line above.
            Assert.Null(dao.obtenerIdPorNombre("V1" + u));

            mios.ForEach(x => dao.eliminarPorId(x.Id));
            Assert.Null(dao.obtenerPorId(v1.Id));
        }
    }
}
