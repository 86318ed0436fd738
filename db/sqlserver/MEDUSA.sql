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

GO

-- == Alarms, logs, searches, stored-procedure reports (issue 8) ==

GO
