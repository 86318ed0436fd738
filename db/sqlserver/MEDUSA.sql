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

-- == Titles, annexes, uses, supervisors, loggers (issue 5) ==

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
-- TEMPORARY copy, owned by issue 4
CREATE TABLE Cat_Estatus (
    ID_Estatus INT NOT NULL PRIMARY KEY,
    Descripcion NVARCHAR(100) NULL
)
GO
-- TEMPORARY copy, owned by issue 5
CREATE TABLE Master_Aprovechamientos (
    IdAprovechamiento INT NOT NULL,
    IdUM INT NULL,
    IdPrestadora INT NULL
)

GO

-- == Views (issue 7) ==

GO

-- == Alarms, logs, searches, stored-procedure reports (issue 8) ==

GO
