-- MEDUSA: the water-use catalog that src/DAO/DAOJ reads through DataAccessManager.GetConnection1.
-- T-SQL batches separated by GO lines; tables, views and procedures in their plainest working form.

-- == Catalogs ==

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

-- == Titles, annexes, uses, supervisors, loggers ==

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

-- == Meters, measuring units, installations, readings, maintenance ==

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
    Descripcion NVARCHAR(200) NULL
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
    RazonSocial NVARCHAR(200) NULL,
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
-- (the meter and maintenance DAOs, and DAOJV_VW_DATOSGENERALES_ACTIVOS).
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

-- == Views ==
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

-- == Alarms, logs, searches, stored-procedure reports ==

-- Positional insert (DAOJ_Alarmas_Mto): the columns in the order of its VALUES list.
CREATE TABLE [dbo].[Alarmas_Mto] (
    Id_evento INT NOT NULL,
    Id_Logs INT NOT NULL,
    Fecha_Ap DATE NOT NULL,
    Tipo CHAR(1) NOT NULL,
    Id_Falla INT NULL,
    Dias_T_T INT NULL,
    Fecha_Diag DATE NULL,
    Diagnostico NVARCHAR(500) NULL,
    Dias_T_Diag INT NULL,
    Fecha_Solucion DATE NULL,
    Solucion NVARCHAR(500) NULL,
    Dias_T_Sol INT NULL,
    Total_Eventos INT NULL,
    Fecha_Ult_Evento DATE NULL,
    Atendida BIT NULL
)
GO
CREATE TABLE [dbo].[BanderasGestor] (
    IdBandera INT NOT NULL,
    Fecha DATE NOT NULL,
    Nombre NVARCHAR(100) NULL
)
GO
CREATE TABLE [dbo].[Alarmas] (
    Id_Logs INT NOT NULL,
    Fecha_Hora DATETIME NOT NULL,
    Tipo NVARCHAR(10) NULL,
    Fecha_Ap DATE NULL,
    Id_Falla SMALLINT NULL,
    Id_Evento INT NULL,
    Estatus BIT NULL
)
GO
CREATE TABLE [dbo].[BitacoraArchivos] (
    NombreArchivo NVARCHAR(200) NOT NULL,
    FechaArchivo DATETIME NOT NULL,
    Origen NVARCHAR(100) NULL,
    ResultadoProceso NVARCHAR(500) NULL,
    FechaProceso DATETIME NULL
)
GO
CREATE TABLE [dbo].[General_Historicos] (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    Tabla NVARCHAR(100) NULL,
    Nombre_Campo NVARCHAR(100) NULL,
    Id_Registro INT NOT NULL,
    Descripcion NVARCHAR(500) NULL,
    Fecha_Cambio DATETIME NOT NULL
)
GO
CREATE TABLE [dbo].[MantenimientoPrestadoras] (
    IdUM INT NOT NULL,
    FechaMantenimiento DATETIME NOT NULL,
    Tpo_Evento INT NOT NULL,
    Lectura_Inicial INT NULL,
    Lectura_Final INT NULL,
    FechaRegistro DATETIME NOT NULL,
    IdEstatus INT NULL,
    IdPrestadora INT NULL,
    IdValidador INT NULL
)
GO
CREATE TABLE [dbo].[MedidoresNMX] (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    Id_Log INT NOT NULL,
    Referencia NVARCHAR(100) NULL,
    Medidor NVARCHAR(50) NULL,
    IdPrestadora INT NULL,
    NoUnidadTranmision NVARCHAR(50) NULL
)
GO
CREATE TABLE [dbo].[REPDA] (
    UNICO INT NOT NULL,
    Fecha_Ced NVARCHAR(50) NULL, Titulo NVARCHAR(50) NULL, Anexo NVARCHAR(50) NULL,
    Vol_Titulo NVARCHAR(50) NULL, Vol_Anexo NVARCHAR(50) NULL, RepLegal NVARCHAR(250) NULL,
    DomicilioFiscal NVARCHAR(250) NULL, RFC NVARCHAR(20) NULL, F10 NVARCHAR(50) NULL,
    Responsable NVARCHAR(250) NULL, DGTPFIS NVARCHAR(50) NULL, DGTPMOR NVARCHAR(50) NULL,
    Titular NVARCHAR(250) NULL, Calle NVARCHAR(250) NULL, Exterior NVARCHAR(50) NULL,
    Colonia NVARCHAR(250) NULL, CP NVARCHAR(10) NULL, Municipio NVARCHAR(150) NULL,
    Usuario NVARCHAR(250) NULL, Opera NVARCHAR(50) NULL, Rehab NVARCHAR(50) NULL,
    SinUso NVARCHAR(50) NULL, EnConst NVARCHAR(50) NULL, Cegado NVARCHAR(50) NULL,
    Colonia1 NVARCHAR(250) NULL, Estado NVARCHAR(100) NULL, Lat_G NVARCHAR(20) NULL,
    Lat_M NVARCHAR(20) NULL, Lat_S NVARCHAR(20) NULL, Long_G NVARCHAR(20) NULL,
    Long_M NVARCHAR(20) NULL, Long_S NVARCHAR(20) NULL, CGALATGD NVARCHAR(20) NULL,
    CGALONGD NVARCHAR(20) NULL, Agro NVARCHAR(50) NULL, Pecuario NVARCHAR(50) NULL,
    Indust NVARCHAR(50) NULL, Publico NVARCHAR(50) NULL, Svcio NVARCHAR(50) NULL,
    Dom NVARCHAR(50) NULL, Multi NVARCHAR(50) NULL, Descripcion NVARCHAR(500) NULL,
    DiamPozo NVARCHAR(50) NULL, DiamDesc NVARCHAR(50) NULL, Med_Ok NVARCHAR(50) NULL,
    Marca NVARCHAR(100) NULL, Tipo NVARCHAR(100) NULL, Serie NVARCHAR(100) NULL,
    Lecta NVARCHAR(50) NULL, Diam_Med NVARCHAR(50) NULL, Mat_Desc NVARCHAR(100) NULL,
    CALONGAAR NVARCHAR(50) NULL, CAMATAAB NVARCHAR(50) NULL, Areglo NVARCHAR(100) NULL,
    Caudal_Aforo NVARCHAR(50) NULL, Accesorio1 NVARCHAR(100) NULL, Accesorio2 NVARCHAR(100) NULL,
    Dibujo_Iso NVARCHAR(250) NULL, Croq_Loc NVARCHAR(250) NULL, Foto_Pan NVARCHAR(250) NULL,
    Foto_Desc NVARCHAR(250) NULL, Foto_Med NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Rel_IdPrestadora_IdAprovechamiento] (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    IdPrestadora INT NOT NULL,
    IdAprovechamiento INT NOT NULL,
    Estatus INT NOT NULL
)
GO
-- Positional insert (DAOJ_VolumenCalculado): the columns in the order of its VALUES list.
CREATE TABLE [dbo].[VolumenCalculado] (
    ID_LOGS INT NOT NULL,
    SERIE_MEDIDOR NVARCHAR(50) NULL,
    MES INT NOT NULL,
    ANIO INT NOT NULL,
    CONSUMO INT NULL,
    ID_APROVECHAMIENTO NVARCHAR(50) NULL,
    NOM_ACUI NVARCHAR(200) NULL,
    ID_OC INT NULL,
    NOM_OC NVARCHAR(200) NULL,
    CLAVE NVARCHAR(20) NULL,
    ID_DL INT NULL,
    ID_ACUIFERO NVARCHAR(10) NULL,
    CLV_EDO NVARCHAR(10) NULL,
    ESTADO NVARCHAR(100) NULL,
    NOCALCULAR INT NULL,
    CONCESIONADO_MEN_RHA REAL NULL,
    CONCESIONADO_MEN_ACUI REAL NULL,
    CONCESIONADO_MEN_NAL REAL NULL,
    idPrestadora INT NULL
)
GO
-- The free searches (DAOJ_BusquedaInteligente): the readings of the day @FECHA of the active
-- meters whose data hold the search terms. @VARIABLE has up to four terms split by '|' and
-- @VALIDACIONES the connector between each two ('OR' or 'O'; any other joins them with AND), taken
-- from left to right; no terms match every meter. @OPC is 1, the one option the callers send.
CREATE PROCEDURE [dbo].[SP_BUSQUEDALIBRE]
    @FECHA NVARCHAR(20),
    @VARIABLE NVARCHAR(400),
    @VALIDACIONES NVARCHAR(100),
    @OPC INT
AS
WITH A AS (SELECT @VARIABLE + '||||' AS V, @VALIDACIONES + '|||' AS C),
B AS (SELECT SUBSTRING(V, 1, CHARINDEX('|', V) - 1) AS P1, SUBSTRING(C, 1, CHARINDEX('|', C) - 1) AS C1,
             SUBSTRING(V, CHARINDEX('|', V) + 1, 400) AS V, SUBSTRING(C, CHARINDEX('|', C) + 1, 100) AS C FROM A),
D AS (SELECT P1, C1, SUBSTRING(V, 1, CHARINDEX('|', V) - 1) AS P2, SUBSTRING(C, 1, CHARINDEX('|', C) - 1) AS C2,
             SUBSTRING(V, CHARINDEX('|', V) + 1, 400) AS V, SUBSTRING(C, CHARINDEX('|', C) + 1, 100) AS C FROM B),
E AS (SELECT P1, C1, P2, C2, SUBSTRING(V, 1, CHARINDEX('|', V) - 1) AS P3, SUBSTRING(C, 1, CHARINDEX('|', C) - 1) AS C3,
             SUBSTRING(V, CHARINDEX('|', V) + 1, 400) AS V FROM D),
T AS (SELECT P1, C1, P2, C2, P3, C3, SUBSTRING(V, 1, CHARINDEX('|', V) - 1) AS P4 FROM E),
R AS (SELECT v.Idtitulo, v.Titulo, v.Nombre, v.Serie_Medidor, v.Diametro, v.Id_Logs, l.Fecha_Hora, l.Lectura,
             v.Id_Aprovechamiento, v.Det_Anexo, v.Titular, v.Estado, v.Nombre_Mun, v.Nom_Oc, T.*,
             ISNULL(v.Titulo, '') + ' ' + ISNULL(v.Titular, '') + ' ' + ISNULL(v.Serie_Medidor, '') + ' ' + ISNULL(v.Id_Aprovechamiento, '')
             + ' ' + ISNULL(v.Nombre, '') + ' ' + ISNULL(v.Det_Anexo, '') + ' ' + ISNULL(v.Estado, '') + ' ' + ISNULL(v.Nombre_Mun, '')
             + ' ' + ISNULL(v.Nom_Oc, '') AS Texto
      FROM VW_DATOSGENERALES_ACTIVOS v
      INNER JOIN Master_Lecturas l ON l.Id_Logs = v.Id_Logs
      CROSS JOIN T
      WHERE CAST(l.Fecha_Hora AS DATE) = CAST(@FECHA AS DATE)),
M AS (SELECT *, CASE WHEN P1 = '' OR Texto LIKE '%' + P1 + '%' THEN 1 ELSE 0 END AS M1,
                CASE WHEN P2 = '' OR Texto LIKE '%' + P2 + '%' THEN 1 ELSE 0 END AS M2,
                CASE WHEN P3 = '' OR Texto LIKE '%' + P3 + '%' THEN 1 ELSE 0 END AS M3,
                CASE WHEN P4 = '' OR Texto LIKE '%' + P4 + '%' THEN 1 ELSE 0 END AS M4 FROM R),
S AS (SELECT *, CASE WHEN C2 IN ('OR', 'O') THEN (CASE WHEN C1 IN ('OR', 'O') THEN M1 | M2 ELSE M1 & M2 END) | M3
                     ELSE (CASE WHEN C1 IN ('OR', 'O') THEN M1 | M2 ELSE M1 & M2 END) & M3 END AS S3 FROM M)
SELECT ROW_NUMBER() OVER (ORDER BY Titulo, Id_Logs, Fecha_Hora) AS Consecutivo, Idtitulo AS IdTitulo, Titulo, Nombre,
       Serie_Medidor, Diametro, Id_Logs, Fecha_Hora, Lectura, CASE WHEN Lectura IS NULL THEN 'F' ELSE ' ' END AS Falla,
       Id_Aprovechamiento, Det_Anexo, Titular, Estado, Nombre_Mun, Nom_Oc
FROM S
WHERE (CASE WHEN C3 IN ('OR', 'O') THEN S3 | M4 ELSE S3 & M4 END) = 1
GO
-- The same search on the meters of one provider.
CREATE PROCEDURE [dbo].[SP_BUSQUEDALIBREXPRESTADORA]
    @FECHA NVARCHAR(20),
    @VARIABLE NVARCHAR(400),
    @VALIDACIONES NVARCHAR(100),
    @OPC INT,
    @IDPRESTADORA INT
AS
WITH A AS (SELECT @VARIABLE + '||||' AS V, @VALIDACIONES + '|||' AS C),
B AS (SELECT SUBSTRING(V, 1, CHARINDEX('|', V) - 1) AS P1, SUBSTRING(C, 1, CHARINDEX('|', C) - 1) AS C1,
             SUBSTRING(V, CHARINDEX('|', V) + 1, 400) AS V, SUBSTRING(C, CHARINDEX('|', C) + 1, 100) AS C FROM A),
D AS (SELECT P1, C1, SUBSTRING(V, 1, CHARINDEX('|', V) - 1) AS P2, SUBSTRING(C, 1, CHARINDEX('|', C) - 1) AS C2,
             SUBSTRING(V, CHARINDEX('|', V) + 1, 400) AS V, SUBSTRING(C, CHARINDEX('|', C) + 1, 100) AS C FROM B),
E AS (SELECT P1, C1, P2, C2, SUBSTRING(V, 1, CHARINDEX('|', V) - 1) AS P3, SUBSTRING(C, 1, CHARINDEX('|', C) - 1) AS C3,
             SUBSTRING(V, CHARINDEX('|', V) + 1, 400) AS V FROM D),
T AS (SELECT P1, C1, P2, C2, P3, C3, SUBSTRING(V, 1, CHARINDEX('|', V) - 1) AS P4 FROM E),
R AS (SELECT v.Idtitulo, v.Titulo, v.Nombre, v.Serie_Medidor, v.Diametro, v.Id_Logs, l.Fecha_Hora, l.Lectura,
             v.Id_Aprovechamiento, v.Det_Anexo, v.Titular, v.Estado, v.Nombre_Mun, v.Nom_Oc, T.*,
             ISNULL(v.Titulo, '') + ' ' + ISNULL(v.Titular, '') + ' ' + ISNULL(v.Serie_Medidor, '') + ' ' + ISNULL(v.Id_Aprovechamiento, '')
             + ' ' + ISNULL(v.Nombre, '') + ' ' + ISNULL(v.Det_Anexo, '') + ' ' + ISNULL(v.Estado, '') + ' ' + ISNULL(v.Nombre_Mun, '')
             + ' ' + ISNULL(v.Nom_Oc, '') AS Texto
      FROM VW_DATOSGENERALES_ACTIVOS v
      INNER JOIN Master_Lecturas l ON l.Id_Logs = v.Id_Logs
      CROSS JOIN T
      WHERE CAST(l.Fecha_Hora AS DATE) = CAST(@FECHA AS DATE)
        AND v.Idprestadora = @IDPRESTADORA),
M AS (SELECT *, CASE WHEN P1 = '' OR Texto LIKE '%' + P1 + '%' THEN 1 ELSE 0 END AS M1,
                CASE WHEN P2 = '' OR Texto LIKE '%' + P2 + '%' THEN 1 ELSE 0 END AS M2,
                CASE WHEN P3 = '' OR Texto LIKE '%' + P3 + '%' THEN 1 ELSE 0 END AS M3,
                CASE WHEN P4 = '' OR Texto LIKE '%' + P4 + '%' THEN 1 ELSE 0 END AS M4 FROM R),
S AS (SELECT *, CASE WHEN C2 IN ('OR', 'O') THEN (CASE WHEN C1 IN ('OR', 'O') THEN M1 | M2 ELSE M1 & M2 END) | M3
                     ELSE (CASE WHEN C1 IN ('OR', 'O') THEN M1 | M2 ELSE M1 & M2 END) & M3 END AS S3 FROM M)
SELECT ROW_NUMBER() OVER (ORDER BY Titulo, Id_Logs, Fecha_Hora) AS Consecutivo, Idtitulo AS IdTitulo, Titulo, Nombre,
       Serie_Medidor, Diametro, Id_Logs, Fecha_Hora, Lectura, CASE WHEN Lectura IS NULL THEN 'F' ELSE ' ' END AS Falla,
       Id_Aprovechamiento, Det_Anexo, Titular, Estado, Nombre_Mun, Nom_Oc
FROM S
WHERE (CASE WHEN C3 IN ('OR', 'O') THEN S3 | M4 ELSE S3 & M4 END) = 1
GO
-- The same search on the meters of one basin office (@IDOC) or one local office (@IDDL): the
-- callers send one or the other.
CREATE PROCEDURE [dbo].[SP_BUSQUEDALIBREXIDOC]
    @FECHA NVARCHAR(20),
    @VARIABLE NVARCHAR(400),
    @VALIDACIONES NVARCHAR(100),
    @IDOC INT = NULL,
    @IDDL INT = NULL
AS
WITH A AS (SELECT @VARIABLE + '||||' AS V, @VALIDACIONES + '|||' AS C),
B AS (SELECT SUBSTRING(V, 1, CHARINDEX('|', V) - 1) AS P1, SUBSTRING(C, 1, CHARINDEX('|', C) - 1) AS C1,
             SUBSTRING(V, CHARINDEX('|', V) + 1, 400) AS V, SUBSTRING(C, CHARINDEX('|', C) + 1, 100) AS C FROM A),
D AS (SELECT P1, C1, SUBSTRING(V, 1, CHARINDEX('|', V) - 1) AS P2, SUBSTRING(C, 1, CHARINDEX('|', C) - 1) AS C2,
             SUBSTRING(V, CHARINDEX('|', V) + 1, 400) AS V, SUBSTRING(C, CHARINDEX('|', C) + 1, 100) AS C FROM B),
E AS (SELECT P1, C1, P2, C2, SUBSTRING(V, 1, CHARINDEX('|', V) - 1) AS P3, SUBSTRING(C, 1, CHARINDEX('|', C) - 1) AS C3,
             SUBSTRING(V, CHARINDEX('|', V) + 1, 400) AS V FROM D),
T AS (SELECT P1, C1, P2, C2, P3, C3, SUBSTRING(V, 1, CHARINDEX('|', V) - 1) AS P4 FROM E),
R AS (SELECT v.Idtitulo, v.Titulo, v.Nombre, v.Serie_Medidor, v.Diametro, v.Id_Logs, l.Fecha_Hora, l.Lectura,
             v.Id_Aprovechamiento, v.Det_Anexo, v.Titular, v.Estado, v.Nombre_Mun, v.Nom_Oc, T.*,
             ISNULL(v.Titulo, '') + ' ' + ISNULL(v.Titular, '') + ' ' + ISNULL(v.Serie_Medidor, '') + ' ' + ISNULL(v.Id_Aprovechamiento, '')
             + ' ' + ISNULL(v.Nombre, '') + ' ' + ISNULL(v.Det_Anexo, '') + ' ' + ISNULL(v.Estado, '') + ' ' + ISNULL(v.Nombre_Mun, '')
             + ' ' + ISNULL(v.Nom_Oc, '') AS Texto
      FROM VW_DATOSGENERALES_ACTIVOS v
      INNER JOIN Master_Lecturas l ON l.Id_Logs = v.Id_Logs
      CROSS JOIN T
      WHERE CAST(l.Fecha_Hora AS DATE) = CAST(@FECHA AS DATE)
        AND (@IDOC IS NULL OR v.Idoc = @IDOC) AND (@IDDL IS NULL OR v.Iddl = @IDDL)),
M AS (SELECT *, CASE WHEN P1 = '' OR Texto LIKE '%' + P1 + '%' THEN 1 ELSE 0 END AS M1,
                CASE WHEN P2 = '' OR Texto LIKE '%' + P2 + '%' THEN 1 ELSE 0 END AS M2,
                CASE WHEN P3 = '' OR Texto LIKE '%' + P3 + '%' THEN 1 ELSE 0 END AS M3,
                CASE WHEN P4 = '' OR Texto LIKE '%' + P4 + '%' THEN 1 ELSE 0 END AS M4 FROM R),
S AS (SELECT *, CASE WHEN C2 IN ('OR', 'O') THEN (CASE WHEN C1 IN ('OR', 'O') THEN M1 | M2 ELSE M1 & M2 END) | M3
                     ELSE (CASE WHEN C1 IN ('OR', 'O') THEN M1 | M2 ELSE M1 & M2 END) & M3 END AS S3 FROM M)
SELECT ROW_NUMBER() OVER (ORDER BY Titulo, Id_Logs, Fecha_Hora) AS Consecutivo, Idtitulo AS IdTitulo, Titulo, Nombre,
       Serie_Medidor, Diametro, Id_Logs, Fecha_Hora, Lectura, CASE WHEN Lectura IS NULL THEN 'F' ELSE ' ' END AS Falla,
       Id_Aprovechamiento, Det_Anexo, Titular, Estado, Nombre_Mun, Nom_Oc
FROM S
WHERE (CASE WHEN C3 IN ('OR', 'O') THEN S3 | M4 ELSE S3 & M4 END) = 1
GO
-- A meter's readings (DAO_SLT_RESUMENLECTURASJ), day by day from the first of the month of
-- @FECHACONSULTA to that day: for each logger the meter has had (Origen) and day (Periodo), the
-- highest reading of the day (Total; NULL when the day has only missing readings).
CREATE PROCEDURE [dbo].[SLT_RESUMENLECTURAS]
    @SERIE_MEDIDOR NVARCHAR(50),
    @FECHACONSULTA NVARCHAR(20)
AS
SELECT CAST(n.Id_Log AS NVARCHAR(20)) AS Origen, CAST(l.Fecha_Hora AS DATE) AS Periodo, MAX(l.Lectura) AS Total
FROM MedidoresNMX n
INNER JOIN Master_Lecturas l ON l.Id_Logs = n.Id_Log
WHERE n.Medidor = @SERIE_MEDIDOR
    AND YEAR(l.Fecha_Hora) = YEAR(CAST(@FECHACONSULTA AS DATE)) AND MONTH(l.Fecha_Hora) = MONTH(CAST(@FECHACONSULTA AS DATE))
    AND CAST(l.Fecha_Hora AS DATE) <= CAST(@FECHACONSULTA AS DATE)
GROUP BY n.Id_Log, CAST(l.Fecha_Hora AS DATE)
ORDER BY Origen, Periodo
GO
-- Volume used (DAOJ_ReporteVolumenes): for each active meter, its highest minus its lowest reading
-- of the year of @FECHA up to that day, and that volume as a whole percentage of its title's
-- volume; ROJO from @limiteRojo percent, AMARILLO from @limiteAmarillo, VERDE from @LimiteVerde;
-- meters under @LimiteVerde are left out.
CREATE PROCEDURE [dbo].[SP_PORCVOLCONSUMIDO]
    @FECHA NVARCHAR(20),
    @limiteRojo INT,
    @limiteAmarillo INT,
    @LimiteVerde INT
AS
SELECT Id_Logs, Serie_medidor, IdTitulo, Titular, Titulo, VolumenConcesionado, VolumenConsumido, Porcentaje,
       CASE WHEN Porcentaje >= @limiteRojo THEN 'ROJO' WHEN Porcentaje >= @limiteAmarillo THEN 'AMARILLO' ELSE 'VERDE' END AS Color
FROM (SELECT v.Id_Logs, v.Serie_Medidor AS Serie_medidor, v.Idtitulo AS IdTitulo, v.Titular, v.Titulo,
             CAST(v.Volumen_Titulo AS DECIMAL(18, 2)) AS VolumenConcesionado,
             CAST(MAX(l.Lectura) - MIN(l.Lectura) AS DECIMAL(18, 2)) AS VolumenConsumido,
             CAST((MAX(l.Lectura) - MIN(l.Lectura)) * 100 / v.Volumen_Titulo AS INT) AS Porcentaje
      FROM VW_DATOSGENERALES_ACTIVOS v
      INNER JOIN Master_Lecturas l ON l.Id_Logs = v.Id_Logs
      WHERE YEAR(l.Fecha_Hora) = YEAR(CAST(@FECHA AS DATE)) AND CAST(l.Fecha_Hora AS DATE) <= CAST(@FECHA AS DATE)
          AND v.Volumen_Titulo > 0
      GROUP BY v.Id_Logs, v.Serie_Medidor, v.Idtitulo, v.Titular, v.Titulo, v.Volumen_Titulo) p
WHERE Porcentaje >= @LimiteVerde
GO
-- The same report on the meters of one provider.
CREATE PROCEDURE [dbo].[SP_PORCVOLCONSUMIDOxPRESTADORA]
    @FECHA NVARCHAR(20),
    @limiteRojo INT,
    @limiteAmarillo INT,
    @LimiteVerde INT,
    @IdPrestadora INT
AS
SELECT Id_Logs, Serie_medidor, IdTitulo, Titular, Titulo, VolumenConcesionado, VolumenConsumido, Porcentaje,
       CASE WHEN Porcentaje >= @limiteRojo THEN 'ROJO' WHEN Porcentaje >= @limiteAmarillo THEN 'AMARILLO' ELSE 'VERDE' END AS Color
FROM (SELECT v.Id_Logs, v.Serie_Medidor AS Serie_medidor, v.Idtitulo AS IdTitulo, v.Titular, v.Titulo,
             CAST(v.Volumen_Titulo AS DECIMAL(18, 2)) AS VolumenConcesionado,
             CAST(MAX(l.Lectura) - MIN(l.Lectura) AS DECIMAL(18, 2)) AS VolumenConsumido,
             CAST((MAX(l.Lectura) - MIN(l.Lectura)) * 100 / v.Volumen_Titulo AS INT) AS Porcentaje
      FROM VW_DATOSGENERALES_ACTIVOS v
      INNER JOIN Master_Lecturas l ON l.Id_Logs = v.Id_Logs
      WHERE YEAR(l.Fecha_Hora) = YEAR(CAST(@FECHA AS DATE)) AND CAST(l.Fecha_Hora AS DATE) <= CAST(@FECHA AS DATE)
          AND v.Volumen_Titulo > 0 AND v.Idprestadora = @IdPrestadora
      GROUP BY v.Id_Logs, v.Serie_Medidor, v.Idtitulo, v.Titular, v.Titulo, v.Volumen_Titulo) p
WHERE Porcentaje >= @LimiteVerde
GO
-- Monthly incidents (DAOJ_IncidenciasMensuales): for each active meter, the days from the first of
-- the month of @Fecha (FI) to @Fecha (FF) with no reading (NOLECTURAS), when they are
-- @LimiteDías or more.
CREATE PROCEDURE [dbo].[SP_NoLecturas_DORLEZO]
    @Fecha NVARCHAR(20),
    @LimiteDías INT
AS
SELECT v.Serie_Medidor AS SERIE_MEDIDOR, v.Id_Logs AS ID_LOG,
       DATEADD(DAY, 1 - DAY(CAST(@Fecha AS DATE)), CAST(@Fecha AS DATE)) AS FI, CAST(@Fecha AS DATE) AS FF,
       DAY(CAST(@Fecha AS DATE)) - COUNT(DISTINCT CAST(l.Fecha_Hora AS DATE)) AS NOLECTURAS
FROM VW_DATOSGENERALES_ACTIVOS v
LEFT JOIN Master_Lecturas l ON l.Id_Logs = v.Id_Logs AND l.Lectura IS NOT NULL
    AND YEAR(l.Fecha_Hora) = YEAR(CAST(@Fecha AS DATE)) AND MONTH(l.Fecha_Hora) = MONTH(CAST(@Fecha AS DATE))
    AND CAST(l.Fecha_Hora AS DATE) <= CAST(@Fecha AS DATE)
GROUP BY v.Serie_Medidor, v.Id_Logs
HAVING DAY(CAST(@Fecha AS DATE)) - COUNT(DISTINCT CAST(l.Fecha_Hora AS DATE)) >= @LimiteDías
GO
-- The same report on the meters of one provider.
CREATE PROCEDURE [dbo].[SP_NoLecturas_CNAxIdPrestadora]
    @Fecha NVARCHAR(20),
    @LimiteDías INT,
    @IdPrestadora INT
AS
SELECT v.Serie_Medidor AS SERIE_MEDIDOR, v.Id_Logs AS ID_LOG,
       DATEADD(DAY, 1 - DAY(CAST(@Fecha AS DATE)), CAST(@Fecha AS DATE)) AS FI, CAST(@Fecha AS DATE) AS FF,
       DAY(CAST(@Fecha AS DATE)) - COUNT(DISTINCT CAST(l.Fecha_Hora AS DATE)) AS NOLECTURAS
FROM VW_DATOSGENERALES_ACTIVOS v
LEFT JOIN Master_Lecturas l ON l.Id_Logs = v.Id_Logs AND l.Lectura IS NOT NULL
    AND YEAR(l.Fecha_Hora) = YEAR(CAST(@Fecha AS DATE)) AND MONTH(l.Fecha_Hora) = MONTH(CAST(@Fecha AS DATE))
    AND CAST(l.Fecha_Hora AS DATE) <= CAST(@Fecha AS DATE)
WHERE v.Idprestadora = @IdPrestadora
GROUP BY v.Serie_Medidor, v.Id_Logs
HAVING DAY(CAST(@Fecha AS DATE)) - COUNT(DISTINCT CAST(l.Fecha_Hora AS DATE)) >= @LimiteDías
GO
-- Failure forecast (DAOJ_PrevisionFallas): for each active meter, the days in a row with no
-- reading (NUMLECT) from its last reading up to @Fecha (FI, FF), graded in NOLECTURAS: ROJO from
-- @limiteRojo days, AMARILLO from @limiteAmarillo, VERDE from @LimiteVerde; meters under
-- @LimiteVerde are left out.
CREATE PROCEDURE [dbo].[SP_NOLecturasConsecutivas]
    @Fecha NVARCHAR(20),
    @limiteRojo INT,
    @limiteAmarillo INT,
    @LimiteVerde INT
AS
SELECT SERIE_MEDIDOR, ID_LOG, FI, FF, NUMLECT,
       CASE WHEN NUMLECT >= @limiteRojo THEN 'ROJO' WHEN NUMLECT >= @limiteAmarillo THEN 'AMARILLO' ELSE 'VERDE' END AS NOLECTURAS
FROM (SELECT v.Serie_Medidor AS SERIE_MEDIDOR, v.Id_Logs AS ID_LOG, MAX(l.Fecha_Hora) AS FI, CAST(@Fecha AS DATE) AS FF,
             DATEDIFF(DAY, MAX(l.Fecha_Hora), CAST(@Fecha AS DATE)) AS NUMLECT
      FROM VW_DATOSGENERALES_ACTIVOS v
      INNER JOIN Master_Lecturas l ON l.Id_Logs = v.Id_Logs
      WHERE l.Lectura IS NOT NULL AND CAST(l.Fecha_Hora AS DATE) <= CAST(@Fecha AS DATE)
      GROUP BY v.Serie_Medidor, v.Id_Logs) u
WHERE NUMLECT >= @LimiteVerde
GO
-- The same report on the meters of one provider.
CREATE PROCEDURE [dbo].[SP_NOLecturasConsecutivasXPrestadora]
    @Fecha NVARCHAR(20),
    @limiteRojo INT,
    @limiteAmarillo INT,
    @LimiteVerde INT,
    @IdPrestadora INT
AS
SELECT SERIE_MEDIDOR, ID_LOG, FI, FF, NUMLECT,
       CASE WHEN NUMLECT >= @limiteRojo THEN 'ROJO' WHEN NUMLECT >= @limiteAmarillo THEN 'AMARILLO' ELSE 'VERDE' END AS NOLECTURAS
FROM (SELECT v.Serie_Medidor AS SERIE_MEDIDOR, v.Id_Logs AS ID_LOG, MAX(l.Fecha_Hora) AS FI, CAST(@Fecha AS DATE) AS FF,
             DATEDIFF(DAY, MAX(l.Fecha_Hora), CAST(@Fecha AS DATE)) AS NUMLECT
      FROM VW_DATOSGENERALES_ACTIVOS v
      INNER JOIN Master_Lecturas l ON l.Id_Logs = v.Id_Logs
      WHERE l.Lectura IS NOT NULL AND CAST(l.Fecha_Hora AS DATE) <= CAST(@Fecha AS DATE) AND v.Idprestadora = @IdPrestadora
      GROUP BY v.Serie_Medidor, v.Id_Logs) u
WHERE NUMLECT >= @LimiteVerde
GO
-- Card changes (DAOJ_ReporteCambioTarjeta): the maintenance events of type @Bandera from
-- @FechaInicial to @FechaFinal (whole days), with the measuring unit's logger, meter and remarks.
CREATE PROCEDURE [dbo].[ReporteMantenimiento]
    @FechaInicial DATETIME,
    @FechaFinal DATETIME,
    @Bandera INT
AS
SELECT ROW_NUMBER() OVER (ORDER BY m.FechaMantenimiento, u.Id_Logs) AS ROWNUMBER, u.Id_Logs, md.Serie_Medidor,
       m.Lectura_Inicial, m.Lectura_Final, m.FechaMantenimiento, m.UsuarioCambio AS Usuario, c.Observaciones
FROM Master_Mantenimiento m
INNER JOIN Master_UnidadMedicion u ON u.IdUM = m.IdUM
INNER JOIN Master_Medidores md ON md.ID_Medidor = u.ID_Medidor
LEFT JOIN Cat_UnidadDeMedicion c ON c.ID_UM = u.Id_UM
WHERE m.Tpo_Evento = @Bandera
    AND CAST(m.FechaMantenimiento AS DATE) BETWEEN CAST(@FechaInicial AS DATE) AND CAST(@FechaFinal AS DATE)
GO
-- The same report on the events of one provider.
CREATE PROCEDURE [dbo].[ReporteMantenimientoXPrestadora]
    @FechaInicial DATETIME,
    @FechaFinal DATETIME,
    @Bandera INT,
    @IdPrestadora INT
AS
SELECT ROW_NUMBER() OVER (ORDER BY m.FechaMantenimiento, u.Id_Logs) AS ROWNUMBER, u.Id_Logs, md.Serie_Medidor,
       m.Lectura_Inicial, m.Lectura_Final, m.FechaMantenimiento, m.UsuarioCambio AS Usuario, c.Observaciones
FROM Master_Mantenimiento m
INNER JOIN Master_UnidadMedicion u ON u.IdUM = m.IdUM
INNER JOIN Master_Medidores md ON md.ID_Medidor = u.ID_Medidor
LEFT JOIN Cat_UnidadDeMedicion c ON c.ID_UM = u.Id_UM
WHERE m.Tpo_Evento = @Bandera AND m.IdPrestadora = @IdPrestadora
    AND CAST(m.FechaMantenimiento AS DATE) BETWEEN CAST(@FechaInicial AS DATE) AND CAST(@FechaFinal AS DATE)
GO
-- Meter changes (DAOJ_ReporteCambioMedidor): the maintenance events of type @Bandera from
-- @FechaInicial to @FechaFinal (whole days): the meter of the event's measuring unit (installed)
-- and the meter of the logger's measuring unit that ended that day (removed), with the titleholder.
CREATE PROCEDURE [dbo].[ReporteMantenimientoV2]
    @FechaInicial DATETIME,
    @FechaFinal DATETIME,
    @Bandera INT
AS
SELECT ROW_NUMBER() OVER (ORDER BY m.FechaMantenimiento, u.Id_Logs) AS CONSECUTIVO, u.Id_Logs AS Id_Log,
       mr.Serie_Medidor AS Serie_Medidor_Retirado, mr.DiametroMedidor AS Diametro_Medidor_Retirado,
       mi.Serie_Medidor AS Serie_Medidor_Instalado, mi.DiametroMedidor AS Diametro_Medidor_Instalado,
       m.Lectura_Inicial, m.Lectura_Final, t.Titular, m.FechaMantenimiento AS Fecha_Mantenimiento, m.IdPrestadora
FROM Master_Mantenimiento m
INNER JOIN Master_UnidadMedicion u ON u.IdUM = m.IdUM
INNER JOIN Master_Medidores mi ON mi.ID_Medidor = u.ID_Medidor
LEFT JOIN Master_UnidadMedicion ur ON ur.Id_Logs = u.Id_Logs AND ur.IdUM <> u.IdUM
    AND CAST(ur.FechaFin AS DATE) = CAST(m.FechaMantenimiento AS DATE)
LEFT JOIN Master_Medidores mr ON mr.ID_Medidor = ur.ID_Medidor
LEFT JOIN (SELECT DISTINCT Id_Logs, Titular FROM VW_DATOSGENERALES_ACTIVOS) t ON t.Id_Logs = u.Id_Logs
WHERE m.Tpo_Evento = @Bandera
    AND CAST(m.FechaMantenimiento AS DATE) BETWEEN CAST(@FechaInicial AS DATE) AND CAST(@FechaFinal AS DATE)
GO
-- The same report on the events of one provider.
CREATE PROCEDURE [dbo].[ReporteMantenimientoV2xPrestadora]
    @FechaInicial DATETIME,
    @FechaFinal DATETIME,
    @Bandera INT,
    @IdPrestadora INT
AS
SELECT ROW_NUMBER() OVER (ORDER BY m.FechaMantenimiento, u.Id_Logs) AS CONSECUTIVO, u.Id_Logs AS Id_Log,
       mr.Serie_Medidor AS Serie_Medidor_Retirado, mr.DiametroMedidor AS Diametro_Medidor_Retirado,
       mi.Serie_Medidor AS Serie_Medidor_Instalado, mi.DiametroMedidor AS Diametro_Medidor_Instalado,
       m.Lectura_Inicial, m.Lectura_Final, t.Titular, m.FechaMantenimiento AS Fecha_Mantenimiento, m.IdPrestadora
FROM Master_Mantenimiento m
INNER JOIN Master_UnidadMedicion u ON u.IdUM = m.IdUM
INNER JOIN Master_Medidores mi ON mi.ID_Medidor = u.ID_Medidor
LEFT JOIN Master_UnidadMedicion ur ON ur.Id_Logs = u.Id_Logs AND ur.IdUM <> u.IdUM
    AND CAST(ur.FechaFin AS DATE) = CAST(m.FechaMantenimiento AS DATE)
LEFT JOIN Master_Medidores mr ON mr.ID_Medidor = ur.ID_Medidor
LEFT JOIN (SELECT DISTINCT Id_Logs, Titular FROM VW_DATOSGENERALES_ACTIVOS) t ON t.Id_Logs = u.Id_Logs
WHERE m.Tpo_Evento = @Bandera AND m.IdPrestadora = @IdPrestadora
    AND CAST(m.FechaMantenimiento AS DATE) BETWEEN CAST(@FechaInicial AS DATE) AND CAST(@FechaFinal AS DATE)
GO
