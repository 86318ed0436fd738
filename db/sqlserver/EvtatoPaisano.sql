-- EvtatoPaisano: the vehicles each web site publishes, read by src/DAO/Autos (DaoMarcasSitio, DaoVehiculosPaisano,
-- DaoVehiculosSitio) through BaseDatos. T-SQL batches separated by GO lines. A text filter parameter holding
-- 'T' (todos) matches every row, as DaoTBL_VENTAJAS_BENEFICIOS.SP_GET_TBL_FICHAHISTORICADET sends it.

CREATE TABLE Tbl_Vehiculos (
    CveEvtato INT PRIMARY KEY,
    IdMarca NVARCHAR(5),
    Marca NVARCHAR(50),
    IdModelo NVARCHAR(2),
    Modelo NVARCHAR(50),
    IdVersion NVARCHAR(2),
    Version NVARCHAR(50),
    IdEstilo NVARCHAR(2),
    Estilo NVARCHAR(50),
    Precio DECIMAL(12,2),
    IdSitio NVARCHAR(1),
    ActivoPaisano NVARCHAR(1),
    TipPub NVARCHAR(3),
    Sts NVARCHAR(2),
    Usuario NVARCHAR(15)
)
GO

CREATE PROCEDURE GetMarcasSitio @PIN_SITIO NVARCHAR(1)
AS
SELECT DISTINCT IdMarca, Marca FROM Tbl_Vehiculos
WHERE (@PIN_SITIO = 'T' OR IdSitio = @PIN_SITIO)
ORDER BY Marca;
GO

CREATE PROCEDURE SP_GET_VEHICULOS_03 @PIN_IDMARCA NVARCHAR(5), @PIN_IDSITIO NVARCHAR(1)
AS
SELECT * FROM Tbl_Vehiculos
WHERE (@PIN_IDMARCA = 'T' OR IdMarca = @PIN_IDMARCA)
    AND (@PIN_IDSITIO = 'T' OR IdSitio = @PIN_IDSITIO)
ORDER BY CveEvtato;
GO

CREATE PROCEDURE SP_GET_VEHICULOS_04 @PIN_IDMARCA NVARCHAR(5), @PIN_IDMODELO NVARCHAR(2)
AS
SELECT * FROM Tbl_Vehiculos
WHERE (@PIN_IDMARCA = 'T' OR IdMarca = @PIN_IDMARCA)
    AND (@PIN_IDMODELO = 'T' OR IdModelo = @PIN_IDMODELO)
ORDER BY CveEvtato;
GO

CREATE PROCEDURE SP_GET_VEHICULOS_05 @PIN_IDMARCA NVARCHAR(5), @PIN_IDMODELO NVARCHAR(2), @PIN_IDESTILO NVARCHAR(2), @PIN_CLAVEAUT NVARCHAR(5), @PIN_ACTPAI NVARCHAR(1), @PIN_SITIO NVARCHAR(1)
AS
SELECT * FROM Tbl_Vehiculos
WHERE (@PIN_IDMARCA = 'T' OR IdMarca = @PIN_IDMARCA)
    AND (@PIN_IDMODELO = 'T' OR IdModelo = @PIN_IDMODELO)
    AND (@PIN_IDESTILO = 'T' OR IdEstilo = @PIN_IDESTILO)
    AND (@PIN_CLAVEAUT = 'T' OR CAST(CveEvtato AS NVARCHAR(12)) = @PIN_CLAVEAUT)
    AND (@PIN_ACTPAI = 'T' OR ActivoPaisano = @PIN_ACTPAI)
    AND (@PIN_SITIO = 'T' OR IdSitio = @PIN_SITIO)
ORDER BY CveEvtato;
GO

CREATE PROCEDURE SP_GET_VEHICULOS_10 @PIN_CVEEVTATO NVARCHAR(5)
AS
SELECT * FROM Tbl_Vehiculos
WHERE (@PIN_CVEEVTATO = 'T' OR CAST(CveEvtato AS NVARCHAR(12)) = @PIN_CVEEVTATO)
ORDER BY CveEvtato;
GO

CREATE PROCEDURE SP_GET_VEHICULOS_PAISANO @PIN_IdMarca NVARCHAR(5), @PIN_IdModelo NVARCHAR(2), @PIN_IdVersion NVARCHAR(2), @PIN_Precio NVARCHAR(5), @PIN_IdEstilo NVARCHAR(1), @PIN_CveEvtato INT, @PIN_ActivoPaisano NVARCHAR(5), @PIN_sts NVARCHAR(2), @PIN_Usuario NVARCHAR(15)
AS
SELECT * FROM Tbl_Vehiculos
WHERE (@PIN_IdMarca = 'T' OR IdMarca = @PIN_IdMarca)
    AND (@PIN_IdModelo = 'T' OR IdModelo = @PIN_IdModelo)
    AND (@PIN_IdVersion = 'T' OR IdVersion = @PIN_IdVersion)
    AND (@PIN_Precio = 'T' OR Precio = CAST(@PIN_Precio AS DECIMAL(12,2)))
    AND (@PIN_IdEstilo = 'T' OR IdEstilo = @PIN_IdEstilo)
    AND CveEvtato = @PIN_CveEvtato
    AND (@PIN_ActivoPaisano = 'T' OR ActivoPaisano = @PIN_ActivoPaisano)
    AND (@PIN_sts = 'T' OR Sts = @PIN_sts)
    AND (@PIN_Usuario = 'T' OR Usuario = @PIN_Usuario)
ORDER BY CveEvtato;
GO

CREATE PROCEDURE SP_GET_VehiculosSitioTipPub @PIN_IdSitio NVARCHAR(5), @PIN_TipPub NVARCHAR(3), @PIN_sts NVARCHAR(1)
AS
SELECT * FROM Tbl_Vehiculos
WHERE (@PIN_IdSitio = 'T' OR IdSitio = @PIN_IdSitio)
    AND (@PIN_TipPub = 'T' OR TipPub = @PIN_TipPub)
    AND (@PIN_sts = 'T' OR Sts = @PIN_sts)
ORDER BY CveEvtato;
GO
