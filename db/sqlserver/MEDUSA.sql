-- MEDUSA: the water-use catalog that src/DAO/DAOJ reads through DataAccessManager.GetConnection1.
-- T-SQL batches separated by GO lines; tables, views and procedures in their plainest working form.

-- == Catalogs (issue 4) ==

CREATE TABLE [dbo].[Cat_Estados] (
    IdEdo INT IDENTITY(1,1) PRIMARY KEY,
    Clv_Edo NVARCHAR(10) NULL,
    FechaInicio DATETIME NOT NULL,
    FechaFin DATETIME NULL,
    Estado NVARCHAR(100) NULL,
    UsuarioCambio NVARCHAR(50) NULL,
    FechaCambio DATETIME NULL,
    IDCambio INT NULL,
    Lat REAL NULL,
    Longi REAL NULL
)

GO
CREATE TABLE [dbo].[Cat_Acuiferos] (
    [IdAcuifero] INT IDENTITY(1,1) PRIMARY KEY,
    [Id_Acuifero] NVARCHAR(10) NULL,
    [FechaInicio] DATETIME NULL,
    [FechaFin] DATETIME NULL,
    [Nom_Acui] NVARCHAR(150) NULL,
    [UsuarioCambio] NVARCHAR(50) NULL,
    [FechaCambio] DATETIME NULL,
    [IDCambio] INT NULL,
    [Lat] REAL NULL,
    [Longi] REAL NULL
)
GO
CREATE TABLE [dbo].[Cat_DirLocal] (
    [IdDl] INT IDENTITY(1,1) PRIMARY KEY,
    [Id_Dl] INT NULL,
    [FechaInicio] DATETIME NULL,
    [FechaFin] DATETIME NULL,
    [Nom_Dl] NVARCHAR(150) NULL,
    [Tipo] NVARCHAR(50) NULL,
    [UsuarioCambio] NVARCHAR(50) NULL,
    [FechaCambio] DATETIME NULL,
    [IDCambio] INT NULL
)
GO
CREATE TABLE [dbo].[Cat_Estatus] (
    [ID_Estatus] INT PRIMARY KEY,
    [Descripcion] NVARCHAR(100) NULL
)
GO
CREATE TABLE [dbo].[Cat_Eventos] (
    [ID] INT IDENTITY(1,1) PRIMARY KEY,
    [Tipo_Evento] INT NULL,
    [Descripcion] NVARCHAR(200) NULL
)
GO
CREATE TABLE [dbo].[Cat_GiroIndustrial] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [Giro] NVARCHAR(150) NULL,
    [FechaFin] DATETIME NULL
)
GO
CREATE TABLE [dbo].[Cat_GrupoEmpresa] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [Grupo] NVARCHAR(150) NULL,
    [FechaFin] DATETIME NULL
)
GO
CREATE TABLE [dbo].[Cat_Marcas] (
    [Id_Marca] INT IDENTITY(1,1) PRIMARY KEY,
    [Descripcion] NVARCHAR(100) NULL
)
GO
CREATE TABLE [dbo].[cat_Modelos] (
    [Id_Modelo] INT IDENTITY(1,1) PRIMARY KEY,
    [Descripcion] NVARCHAR(100) NULL,
    [Id_Marca] INT NULL
)
GO
CREATE TABLE [dbo].[Cat_Municipios] (
    [IdMpio] INT IDENTITY(1,1) PRIMARY KEY,
    [Clv_Mpio] NVARCHAR(10) NULL,
    [FechaInicio] DATETIME NULL,
    [FechaFin] DATETIME NULL,
    [Nombre_Mun] NVARCHAR(150) NULL,
    [UsuarioCambio] NVARCHAR(50) NULL,
    [FechaCambio] DATETIME NULL,
    [IDCambio] INT NULL
)
GO
CREATE TABLE [dbo].[Cat_NivelRiesgo] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [Riesgo] NVARCHAR(100) NULL,
    [Nivel] INT NULL,
    [FechaFin] DATETIME NULL
)
GO
CREATE TABLE [dbo].[Cat_OrgCuenca] (
    [IdOc] INT IDENTITY(1,1) PRIMARY KEY,
    [Id_Oc] INT NULL,
    [FechaInicio] DATETIME NULL,
    [FechaFin] DATETIME NULL,
    [Nom_Oc] NVARCHAR(150) NULL,
    [Tipo] NVARCHAR(50) NULL,
    [Clave] NVARCHAR(20) NULL,
    [UsuarioCambio] NVARCHAR(50) NULL,
    [FechaCambio] DATETIME NULL,
    [IDCambio] INT NULL,
    [Lat] REAL NULL,
    [Longi] REAL NULL
)
GO
CREATE TABLE [dbo].[Cat_Perfiles] (
    [idPerfil] INT IDENTITY(1,1) PRIMARY KEY,
    [idPerfilV2] INT NULL,
    [Descripcion] NVARCHAR(100) NULL
)
GO
CREATE TABLE [dbo].[Cat_PrestadorasServicio] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [Nombre] NVARCHAR(150) NULL,
    [RazonSocial] NVARCHAR(250) NULL,
    [RFC] NVARCHAR(13) NULL,
    [Telefono] NVARCHAR(30) NULL,
    [DireccionFiscal] NVARCHAR(250) NULL,
    [Representante] NVARCHAR(150) NULL,
    [Tel_Representante] NVARCHAR(30) NULL,
    [Email_Representante] NVARCHAR(100) NULL,
    [Id_Estatus] INT NULL
)
GO
CREATE TABLE [dbo].[Cat_RH] (
    [Id_RH] NVARCHAR(10) PRIMARY KEY,
    [Nombre] NVARCHAR(150) NULL
)
GO
CREATE TABLE [dbo].[Cat_Supervisores] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [Nombre] NVARCHAR(150) NULL,
    [RazonSocial] NVARCHAR(250) NULL,
    [RFC] NVARCHAR(13) NULL,
    [Telefono] NVARCHAR(30) NULL,
    [DireccionFiscal] NVARCHAR(250) NULL,
    [Representante] NVARCHAR(150) NULL,
    [Tel_Representante] NVARCHAR(30) NULL,
    [Email_Representante] NVARCHAR(100) NULL,
    [Id_Estatus] INT NULL
)
GO
CREATE TABLE [dbo].[Cat_TipoAprovechamiento] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [Tipo] NVARCHAR(100) NULL,
    [FechaFin] DATETIME NULL
)
GO
CREATE TABLE [dbo].[Cat_TipoMedidor] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [Tipo_Medidor] NVARCHAR(100) NULL,
    [Marca] NVARCHAR(100) NULL,
    [Modelo] NVARCHAR(100) NULL,
    [Diametro] INT NULL,
    [FechaFin] DATETIME NULL
)
GO
CREATE TABLE [dbo].[Cat_TipoUso] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [Uso] NVARCHAR(100) NULL,
    [FechaFin] DATETIME NULL
)
GO
CREATE TABLE [dbo].[Catalogo_Titulos] (
    [Idtitulo] INT PRIMARY KEY,
    [Determinante] NVARCHAR(50) NULL,
    [Titulo] NVARCHAR(50) NULL,
    [Validacion] NVARCHAR(100) NULL,
    [IdPrestadora] INT NULL
)
GO
CREATE TABLE [dbo].[Cat_UnidadDeMedicion] (
    [ID_UM] INT PRIMARY KEY,
    [ID_Estatus] INT NULL,
    [Descripcion] NVARCHAR(150) NULL,
    [FechaInstalacion] DATETIME NULL,
    [FechaRetiro] DATETIME NULL,
    [Observaciones] NVARCHAR(500) NULL
)
GO
CREATE TABLE [dbo].[Cat_Unidad_Validadora_Administrativa] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [Nombre] NVARCHAR(150) NULL,
    [RazonSocial] NVARCHAR(250) NULL,
    [RFC] NVARCHAR(13) NULL,
    [Telefono] NVARCHAR(30) NULL,
    [DireccionFiscal] NVARCHAR(250) NULL,
    [Representante] NVARCHAR(150) NULL,
    [Tel_Representante] NVARCHAR(30) NULL,
    [Email_Representante] NVARCHAR(100) NULL,
    [Id_Estatus] INT NULL
)
GO
CREATE TABLE [dbo].[Cat_Validadores] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [Nombre] NVARCHAR(150) NULL,
    [RazonSocial] NVARCHAR(250) NULL,
    [RFC] NVARCHAR(13) NULL,
    [Telefono] NVARCHAR(30) NULL,
    [DireccionFiscal] NVARCHAR(250) NULL,
    [Representante] NVARCHAR(150) NULL,
    [Tel_Representante] NVARCHAR(30) NULL,
    [Email_Representante] NVARCHAR(100) NULL,
    [Id_Estatus] INT NULL
)
GO
CREATE TABLE [dbo].[CatalogoDiametros] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [Diametro] NVARCHAR(20) NULL
)
GO
CREATE TABLE [dbo].[DefinicionUsuarios] (
    [IDUsuario] INT IDENTITY(1,1) PRIMARY KEY,
    [Nombre] NVARCHAR(100) NULL,
    [Paterno] NVARCHAR(100) NULL,
    [Materno] NVARCHAR(100) NULL,
    [Mail] NVARCHAR(150) NULL,
    [Permisos] NVARCHAR(500) NULL,
    [UserName] NVARCHAR(50) NULL,
    [Perfil] INT NULL,
    [U_A] NVARCHAR(50) NULL,
    [PerfilV2] INT NULL
)
GO
CREATE TABLE [dbo].[Tipo_Falla] (
    [Id_Falla] INT PRIMARY KEY,
    [Descripcion] NVARCHAR(200) NULL,
    [Tipo] NVARCHAR(50) NULL
)
GO

-- == Titles, annexes, uses, supervisors, loggers (issue 5) ==

-- Titles: DAOJ_Master_Titulos inserts with a column list and supplies IdTitulo itself.
CREATE TABLE [dbo].[Master_Titulos] (
    IdTitulo INT NOT NULL,
    Determinante NVARCHAR(50) NULL,
    FechaInicio DATETIME NOT NULL,
    FechaFin DATETIME NULL,
    Titulo NVARCHAR(100) NULL,
    Titular NVARCHAR(250) NULL,
    Volumen_Titulo FLOAT NOT NULL,
    Anexos_PorTitulo INT NULL,
    Telefono_Titular NVARCHAR(50) NULL,
    ApellidoP_Rep NVARCHAR(100) NULL,
    ApellidoM_Rep NVARCHAR(100) NULL,
    Nombre_Rep NVARCHAR(100) NULL,
    RFC NVARCHAR(20) NULL,
    UsuarioCambio NVARCHAR(50) NULL,
    FechaCambio DATETIME NULL,
    IDCambio INT NULL,
    Estatus INT NULL,
    FechaValidacion DATETIME NULL,
    Validada BIT NULL,
    IdPrestadora INT NULL,
    IdValidador INT NULL,
    ValidacionUVA INT NULL,
    IdUVA INT NULL
)
GO

-- Annexes: positional insert (DAOJ_Master_Anexos.queryAgregar), identity first.
CREATE TABLE [dbo].[Master_Anexos] (
    IdAnexo INT IDENTITY(1,1) NOT NULL,
    Det_Anexo NVARCHAR(50) NULL,
    FechaInicio DATETIME NOT NULL,
    FechaFin DATETIME NULL,
    IdTitulo INT NOT NULL,
    Volumen_Extraccion FLOAT NOT NULL,
    Usuario NVARCHAR(50) NULL,
    Estado CHAR(1) NOT NULL,
    UsuarioCambio NVARCHAR(50) NULL,
    FechaCambio DATETIME NULL,
    IDCambio INT NULL,
    No_Anexo NVARCHAR(20) NULL,
    Estatus INT NULL,
    FechaValidacion DATETIME NULL,
    Validada BIT NULL,
    IdPrestadora INT NULL,
    IdValidador INT NULL,
    ValidacionUVA INT NULL,
    IdUVA INT NULL
)
GO

-- Uses (aprovechamientos): positional insert (DAOJ_Master_Aprovechamientos.queryAgregar), identity first.
CREATE TABLE [dbo].[Master_Aprovechamientos] (
    IdAprovechamiento INT IDENTITY(1,1) NOT NULL,
    Id_Aprovechamiento NVARCHAR(50) NULL,
    IdUM INT NOT NULL,
    FechaInicio DATETIME NOT NULL,
    FechaFin DATETIME NULL,
    Nombre NVARCHAR(200) NULL,
    IdEdo INT NULL,
    IdMpio INT NULL,
    IdOC INT NULL,
    IdDL INT NULL,
    IdAcuifero INT NULL,
    IdRHA INT NULL,
    Lat_Grd INT NULL,
    Lat_Min FLOAT NULL,
    Lat_Seg FLOAT NULL,
    Long_Grd INT NULL,
    Long_Min FLOAT NULL,
    Long_Seg FLOAT NULL,
    Domicilio_Aprov NVARCHAR(250) NULL,
    Fecha_Instalacion DATETIME NULL,
    Diametro NVARCHAR(20) NULL,
    Nombre_Resp_Tecnico NVARCHAR(150) NULL,
    Telefono_Resp_Tecnico NVARCHAR(50) NULL,
    Observaciones NVARCHAR(500) NULL,
    UsuarioCambio NVARCHAR(50) NULL,
    FechaCambio DATETIME NULL,
    IDCambio INT NULL,
    IdTipoAprovechamiento INT NULL,
    IdPrestadora INT NULL,
    IdTitulo INT NULL,
    IdGiroIndustrial INT NULL,
    IdGrupoEmpresa INT NULL,
    IdTipoUso INT NULL
)
GO

-- Same columns, same order: DAOJ_Master_Aprovechamientos.agregarMedusa inserts here.
CREATE TABLE [dbo].[Master_AprovechamientosMedusa] (
    IdAprovechamiento INT IDENTITY(1,1) NOT NULL,
    Id_Aprovechamiento NVARCHAR(50) NULL,
    IdUM INT NOT NULL,
    FechaInicio DATETIME NOT NULL,
    FechaFin DATETIME NULL,
    Nombre NVARCHAR(200) NULL,
    IdEdo INT NULL,
    IdMpio INT NULL,
    IdOC INT NULL,
    IdDL INT NULL,
    IdAcuifero INT NULL,
    IdRHA INT NULL,
    Lat_Grd INT NULL,
    Lat_Min FLOAT NULL,
    Lat_Seg FLOAT NULL,
    Long_Grd INT NULL,
    Long_Min FLOAT NULL,
    Long_Seg FLOAT NULL,
    Domicilio_Aprov NVARCHAR(250) NULL,
    Fecha_Instalacion DATETIME NULL,
    Diametro NVARCHAR(20) NULL,
    Nombre_Resp_Tecnico NVARCHAR(150) NULL,
    Telefono_Resp_Tecnico NVARCHAR(50) NULL,
    Observaciones NVARCHAR(500) NULL,
    UsuarioCambio NVARCHAR(50) NULL,
    FechaCambio DATETIME NULL,
    IDCambio INT NULL,
    IdTipoAprovechamiento INT NULL,
    IdPrestadora INT NULL,
    IdTitulo INT NULL,
    IdGiroIndustrial INT NULL,
    IdGrupoEmpresa INT NULL,
    IdTipoUso INT NULL
)
GO

-- Links between annexes and uses: positional insert, identity first.
CREATE TABLE [dbo].[Master_Aprov_Anexos] (
    IdAprovAnexo INT IDENTITY(1,1) NOT NULL,
    IdAnexo INT NOT NULL,
    IdAprovechamiento INT NOT NULL,
    FechaInicio DATETIME NOT NULL,
    FechaFin DATETIME NULL,
    Factor_P DECIMAL(18,4) NULL,
    UsuarioCambio NVARCHAR(50) NULL,
    FechaCambio DATETIME NULL,
    IDCambio INT NULL
)
GO

-- Supervisors of a title / of an annex: positional insert of all four columns, Id supplied.
CREATE TABLE [dbo].[Master_Supervisores_Titulo] (
    Id INT NOT NULL,
    Id_Supervisor INT NOT NULL,
    Id_Titulo INT NOT NULL,
    Id_Estatus INT NOT NULL
)
GO

CREATE TABLE [dbo].[Master_Supervisores_Anexos] (
    Id INT NOT NULL,
    Id_Supervisor INT NOT NULL,
    Id_Anexo INT NOT NULL,
    Id_Estatus INT NOT NULL
)
GO

-- Loggers: positional insert of all three columns, Id_Logs supplied.
CREATE TABLE [dbo].[Master_Ilogs] (
    Id_Logs INT NOT NULL,
    FechaRegistro DATETIME NOT NULL,
    Estatus CHAR(1) NOT NULL
)
GO

-- Validation views: no file shows their definition, so each is a table with the columns
-- DAOJ_Master_Titulos / DAOJ_Master_Anexos read from it.
CREATE TABLE [dbo].[VW_VALIDACION_TITULOS] (
    IdTitulo INT NOT NULL,
    Determinante NVARCHAR(50) NULL,
    FechaInicio DATETIME NOT NULL,
    Titulo NVARCHAR(100) NULL,
    Titular NVARCHAR(250) NULL,
    RFC NVARCHAR(20) NULL,
    Estatus INT NULL,
    Descripcion NVARCHAR(100) NULL,
    IdValidador INT NULL,
    RazonSocial NVARCHAR(250) NULL,
    IdPrestadora INT NULL,
    ValidacionUVA INT NULL,
    IdUVA INT NULL
)
GO

CREATE TABLE [dbo].[VW_NO_VALIDACION_TITULOS] (
    IdTitulo INT NOT NULL,
    Determinante NVARCHAR(50) NULL,
    FechaInicio DATETIME NOT NULL,
    Titulo NVARCHAR(100) NULL,
    Titular NVARCHAR(250) NULL,
    RFC NVARCHAR(20) NULL,
    Estatus INT NULL,
    Descripcion NVARCHAR(100) NULL,
    IdValidador INT NULL,
    RazonSocial NVARCHAR(250) NULL,
    IdPrestadora INT NULL,
    ValidacionUVA INT NULL,
    IdUVA INT NULL
)
GO

CREATE TABLE [dbo].[VW_VALIDACION_ANEXOS] (
    IdAnexo INT NOT NULL,
    Det_Anexo NVARCHAR(50) NULL,
    FechaInicio DATETIME NOT NULL,
    IdTitulo INT NOT NULL,
    Volumen_Extraccion FLOAT NOT NULL,
    Usuario NVARCHAR(50) NULL,
    No_Anexo NVARCHAR(20) NULL,
    Estatus INT NULL,
    Descripcion NVARCHAR(100) NULL,
    IdValidador INT NULL,
    RazonSocial NVARCHAR(250) NULL,
    IdPrestadora INT NULL,
    ValidacionUVA INT NULL,
    IdUVA INT NULL
)
GO

-- == Meters, measuring units, installations, readings, maintenance (issue 6) ==

CREATE TABLE Master_Medidores (
    ID_Medidor INT NOT NULL PRIMARY KEY,
    ID_Estatus INT NOT NULL,
    Serie_Medidor NVARCHAR(50) NULL,
    FechaInstalacion DATETIME NULL,
    FechaRetiro DATETIME NULL,
    FechaInicioOperaciones DATETIME NOT NULL,
    FechaTerminoOperaciones DATETIME NULL,
    FechaRegistro DATETIME NOT NULL,
    IdTipoMedidor INT NULL,
    DiametroMedidor NVARCHAR(20) NULL,
    IdPrestadora INT NULL
)
GO
-- Positional insert: columns in the order DAOJ_Master_MedidoresHistoricos sends its values.
CREATE TABLE Master_MedidoresHistoricos (
    ID_Medidor INT NOT NULL,
    ID_Estatus INT NOT NULL,
    Serie_Medidor NVARCHAR(50) NULL,
    FechaInstalacion DATETIME NULL,
    FechaRetiro DATETIME NULL,
    FechaInicioOperaciones DATETIME NOT NULL,
    FechaTerminoOperaciones DATETIME NULL,
    FechaRegistro DATETIME NOT NULL,
    IdTipoMedidor INT NULL,
    DiametroMedidor NVARCHAR(20) NULL
)
GO
CREATE TABLE Master_MedidoresMedusa (
    ID_Medidor INT NOT NULL PRIMARY KEY,
    ID_Estatus INT NOT NULL,
    Serie_Medidor NVARCHAR(50) NULL,
    FechaInstalacion DATE NULL,
    FechaRetiro DATE NULL,
    FechaInicioOperaciones DATE NOT NULL,
    FechaTerminoOperaciones DATE NULL,
    FechaRegistro DATE NOT NULL,
    IdTipoMedidor INT NULL,
    DiametroMedidor NVARCHAR(20) NULL,
    IdPrestadora INT NULL,
    IdMarca INT NOT NULL,
    IdModelo INT NOT NULL,
    Descripcion NVARCHAR(200) NULL,
    -- read by listaVW_Master_MedidoresXIdPrestadora, which reads this table, not the view
    Marca NVARCHAR(100) NULL,
    Modelo NVARCHAR(100) NULL,
    Estatus NVARCHAR(100) NULL,
    RazonSocial NVARCHAR(200) NULL
)
GO
-- No file shows how this view is composed: a table with the columns the DAOs read and filter on.
CREATE TABLE VW_Master_Medidores (
    ID_Medidor INT NOT NULL,
    Serie_Medidor NVARCHAR(50) NULL,
    FechaInstalacion DATETIME NULL,
    Marca NVARCHAR(100) NULL,
    Modelo NVARCHAR(100) NULL,
    Estatus NVARCHAR(100) NULL,
    DiametroMedidor NVARCHAR(20) NULL,
    IdPrestadora INT NULL,
    ID_Estatus INT NOT NULL
)
GO
-- Positional insert: IdUM is the identity (skipped), then the columns in the order the DAO sends them.
CREATE TABLE Master_UnidadMedicion (
    IdUM INT IDENTITY(1,1) PRIMARY KEY,
    Id_UM INT NOT NULL,
    ID_Medidor INT NOT NULL,
    Id_Logs INT NOT NULL,
    FechaRegistro DATETIME NOT NULL,
    FechaInicio DATETIME NOT NULL,
    FechaFin DATETIME NULL,
    UsuarioCambio NVARCHAR(50) NULL,
    FechaCambio DATETIME NULL,
    IDCambio INT NULL,
    IdPrestadora INT NOT NULL
)
GO
CREATE TABLE Master_UnidadMedicionHistoricos (
    IdUM INT NOT NULL,
    Id_UM INT NOT NULL,
    ID_Medidor INT NOT NULL,
    Id_Logs INT NOT NULL,
    FechaRegistro DATETIME NOT NULL,
    FechaInicio DATETIME NOT NULL,
    FechaFin DATETIME NULL,
    UsuarioCambio NVARCHAR(50) NULL,
    FechaCambio DATETIME NULL,
    IDCambio INT NULL
)
GO
-- No file shows how this view is composed: a table with the columns the DAOs read and filter on.
CREATE TABLE VW_MASTER_UNIDAD_MEDICION_PRESTADORA (
    IdUM INT NOT NULL,
    Id_UM INT NOT NULL,
    ID_Medidor INT NOT NULL,
    Medidor NVARCHAR(50) NULL,
    Id_Logs INT NOT NULL,
    FechaInicio DATETIME NOT NULL,
    IdPrestadora INT NULL
)
GO
CREATE TABLE Master_Instalaciones (
    Id INT NOT NULL PRIMARY KEY,
    IdUM INT NOT NULL,
    IdAprovechamiento INT NOT NULL,
    IdPS INT NOT NULL,
    Estatus INT NOT NULL,
    Fecha_Registro DATETIME NOT NULL,
    Fecha_Aprobacion DATETIME NULL,
    IdSupervisor INT NULL,
    Fecha_Calendario DATETIME NULL,
    RutaDocumentos NVARCHAR(500) NULL,
    Validada BIT NULL,
    ValidacionUVA INT NULL,
    IdUVA INT NULL
)
GO
-- Positional insert: Id_Logs, Fecha_Hora, Lectura.
CREATE TABLE Master_Lecturas (
    Id_Logs INT NOT NULL,
    Fecha_Hora DATETIME NOT NULL,
    Lectura INT NULL
)
GO
CREATE TABLE Master_Mantenimiento (
    IdUM INT NOT NULL,
    FechaMantenimiento DATETIME NOT NULL,
    Tpo_Evento INT NOT NULL,
    Lectura_Inicial INT NULL,
    Lectura_Final INT NULL,
    FechaRegistro DATETIME NOT NULL,
    UsuarioCambio NVARCHAR(50) NULL,
    FechaCambio DATETIME NULL,
    ID_Estatus INT NULL,
    IdPrestadora INT NULL
)
GO
-- Positional insert: columns in the order DAOJ_Master_MantenimientoHistoricos sends its values.
CREATE TABLE Master_MantenimientoHistoricos (
    IdUM INT NOT NULL,
    FechaMantenimiento DATETIME NOT NULL,
    Tpo_Evento INT NOT NULL,
    Lectura_Inicial INT NULL,
    Lectura_Final INT NULL,
    FechaRegistro DATETIME NOT NULL,
    UsuarioCambio NVARCHAR(50) NULL,
    FechaCambio DATETIME NULL,
    ID_Estatus INT NULL
)
GO
-- No file shows how this view is composed: a table with the columns the DAOs read and filter on
-- (issue 6's meter and maintenance DAOs, issue 7's DAOJV_VW_DATOSGENERALES_ACTIVOS).
CREATE TABLE VW_DATOSGENERALES_ACTIVOSCONPRESTADORA (
    IdUM INT NOT NULL,
    ID_Medidor INT NOT NULL,
    Serie_Medidor NVARCHAR(50) NULL,
    IdPrestadora INT NULL,
    ID_Oc INT NOT NULL,
    IdOC INT NULL,
    IdDl INT NULL,
    IdEdo INT NULL,
    Estado NVARCHAR(100) NULL,
    IdAcuifero INT NULL,
    Nom_Acui NVARCHAR(200) NULL
)
GO

-- == Views (issue 7) ==
-- No file shows how these views are built, so each one is a table of that name with the columns
-- that the DAOs read, filter and group on (a view read under two column names carries both).

CREATE TABLE [dbo].[VW_LECTURAS] (
    Id_Logs INT NOT NULL, Fecha_Hora DATETIME NOT NULL, Lectura INT NULL,
    Fecha_Ant DATETIME NULL, Lectura_Ant INT NULL, Consumo INT NULL,
    Fecha_Pos DATETIME NULL, Lectura_Pos INT NULL
)
GO

CREATE TABLE [dbo].[Vw_Padron_Medidores_Anexo] (
    Idum INT NULL, Id_Logs INT NULL, FI_MUM DATETIME NULL, FF_MUM DATETIME NULL,
    Fechainicio DATETIME NULL, Fechafin DATETIME NULL, Medidor NVARCHAR(50) NULL,
    Idaprovechamiento INT NULL, Id_Aprovechamiento NVARCHAR(50) NULL,
    Lat REAL NULL, Lat_Grd INT NULL, Lat_Min REAL NULL, Lat_Seg REAL NULL,
    [Long] REAL NULL, Long_Grd INT NULL, Long_Min REAL NULL, Long_Seg REAL NULL,
    Idedo INT NULL, Clv_Edo NVARCHAR(10) NULL, Estado NVARCHAR(100) NULL,
    Idmpio INT NULL, Clv_Mpio NVARCHAR(10) NULL, Nombre_Mun NVARCHAR(100) NULL,
    Idoc INT NULL, Clv_Oc NVARCHAR(10) NULL, Clave_Oc NVARCHAR(10) NULL, Nom_Oc NVARCHAR(100) NULL, Id_Oc INT NULL,
    Idacuifero INT NULL, Clv_Acui NVARCHAR(10) NULL, Nom_Acui NVARCHAR(100) NULL,
    Iddl INT NULL, Nom_Dl NVARCHAR(100) NULL, Idanexo INT NULL, Det_Anexo NVARCHAR(50) NULL,
    Usuario NVARCHAR(200) NULL, Volumen_Extraccion REAL NULL, Idtitulo INT NULL,
    Titulo NVARCHAR(50) NULL, Titular NVARCHAR(200) NULL, Volumen_Titulo REAL NULL,
    Nombre NVARCHAR(200) NULL, No_Anexo NVARCHAR(20) NULL, Idprestadora INT NULL, Uso NVARCHAR(100) NULL
)
GO

CREATE TABLE [dbo].[VW_DATOSGENERALES] (
    Idum INT NOT NULL, Id_Logs INT NOT NULL, Fi_Mum DATETIME NOT NULL, Ff_Mum DATETIME NULL,
    Id_Medidor INT NOT NULL, Serie_Medidor NVARCHAR(50) NULL,
    Idaprovechamiento INT NOT NULL, Id_Aprovechamiento NVARCHAR(50) NULL, Lat REAL NULL, [Long] REAL NULL,
    Idedo INT NULL, Clv_Edo NVARCHAR(10) NULL, Estado NVARCHAR(100) NULL,
    Idmpio INT NULL, Clv_Mpio NVARCHAR(10) NULL, Nombre_Mun NVARCHAR(100) NULL,
    Idoc INT NULL, Clv_Oc NVARCHAR(10) NULL, Nom_Oc NVARCHAR(100) NULL, Id_Oc INT NULL,
    Idacuifero INT NULL, Clv_Acui NVARCHAR(10) NULL, Nom_Acui NVARCHAR(100) NULL,
    Iddl INT NULL, Nom_Dl NVARCHAR(100) NULL, Idanexo INT NULL, Det_Anexo NVARCHAR(50) NULL,
    Usuario NVARCHAR(200) NULL, Volumen_Extraccion REAL NULL, Idtitulo INT NULL,
    Titulo NVARCHAR(50) NULL, Titular NVARCHAR(200) NULL, Volumen_Titulo REAL NULL,
    Fi_Map DATETIME NOT NULL, Ff_Map DATETIME NULL, Diametro NVARCHAR(20) NULL
)
GO

CREATE TABLE [dbo].[VW_DATOSGENERALES_ACTIVOS] (
    Idum INT NOT NULL, Id_Logs INT NOT NULL, Fi_Mum DATETIME NOT NULL, Ff_Mum DATETIME NULL,
    Id_Medidor INT NOT NULL, Serie_Medidor NVARCHAR(50) NULL, Medidor NVARCHAR(50) NULL,
    Idaprovechamiento INT NOT NULL, Id_Aprovechamiento NVARCHAR(50) NULL, Lat REAL NULL, [Long] REAL NULL,
    Idedo INT NULL, Clv_Edo NVARCHAR(10) NULL, Estado NVARCHAR(100) NULL,
    Idmpio INT NULL, Clv_Mpio NVARCHAR(10) NULL, Nombre_Mun NVARCHAR(100) NULL,
    Idoc INT NULL, Clv_Oc NVARCHAR(10) NULL, Nom_Oc NVARCHAR(100) NULL, Id_Oc INT NOT NULL,
    Idacuifero INT NULL, Clv_Acui NVARCHAR(10) NULL, Nom_Acui NVARCHAR(100) NULL,
    Iddl INT NULL, Idanexo INT NULL, Det_Anexo NVARCHAR(50) NULL,
    Usuario NVARCHAR(200) NULL, Volumen_Extraccion REAL NULL, Idtitulo INT NULL,
    Titulo NVARCHAR(50) NULL, Titular NVARCHAR(200) NULL, Volumen_Titulo REAL NULL,
    Nombre NVARCHAR(200) NULL, Diametro NVARCHAR(20) NULL, IdTipoUso INT NOT NULL, Uso NVARCHAR(100) NULL,
    Fechainstalacion DATETIME NULL, Idprestadora INT NULL
)
GO

CREATE TABLE [dbo].[VW_DORLEZO_NO_LECTURAS] (
    Id_Logs INT NOT NULL, Tipo NVARCHAR(10) NULL, Fecha_Ap DATETIME NULL, Id_Falla INT NULL,
    Descripcion NVARCHAR(200) NULL, Id_Evento INT NULL, Fecha_Diag DATETIME NULL, Diagnostico NVARCHAR(500) NULL,
    Dias_T_Diag INT NULL, Fecha_Solucion DATETIME NULL, Solucion NVARCHAR(500) NULL, Dias_T_Sol INT NULL,
    Total_Eventos INT NULL, Atendida BIT NULL, Fecha_Ult_Evento DATETIME NULL, Dias_T_T INT NULL,
    Serie_Medidor NVARCHAR(50) NULL, Id_Aprovechamiento NVARCHAR(50) NULL, Titulo NVARCHAR(50) NULL,
    Id_Oc INT NULL, Iddl INT NULL, Idprestadora INT NULL
)
GO

CREATE TABLE [dbo].[Vw_Dorlezo_No_Lecturas_Mensual] (
    Id_Logs INT NULL, Serie_Medidor NVARCHAR(50) NULL, Descripcion NVARCHAR(200) NULL,
    Fecha_Diag DATETIME NULL, Diagnostico NVARCHAR(500) NULL, Dias_T_Diag INT NULL,
    Fecha_Solucion DATETIME NULL, Solucion NVARCHAR(500) NULL, Dias_T_Sol NVARCHAR(20) NULL,
    Id_Estatus INT NULL, Total_Eventos INT NULL, Atendida BIT NULL, Fecha_Ult_Evento DATETIME NULL,
    Id_Evento INT NULL, Fecha_Ap DATETIME NULL, Tipo NVARCHAR(10) NULL, Id_Falla INT NULL,
    Dias_T_T INT NULL, Estatus CHAR(1) NULL, Idprestadora INT NULL
)
GO

CREATE TABLE [dbo].[VW_TOTALES_ACUIFEROS] (
    Idacuifero INT NULL, Id_Acuifero NVARCHAR(10) NULL,
    Total_M3_Anio FLOAT NULL, Total_M3_Mes FLOAT NULL, Total_M3_Dia FLOAT NULL
)
GO

CREATE TABLE [dbo].[VW_TOTALES_ESTADOS] (
    Idedo INT NOT NULL, Clv_Edo NVARCHAR(10) NULL,
    Total_M3_Anio FLOAT NULL, Total_M3_Mes FLOAT NULL, Total_M3_Dia FLOAT NULL
)
GO

CREATE TABLE [dbo].[VW_TOTALES_RHA] (
    Idoc INT NULL, Id_Oc INT NOT NULL,
    Total_M3_Anio FLOAT NULL, Total_M3_Mes FLOAT NULL, Total_M3_Dia FLOAT NULL
)
GO

CREATE TABLE [dbo].[v_aprovechamientosPorAcuifero] (
    IdAcuifero INT NOT NULL, IdUM INT NOT NULL, Id_Logs INT NOT NULL, IDCambio INT NULL, Lat REAL NULL, [Long] REAL NULL
)
GO

CREATE TABLE [dbo].[v_aprovechamientosPorEstado] (
    IdEdo INT NOT NULL, IdUM INT NOT NULL, Id_Logs INT NOT NULL, IDCambio INT NULL, Lat REAL NULL, [Long] REAL NULL
)
GO

CREATE TABLE [dbo].[v_aprovechamientosPorOC] (
    IdOc INT NOT NULL, IdUM INT NOT NULL, Id_Logs INT NOT NULL, IDCambio INT NULL, Lat REAL NULL, [Long] REAL NULL
)
GO

CREATE TABLE [dbo].[v_lecturasOCAcuiEdo] (
    Id_Logs INT NOT NULL, Id_Aprovechamiento NVARCHAR(50) NULL, Det_Anexo NVARCHAR(50) NULL,
    Titulo NVARCHAR(50) NULL, Titular NVARCHAR(200) NULL, Lectura INT NULL, Fecha_Hora DATETIME NOT NULL,
    IdAcuifero INT NOT NULL, Lat REAL NOT NULL, [Long] REAL NOT NULL, Nom_Oc NVARCHAR(100) NULL,
    Clv_Acui INT NOT NULL, Clv_OC NVARCHAR(10) NULL, Clv_Edo INT NOT NULL, IdUM INT NOT NULL
)
GO

CREATE TABLE [dbo].[v_LecturasPorAprovechamiento] (
    Id_Logs INT NOT NULL, Serie_Medidor NVARCHAR(50) NULL, Medidor NVARCHAR(50) NULL,
    IdAprovechamiento INT NULL, Id_Aprovechamiento NVARCHAR(50) NULL, Det_Anexo NVARCHAR(50) NULL,
    IdTitulo INT NULL, Titulo NVARCHAR(50) NULL, Titular NVARCHAR(200) NULL, Lectura INT NULL,
    Fecha_Hora DATETIME NOT NULL, Lat REAL NOT NULL, [Long] REAL NOT NULL, Estado NVARCHAR(100) NULL,
    Nombre_Mun NVARCHAR(100) NULL, Nom_Oc NVARCHAR(100) NULL, IdUM INT NOT NULL, IdOC INT NOT NULL,
    Nom_Acui NVARCHAR(100) NULL, ID_Medidor INT NOT NULL, Usuario NVARCHAR(200) NULL,
    IdGiroIndustrial INT NULL, IdGrupoEmpresa INT NULL, IdTipoUso INT NULL, IdDL INT NULL,
    Diametro NVARCHAR(20) NULL, Nombre NVARCHAR(200) NULL, IdPrestadora INT NULL
)
GO

CREATE TABLE [dbo].[v_LecturasPorAprovechamientoConPrestadora] (
    Id_Logs INT NOT NULL, Serie_Medidor NVARCHAR(50) NULL, Id_Aprovechamiento NVARCHAR(50) NULL,
    Det_Anexo NVARCHAR(50) NULL, IdTitulo INT NULL, Titulo NVARCHAR(50) NULL, Titular NVARCHAR(200) NULL,
    Lectura INT NULL, Fecha_Hora DATETIME NOT NULL, Lat REAL NOT NULL, [Long] REAL NOT NULL,
    Estado NVARCHAR(100) NULL, Nombre_Mun NVARCHAR(100) NULL, Nom_Oc NVARCHAR(100) NULL,
    IdUM INT NOT NULL, IdOC INT NOT NULL, Nom_Acui NVARCHAR(100) NULL, ID_Medidor INT NOT NULL,
    Usuario NVARCHAR(200) NULL, IdGiroIndustrial INT NULL, IdGrupoEmpresa INT NULL, IdTipoUso INT NULL,
    IdDL INT NULL, Diametro NVARCHAR(20) NULL, Nombre NVARCHAR(200) NULL, IdPrestadora INT NULL,
    Clv_OC NVARCHAR(10) NULL, Clv_Acui INT NULL, Clv_Edo INT NULL
)
GO

CREATE TABLE [dbo].[v_medidoresInstalados] (
    Id_Logs INT NOT NULL, Medidor NVARCHAR(50) NULL, Serie_Medidor NVARCHAR(50) NULL,
    Diametro NVARCHAR(20) NULL, DiametroMedidor NVARCHAR(20) NULL, Marca NVARCHAR(100) NULL,
    Modelo NVARCHAR(100) NULL, FechaInstalacion DATETIME NULL, latitud NVARCHAR(30) NULL,
    longitud NVARCHAR(30) NULL, Nombre NVARCHAR(200) NULL, IDCambio INT NULL, IdPrestadora INT NULL,
    IdAprovechamiento INT NOT NULL, Id_Aprovechamiento NVARCHAR(50) NULL, Estado NVARCHAR(100) NULL,
    Nombre_Mun NVARCHAR(100) NULL, Volumen_Titulo DECIMAL(18,2) NULL, Titulo NVARCHAR(50) NULL,
    Lat DECIMAL(12,6) NULL, [Long] DECIMAL(12,6) NULL, Uso NVARCHAR(100) NULL, Id_OC INT NULL, IdDL INT NULL
)
GO

CREATE TABLE [dbo].[v_SeguimientoDeFallasConPrestadora] (
    Id_Logs INT NOT NULL, Tipo CHAR(1) NULL, Fecha_Ap DATETIME NULL, Id_Falla INT NULL,
    Descripcion NVARCHAR(200) NULL, Id_Evento INT NULL, Fecha_Diag DATETIME NULL, Diagnostico NVARCHAR(500) NULL,
    Dias_T_Diag INT NULL, Fecha_Solucion DATETIME NULL, Solucion NVARCHAR(500) NULL, Dias_T_Sol INT NULL,
    Total_Eventos INT NULL, Atendida BIT NULL, Fecha_Ult_Evento DATETIME NULL, Dias_T_T INT NULL,
    Serie_Medidor NVARCHAR(50) NULL, Id_Aprovechamiento NVARCHAR(50) NULL, Titulo NVARCHAR(50) NULL,
    Id_Oc INT NOT NULL, Iddl INT NULL, IdPrestadora INT NULL
)
GO

CREATE TABLE [dbo].[v_idLogsIdUM] (
    Id_Logs INT NOT NULL, IdUM INT NOT NULL
)
GO

-- Written through by DAOJV_v_IntrusionesTituloPrestadora: the columns in the order its insert lists them.
CREATE TABLE [dbo].[v_IntrusionesTituloPrestadora] (
    Id INT NOT NULL, Idprestadora INT NULL, Idaprovechamiento INT NOT NULL, Estatus BIT NOT NULL,
    Idanexo INT NOT NULL, Idtitulo INT NOT NULL, Fecha_Hora DATETIME NOT NULL
)
GO

CREATE TABLE [dbo].[VW_MASTER_INSTALACIONES] (
    Id INT NOT NULL, Idum INT NOT NULL, Idaprovechamiento INT NOT NULL, Id_aprovechamiento NVARCHAR(50) NULL,
    Idps INT NOT NULL, RazonSocial NVARCHAR(200) NULL, Estatus INT NOT NULL, Descripcion NVARCHAR(100) NULL,
    Fecha_Registro DATETIME NOT NULL, Fecha_Aprobacion DATETIME NULL, Idsupervisor INT NULL,
    Fecha_Calendario DATETIME NULL, Rutadocumentos NVARCHAR(500) NULL, Validada BIT NULL,
    ValidacionUVA INT NULL, IdUVA INT NULL, IdValidador INT NULL
)
GO

CREATE TABLE [dbo].[v_VistaV188] (
    Serie_Medidor NVARCHAR(50) NULL, Id_Logs INT NOT NULL, Fecha_Ap DATETIME NULL, Tipo NVARCHAR(10) NULL,
    Tipo_Falla NVARCHAR(100) NULL, Diagnostico NVARCHAR(500) NULL, Fecha_Solucion DATETIME NULL,
    Dias_T_T INT NULL, Id_Oc INT NOT NULL, IdDL INT NULL, IdPrestadora INT NULL
)
GO

CREATE TABLE [dbo].[v_VistaV188Detalle] (
    Id_Logs INT NOT NULL, Medidor NVARCHAR(50) NULL, Serie_Medidor NVARCHAR(50) NULL,
    Marca NVARCHAR(100) NULL, Modelo NVARCHAR(100) NULL, Diametro NVARCHAR(20) NULL,
    FechaInstalacion DATETIME NULL, Id_Oc INT NOT NULL, IdDL INT NULL, IdPrestadora INT NULL
)
GO

-- == Alarms, logs, searches, stored-procedure reports (issue 8) ==

GO
