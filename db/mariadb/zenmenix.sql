-- MariaDB schema of the ZenmeNix DAOs (src/ZenmeNix/DAO) and the SIGEE DAOs (src/SIGEE/DAO, src/DAO/SIGEE):
-- the tables with the columns their SQL names, and those that the Sigee and Torrinia DAOs (src/Torrinia/DAO,
-- src/DAO/AnexoTarefaDAO.cs, src/DAO/DocumentoDAO.cs) add; their own tables are in torrinia.sql. Keys that the DAOs leave out of an INSERT are AUTO_INCREMENT.

CREATE TABLE usuario (
    CodUsu INT AUTO_INCREMENT PRIMARY KEY,
    LoginUsu VARCHAR(60),
    SenhaUsu VARCHAR(60) BINARY,
    CodPerfil INT,
    DtHrInclusaoUsu DATETIME,
    FlagAtivoUsu INT,
    CodEmpr INT,
    LatitudeEnd VARCHAR(20),
    LongitudeEnd VARCHAR(20),
    LogradouroPadraoInicio VARCHAR(255),
    LatidudeLogIni VARCHAR(20),
    LogitudeLogIni VARCHAR(20),
    LogradouroPadraoFim VARCHAR(255),
    LatidudeLogFim VARCHAR(20),
    LogitudeLogFim VARCHAR(20),
    -- No insert sets the battery; a user has reported none (0) until the app does.
    PorcentagemBateria DOUBLE NOT NULL DEFAULT 0,
    DtHrUtimaAtualizacao DATETIME
);

CREATE TABLE funcionario (
    CodFunc INT AUTO_INCREMENT PRIMARY KEY,
    NomeFunc VARCHAR(100),
    CodUsu INT,
    CodEmpr INT,
    FlagApp INT NOT NULL DEFAULT 0,
    NumeroEmei VARCHAR(30),
    Tel1Func VARCHAR(20),
    CpfFunc VARCHAR(14),
    CodCargo INT,
    CodGestorFunc INT,
    FlagAtivoFunc INT,
    DtHrCadFunc DATETIME
);

CREATE TABLE acessosistema (
    CodUsu INT,
    HoraInicio DATETIME,
    HoraFim DATETIME,
    Domingo INT,
    Segunda INT,
    Terca INT,
    Quarta INT,
    Quinta INT,
    Sexta INT,
    Sabado INT
);

CREATE TABLE almoxarifado (
    CodAlm INT AUTO_INCREMENT PRIMARY KEY,
    NomeAlm VARCHAR(60),
    CodEmpr INT,
    FlagAtivoAlm INT
);

CREATE TABLE catproduto (
    CodCatProd INT AUTO_INCREMENT PRIMARY KEY,
    NomeCatProd VARCHAR(60),
    CodEmpr INT,
    FlagAtivoCat INT
);

CREATE TABLE produto (
    CodProd INT AUTO_INCREMENT PRIMARY KEY,
    NumProd INT,
    NomProd VARCHAR(100),
    PrecoPadrao DECIMAL(15,2),
    UnidMedida VARCHAR(6),
    PercIcms DECIMAL(7,2),
    PercIpi DECIMAL(7,2),
    PesoLiqProd DECIMAL(15,3),
    PesoBrutoProd DECIMAL(15,3),
    CodAlmSaida INT,
    CodCatProd INT,
    CodBarProd VARCHAR(30),
    QtdMinEstoque DECIMAL(15,3),
    CodEmpr INT,
    FlagAtivoProd INT
);

CREATE TABLE estoquesaldo (
    CodProd INT,
    CodAlm INT,
    saldoFisico DECIMAL(15,3),
    saldoDisp DECIMAL(15,3),
    saldoReserv DECIMAL(15,3)
);

CREATE TABLE condicaopgto (
    CodCondPgto INT AUTO_INCREMENT PRIMARY KEY,
    DescrCondPgto VARCHAR(60),
    CodEmpr INT,
    ValorMinimo DECIMAL(15,2),
    AcrescFinanc DECIMAL(7,2),
    DesFinanc DECIMAL(7,2),
    FlagAtivoCondPgto INT
);

CREATE TABLE tes (
    CodTes INT AUTO_INCREMENT PRIMARY KEY,
    CodEmpr INT,
    TipoTes VARCHAR(1),
    DescrFinTes VARCHAR(60)
);

-- The client of both ZenmeNix (NumCli ... NumApp) and SIGEE (LatitudeEnd, LongitudeEnd, CodFunc, Email).
CREATE TABLE cliente (
    CodCli INT AUTO_INCREMENT PRIMARY KEY,
    NumCli INT,
    RazaoCli VARCHAR(100),
    NReduzCli VARCHAR(60),
    CodCondPgto INT,
    CodVend1 INT,
    DDDTel1Cli VARCHAR(3),
    Tel1Cli VARCHAR(20),
    TpPessoaCli VARCHAR(1),
    CGCCPFCli VARCHAR(20),
    IECli VARCHAR(20),
    LogrEnd VARCHAR(100),
    NumEnd VARCHAR(10),
    ComplEnd VARCHAR(60),
    BairroEnd VARCHAR(60),
    CidadeEnd VARCHAR(60),
    CodUF VARCHAR(2),
    CEP VARCHAR(9),
    FlagAtivoCli INT,
    CodEmpr INT,
    DtHrCadCli DATETIME,
    ObsCli VARCHAR(255),
    EmailNFeCli VARCHAR(100),
    NumApp INT,
    DtHrAtualizaCli DATETIME,
    LatitudeEnd VARCHAR(20),
    LongitudeEnd VARCHAR(20),
    CodFunc INT,
    Email VARCHAR(100)
);

CREATE TABLE pedidovenda (
    CodPed INT AUTO_INCREMENT PRIMARY KEY,
    NumPed INT,
    CodCli INT,
    CodStatus INT,
    CodCondPgto INT,
    DtHrEntregPed DATETIME,
    DtHrCadPed DATETIME,
    CodFuncCadPed INT,
    CodVend1 INT,
    SubTotalPed DECIMAL(15,2),
    TotalPed DECIMAL(15,2),
    VFretPed DECIMAL(15,2),
    ValOutrasDesp DECIMAL(15,2),
    CodEmpr INT,
    CodTransp INT,
    ObsInterna VARCHAR(255),
    CodTes INT,
    NumPedApp INT,
    Imei VARCHAR(30),
    DtHrAtualizaPed DATETIME
);

CREATE TABLE pedidovendaitem (
    CodProd INT,
    CodPed INT,
    CodAlmSaida INT,
    Qtditem DECIMAL(15,3),
    PrecoItem DECIMAL(15,2),
    SubTotalItem DECIMAL(15,2),
    TotalItem DECIMAL(15,2),
    CodTes INT,
    NumPedApp INT,
    Imei VARCHAR(30),
    CodVend1 INT,
    DtHrAtualizaItem DATETIME
);

CREATE TABLE historicolocalizacao (
    codHistorico INT AUTO_INCREMENT PRIMARY KEY,
    Latitude VARCHAR(20),
    Longitude VARCHAR(20),
    Bateria VARCHAR(10),
    DtHrHistorico DATETIME,
    CodEmpr INT,
    CodUsu INT,
    Endereco VARCHAR(255)
);

CREATE TABLE tarefa (
    CodTarefa INT AUTO_INCREMENT PRIMARY KEY,
    DescricaoTarefa VARCHAR(255),
    CodCli INT,
    FlagFinalizadaTarefa INT,
    DtHrCadTarefa DATETIME,
    DtHrCheckIn DATETIME,
    DtHrCheckOut DATETIME,
    DescricaoServico VARCHAR(255),
    Observacoes VARCHAR(255),
    CodFunc INT,
    CodEmpr INT,
    LatitudeCheckIn DOUBLE,
    LongitudeCheckIn DOUBLE,
    LatitudeCheckOut DOUBLE,
    LongitudeCheckOut DOUBLE,
    Distancia DOUBLE
);

CREATE TABLE trajetotarefa (
    CodTarefa INT,
    LogradouroInicial VARCHAR(255),
    LatitudeLogIni DOUBLE,
    LongitudeLogIni DOUBLE,
    LogradouroFinal VARCHAR(255),
    LatitudeLogFin DOUBLE,
    LongitudeLogFin DOUBLE,
    Km DOUBLE
);

CREATE TABLE anexostarefas (
    CodAnexo INT AUTO_INCREMENT PRIMARY KEY,
    CodTarefa INT,
    NomeDocumento VARCHAR(255),
    UrlDoc VARCHAR(255),
    DocBin LONGBLOB,
    CodReembolso INT
);

CREATE TABLE reembolso (
    CodReembolso INT AUTO_INCREMENT PRIMARY KEY,
    CodTarefa INT,
    CodCliente INT,
    Kilometragem DOUBLE,
    Situacao INT,
    DtHrCadReembolso DATETIME,
    CodFunc INT,
    CodEmpr INT
);

CREATE TABLE tipodespesa (
    CodTipoDespesa INT AUTO_INCREMENT PRIMARY KEY,
    NomeDespesa VARCHAR(60),
    FlagAtivoTipoDespesa INT,
    DtHrCadTipoDespesa DATETIME,
    CodEmpr INT
);

-- FlagAutorizado: no insert sets it; an expense starts unauthorized (0).
CREATE TABLE reembolsodespesa (
    CodReembolsoDespesa INT AUTO_INCREMENT PRIMARY KEY,
    CodDespesa INT,
    DtHrCadReembolsoDespesa DATETIME,
    CodEmpr INT,
    Observacao VARCHAR(255),
    ValorDespesa DECIMAL(15,2),
    CodFunc INT,
    QtdKm DOUBLE,
    FlagAutorizado INT NOT NULL DEFAULT 0,
    CodReembolso INT,
    Pago INT,
    LogAcoes TEXT
);

CREATE TABLE tipocliente (
    CodTipoCliente INT AUTO_INCREMENT PRIMARY KEY,
    NomeTipoCliente VARCHAR(60),
    FlagAtivoTipoCliente INT,
    DtHrCadTipoCliente DATETIME,
    CodEmpr INT
);
