-- MEDUSA: the water-use catalog that src/DAO/DAOJ reads through DataAccessManager.GetConnection1.
-- T-SQL batches separated by GO lines; tables, views and procedures in their plainest working form.

-- == Catalogs (issue 4) ==

GO

-- == Titles, annexes, uses, supervisors, loggers (issue 5) ==

GO

-- == Meters, measuring units, installations, readings, maintenance (issue 6) ==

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

-- TEMPORARY copy, owned by issue 6 (as its branch defines it; DAOJV_VW_DATOSGENERALES_ACTIVOS reads idoc,
-- idEdo, EStado, idAcuifero and Nom_acui from it, filtered on IdPrestadora and ID_Oc)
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

-- == Alarms, logs, searches, stored-procedure reports (issue 8) ==

GO
