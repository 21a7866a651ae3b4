CREATE TABLE Loja (IdLoja INTEGER PRIMARY KEY, Nome nvarchar, CNPJ nvarchar, Descricao nvarchar, FlActive bit, UserModified int NOT NULL, DateModified datetime NOT NULL);
CREATE TABLE Cargo (IdCargo INTEGER PRIMARY KEY, Nome nvarchar, IdTempoExperienciar int, FlActive bit, UserModified int NOT NULL, DateModified datetime NOT NULL);
CREATE TABLE Funcionario (IdFuncionario INTEGER PRIMARY KEY, Nome nvarchar NOT NULL, Matricula nvarchar, NomePai nvarchar, NomeMae nvarchar, DtNascimento datetime,
  Nacionalidade nvarchar, Naturalidade nvarchar, IdSexo int, IdEstadoCivil int, NrCPF nvarchar, DtEmissaoCPF datetime, NrRG nvarchar, NrPisNrPasep nvarchar,
  NrCTPS nvarchar, SerieCTPS nvarchar, UfCTPS nvarchar, DtEmissaoCTPS datetime, NrTituloEleitoral nvarchar, NrCertificadoReservista nvarchar, NrCNH nvarchar,
  IdCategoriaHabilitacao int, DtPrimeiraCNH datetime, DtVencimentoCNH datetime, NrTelefone nvarchar, NrCelular nvarchar, Email nvarchar, Cep nvarchar,
  Logradouro nvarchar, Numero nvarchar, Bairro nvarchar, Cidade nvarchar, IdEstado int, Banco nvarchar, Agencia nvarchar, Conta nvarchar, IdTipoConta int,
  IdLoja int NOT NULL, IdCargo int NOT NULL, SalarioBase decimal, DtAdmissao datetime NOT NULL, DtDemissao datetime, Efetivado bit NOT NULL,
  FimPrimeiroPeriodoExperiencia datetime, FimSegundoPeriodoExperiencia datetime, FimTerceiroPeriodoExperiencia datetime, DtCienteVencExperiencia datetime,
  UserCienteVencExperiencia int, FlActive bit, UserModified int NOT NULL, DateModified datetime NOT NULL);
CREATE TABLE Documento (IdDocumento INTEGER PRIMARY KEY, IdFuncionario int NOT NULL, Nome nvarchar, Caminho nvarchar,
  FlActive bit, UserModified int NOT NULL, DateModified datetime NOT NULL);
CREATE TABLE Profile (IdProfile INTEGER PRIMARY KEY, Name nvarchar, FlActive bit, UserModified int NOT NULL, DateModified datetime NOT NULL);
CREATE TABLE User (IdUser INTEGER PRIMARY KEY, IdProfile int NOT NULL);
CREATE TABLE Form (IdForm INTEGER PRIMARY KEY, Name nvarchar, Descricao nvarchar, Icon nvarchar, FlActive bit, UserModified int NOT NULL, DateModified datetime NOT NULL);
CREATE TABLE ConfigurationSystem (IdConfigurationSystem INTEGER PRIMARY KEY, Name nvarchar, ColorSystem nvarchar);
CREATE TABLE Product (IdProduct INTEGER PRIMARY KEY, Name nvarchar, FlActive bit, UserModified int NOT NULL, DateModified datetime NOT NULL);
CREATE TABLE ProductType (IdProductType INTEGER PRIMARY KEY, Name nvarchar, FlActive bit, UserModified int NOT NULL, DateModified datetime NOT NULL);
CREATE TABLE MAP (IdMap INTEGER PRIMARY KEY, Name nvarchar, FlActive bit, UserModified int NOT NULL, DateModified datetime NOT NULL);
CREATE TABLE PAGE (IdPage INTEGER PRIMARY KEY, IdMap int NOT NULL, Name nvarchar, FlActive bit, UserModified int NOT NULL, DateModified datetime NOT NULL);
INSERT INTO ConfigurationSystem (Name, ColorSystem) VALUES ('CORE', '#1E88E5');
