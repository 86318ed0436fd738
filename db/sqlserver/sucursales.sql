-- sucursales: the branches that src/DAO/General/DaoTBL_SUCURSALES.cs (DaoTbl_Sucursales) reads through BaseDatos.
-- T-SQL batches separated by GO lines. A text filter parameter holding 'T' (todos) matches every row,
-- as DaoTBL_VENTAJAS_BENEFICIOS.SP_GET_TBL_FICHAHISTORICADET sends it. A current branch has Status '1'.

CREATE TABLE Tbl_Sucursales (
    id_suc INT IDENTITY(1,1) PRIMARY KEY,
    Nom_suc NVARCHAR(50),
    Domicilio_suc NVARCHAR(200),
    Deleg_suc NVARCHAR(50),
    Zona_suc NVARCHAR(50),
    Cp_suc NVARCHAR(5),
    Edo_suc NVARCHAR(50),
    Tel1_suc NVARCHAR(20),
    Tel2_suc NVARCHAR(20),
    Tel3_suc NVARCHAR(20),
    pVenta_suc NVARCHAR(50),
    Tipo_suc NVARCHAR(10),
    id_reg NVARCHAR(10),
    Status NVARCHAR(1)
)
GO

CREATE PROCEDURE SP_GET_Tbl_Sucursales @PIN_id_suc NVARCHAR(5), @PIN_Nom_suc NVARCHAR(50), @PIN_Domicilio_suc NVARCHAR(50), @PIN_Deleg_suc NVARCHAR(5), @PIN_Zona_suc NVARCHAR(50), @PIN_Cp_suc NVARCHAR(50), @PIN_Edo_suc NVARCHAR(5), @PIN_Tel1_suc NVARCHAR(50), @PIN_Tel2_suc NVARCHAR(50), @PIN_Tel3_suc NVARCHAR(50), @PIN_pVenta_suc NVARCHAR(50), @PIN_Tipo_suc NVARCHAR(1), @PIN_id_reg NVARCHAR(50), @PIN_Status NVARCHAR(1)
AS
SELECT * FROM Tbl_Sucursales
WHERE (@PIN_id_suc = 'T' OR CAST(id_suc AS NVARCHAR(12)) = @PIN_id_suc)
    AND (@PIN_Nom_suc = 'T' OR Nom_suc = @PIN_Nom_suc)
    AND (@PIN_Domicilio_suc = 'T' OR Domicilio_suc = @PIN_Domicilio_suc)
    AND (@PIN_Deleg_suc = 'T' OR Deleg_suc = @PIN_Deleg_suc)
    AND (@PIN_Zona_suc = 'T' OR Zona_suc = @PIN_Zona_suc)
    AND (@PIN_Cp_suc = 'T' OR Cp_suc = @PIN_Cp_suc)
    AND (@PIN_Edo_suc = 'T' OR Edo_suc = @PIN_Edo_suc)
    AND (@PIN_Tel1_suc = 'T' OR Tel1_suc = @PIN_Tel1_suc)
    AND (@PIN_Tel2_suc = 'T' OR Tel2_suc = @PIN_Tel2_suc)
    AND (@PIN_Tel3_suc = 'T' OR Tel3_suc = @PIN_Tel3_suc)
    AND (@PIN_pVenta_suc = 'T' OR pVenta_suc = @PIN_pVenta_suc)
    AND (@PIN_Tipo_suc = 'T' OR Tipo_suc = @PIN_Tipo_suc)
    AND (@PIN_id_reg = 'T' OR id_reg = @PIN_id_reg)
    AND (@PIN_Status = 'T' OR Status = @PIN_Status)
ORDER BY id_suc;
GO

CREATE PROCEDURE SP_GET_ESTADOS_SucursalesActuales
AS
SELECT DISTINCT Edo_suc FROM Tbl_Sucursales WHERE Status = '1' ORDER BY Edo_suc;
GO

CREATE PROCEDURE SP_GET_ZONAS_SucursalesActuales
AS
SELECT DISTINCT Zona_suc FROM Tbl_Sucursales WHERE Status = '1' ORDER BY Zona_suc;
GO
