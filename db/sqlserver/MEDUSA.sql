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

GO

-- == Meters, measuring units, installations, readings, maintenance (issue 6) ==

GO

-- == Views (issue 7) ==

GO

-- == Alarms, logs, searches, stored-procedure reports (issue 8) ==

GO
