-- MariaDB schema of the tables that only the Sigee and Torrinia DAOs (src/Torrinia/DAO, src/DAO/DocumentoDAO.cs)
-- use; the tables they share with the ZenmeNix DAOs are in zenmenix.sql. Keys that the DAOs leave out of an INSERT
-- are AUTO_INCREMENT.

CREATE TABLE anexoreembolso (
    AnexoReembolso INT AUTO_INCREMENT PRIMARY KEY,
    CodReembolso INT,
    NomeAnexo VARCHAR(255),
    UrlAnexo VARCHAR(255),
    AnexoBin LONGBLOB
);

CREATE TABLE cargo (
    CodCargo INT AUTO_INCREMENT PRIMARY KEY,
    NomeCargo VARCHAR(60),
    DtHrCadCargo DATETIME,
    FlagAtivoCargo INT,
    PossuiSupervisor INT,
    CodEmpr INT
);

CREATE TABLE empresa (
    CodEmpr INT AUTO_INCREMENT PRIMARY KEY,
    CNPJEmpr VARCHAR(20),
    RazaoEmpr VARCHAR(100),
    NReduzEmpr VARCHAR(60),
    Tel1Empr VARCHAR(20),
    LogrEndEmpr VARCHAR(100),
    NumEndEmpr VARCHAR(10),
    ComplEndEmpr VARCHAR(60),
    BairroEndEmpr VARCHAR(60),
    CidadeEndEmpr VARCHAR(60),
    CodUFEmpr VARCHAR(2),
    CEPEmpr VARCHAR(9),
    EmailEmpr VARCHAR(100),
    FlagAtivoEmpr INT,
    FlagMatriz INT,
    CodEmprMatriz INT,
    QtdUsers INT,
    DtHrCadEmpr DATETIME,
    PrecoPadraoKm DECIMAL(15,2),
    ServidorSmtp VARCHAR(100),
    Porta INT,
    HabilitaSsl INT,
    UsuarioAutenticacao VARCHAR(100),
    SenhaAutenticacao VARCHAR(100)
);

CREATE TABLE perfil (
    CodPerfil INT AUTO_INCREMENT PRIMARY KEY,
    NomPerfil VARCHAR(60),
    FlagAtivoPerfil INT,
    DtHrCadPerfil DATETIME
);

-- Ativo: the insert does not set it; a new reason starts active (1).
CREATE TABLE tarefamotivo (
    CodTarefaMotivo INT AUTO_INCREMENT PRIMARY KEY,
    CodEmp INT,
    Descricao VARCHAR(255),
    Ativo INT NOT NULL DEFAULT 1,
    DtCreate DATETIME,
    DtUpdate DATETIME
);
