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

GO

-- == Views (issue 7) ==

GO

-- == Alarms, logs, searches, stored-procedure reports (issue 8) ==

GO
