-- MiCasa: the groups of goods (Bic) that src/DAO/Casa/DaoBic.cs queries with the caller's SQL through BaseDatos.
-- T-SQL batches separated by GO lines.

CREATE TABLE Tbl_Bic (
    IdBic INT IDENTITY(1,1) PRIMARY KEY,
    Grupo NVARCHAR(50),
    Descripcion NVARCHAR(100)
)
GO
