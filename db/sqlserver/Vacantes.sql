-- Vacantes: the job openings that src/DAO/DaoVacantes.cs queries and the applicants (prospectos) that
-- src/DAO/General/DaoProspecto.cs registers, through BaseDatos. T-SQL batches separated by GO lines.

CREATE TABLE Vacantes (
    IdVacante INT IDENTITY(1,1) PRIMARY KEY,
    IdEmpresa INT,
    Puesto NVARCHAR(100),
    Departamento NVARCHAR(50),
    Status INT
)
GO

CREATE TABLE Prospectos (
    IdProspecto INT IDENTITY(1,1) PRIMARY KEY,
    IdEmpresa INT,
    IdVacante INT,
    Nombre NVARCHAR(40),
    App NVARCHAR(30),
    Apm NVARCHAR(30),
    Lada INT,
    Telefono INT,
    Email NVARCHAR(100),
    CV NVARCHAR(100),
    Departamento NVARCHAR(50),
    Banco NVARCHAR(50),
    Experiencia NVARCHAR(10),
    Sueldo NVARCHAR(50),
    Puesto NVARCHAR(100),
    Marcador NVARCHAR(2)
)
GO

CREATE PROCEDURE SP_SET_INSERT_Prospecto @PIN_idEmpresa INT, @PIN_IdVacante INT, @PIN_Nombre NVARCHAR(40), @PIN_App NVARCHAR(30), @PIN_Apm NVARCHAR(30), @PIN_Lada INT, @PIN_Telefono INT, @PIN_Email NVARCHAR(100), @PIN_CV NVARCHAR(100), @PIN_Departamento NVARCHAR(50), @PIN_Banco NVARCHAR(50), @PIN_Experiencia NVARCHAR(10), @PIN_Sueldo NVARCHAR(50), @PIN_Puesto NVARCHAR(100), @PIN_Marcador NVARCHAR(2), @POU_IdProspecto INT OUTPUT
AS
INSERT INTO Prospectos (IdEmpresa, IdVacante, Nombre, App, Apm, Lada, Telefono, Email, CV, Departamento, Banco, Experiencia, Sueldo, Puesto, Marcador)
VALUES (@PIN_idEmpresa, @PIN_IdVacante, @PIN_Nombre, @PIN_App, @PIN_Apm, @PIN_Lada, @PIN_Telefono, @PIN_Email, @PIN_CV, @PIN_Departamento, @PIN_Banco, @PIN_Experiencia, @PIN_Sueldo, @PIN_Puesto, @PIN_Marcador);
SET @POU_IdProspecto = SCOPE_IDENTITY();
GO
