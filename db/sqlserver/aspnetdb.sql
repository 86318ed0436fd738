-- aspnetdb: the web site's membership catalog. DAOJ_BitacoraAccesos reads its access log by the
-- three-part name [aspnetdb].[dbo].[BitacoraAcceso] from a MEDUSA connection.
-- T-SQL batches separated by GO lines; tables in their plainest working form.

CREATE TABLE [dbo].[BitacoraAcceso] (
    UserName NVARCHAR(256) NOT NULL,
    TipoCierreSesion NVARCHAR(50) NULL,
    Fecha_Cierre DATETIME NULL,
    Fecha_Inicio DATETIME NOT NULL
)
GO
