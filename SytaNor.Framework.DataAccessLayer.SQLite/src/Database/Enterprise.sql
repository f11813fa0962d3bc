-- Schema of the local SQLite database (Enterprise.db3). The build makes the empty database from
-- this file; SQLiteDataProvider.UpgradeDataBase runs it on an existing one and adds the columns
-- it lacks. Columns read with GetString are NOT NULL; GetBoolean columns are BOOLEAN and
-- GetDateTime columns DATETIME.

-- Address book: one row per contact, CodiceRubrica is the contacts folder (TreeViewData.NodeName).
CREATE TABLE IF NOT EXISTS Rubrica (
  ID              INTEGER PRIMARY KEY AUTOINCREMENT,
  CodiceUtente    VARCHAR(50)  NOT NULL UNIQUE,
  Nome            VARCHAR(255) NOT NULL DEFAULT '',
  Cognome         VARCHAR(255) NOT NULL DEFAULT '',
  RagioneSociale  VARCHAR(255) NOT NULL DEFAULT '',
  Note            VARCHAR(100) NOT NULL DEFAULT '',
  Numerofisso     VARCHAR(20)  NOT NULL DEFAULT '',
  Cellulare       VARCHAR(20)  NOT NULL DEFAULT '',
  Fax             VARCHAR(20)  NOT NULL DEFAULT '',
  Indirizzo       VARCHAR(50)  NOT NULL DEFAULT '',
  CAP             VARCHAR(5)   NOT NULL DEFAULT '',
  Comune          VARCHAR(100) NOT NULL DEFAULT '',
  Provincia       VARCHAR(2)   NOT NULL DEFAULT '',
  Stato           VARCHAR(100) NOT NULL DEFAULT '',
  Email           VARCHAR(255) NOT NULL DEFAULT '',
  PartitaIVA      VARCHAR(20)  NOT NULL DEFAULT '',
  CodiceFiscale   VARCHAR(20)  NOT NULL DEFAULT '',
  CodiceRubrica   VARCHAR(50)  NOT NULL DEFAULT '',
  NumeroVoip      VARCHAR(50)  NOT NULL DEFAULT '',
  Privato         BOOLEAN      NOT NULL DEFAULT 0
);

-- Custom contact fields, one row per contact and field name.
CREATE TABLE IF NOT EXISTS RubricaDinamica (
  CodiceUtente  VARCHAR(50)  NOT NULL,
  NomeCampo     VARCHAR(100) NOT NULL,
  Valore        VARCHAR(100),
  PRIMARY KEY (CodiceUtente, NomeCampo)
);

-- Folder tree; the root has a NULL ParentName.
CREATE TABLE IF NOT EXISTS TreeViewData (
  ParentName    VARCHAR(100),
  NodeName      VARCHAR(100) NOT NULL,
  DisplayName   VARCHAR(100),
  NodeImage     VARCHAR(50),
  Selectedimage VARCHAR(50)
);

-- Sent messages: one row per recipient; IDDestinatario is Rubrica.CodiceUtente or '0'.
CREATE TABLE IF NOT EXISTS SentSMS (
  ID                      INTEGER PRIMARY KEY AUTOINCREMENT,
  Mittente                VARCHAR(20)   NOT NULL,
  Destinatario            VARCHAR(20)   NOT NULL,
  Messaggio               TEXT          NOT NULL,
  Tipologia               VARCHAR(20)   NOT NULL,
  Inviato                 DATETIME      NOT NULL,
  DeliveryTime            DATETIME,
  CodiceSMS               VARCHAR(50)   NOT NULL,
  CodiceSpedizione        VARCHAR(50),
  CodiceSpedizioneSytaNor VARCHAR(50),
  Risultato               VARCHAR(1000) NOT NULL,
  IDDestinatario          VARCHAR(50)   NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS SentMMS (
  ID                      INTEGER PRIMARY KEY AUTOINCREMENT,
  destinatario            VARCHAR(20)   NOT NULL,
  oggetto                 VARCHAR(25)   NOT NULL,
  messaggio               TEXT          NOT NULL,
  audiofiles              TEXT          NOT NULL,
  imagefiles              TEXT          NOT NULL,
  codicemms               VARCHAR(50)   NOT NULL,
  codicespedizione        VARCHAR(50)   NOT NULL,
  inviato                 DATETIME      NOT NULL,
  deliverytime            DATETIME,
  codicespedizionesytanor VARCHAR(50),
  risultato               VARCHAR(1000) NOT NULL,
  IDDestinatario          VARCHAR(50)   NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS SentFAX (
  ID                      INTEGER PRIMARY KEY AUTOINCREMENT,
  NomeMittente            VARCHAR(50)   NOT NULL,
  FaxMittente             VARCHAR(50)   NOT NULL,
  Destinatario            VARCHAR(20)   NOT NULL,
  ElencoFile              TEXT          NOT NULL,
  Inviato                 DATETIME      NOT NULL,
  DeliveryTime            DATETIME,
  CodiceFAX               VARCHAR(50)   NOT NULL,
  CodiceSpedizione        VARCHAR(50)   NOT NULL,
  CodiceSpedizioneSytaNor VARCHAR(50),
  Risultato               VARCHAR(1000) NOT NULL,
  IDDestinatario          VARCHAR(50)   NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS SentLetter (
  ID                          INTEGER PRIMARY KEY AUTOINCREMENT,
  MittenteNome                VARCHAR(255)  NOT NULL,
  MittenteCognome             VARCHAR(255)  NOT NULL,
  MittenteRagioneSociale      VARCHAR(255)  NOT NULL,
  MittenteIndirizzo           VARCHAR(255)  NOT NULL,
  MittenteCAP                 VARCHAR(5)    NOT NULL,
  MittenteComune              VARCHAR(100)  NOT NULL,
  MittenteProvincia           VARCHAR(2)    NOT NULL,
  MittenteStato               VARCHAR(100)  NOT NULL,
  TestoPrimaPagina            VARCHAR(3200) NOT NULL,
  DestinatarioNome            VARCHAR(255)  NOT NULL,
  DestinatarioCognome         VARCHAR(255)  NOT NULL,
  DestinatarioRagioneSociale  VARCHAR(255)  NOT NULL,
  DestinatarioIndirizzo       VARCHAR(255)  NOT NULL,
  DestinatarioCAP             VARCHAR(5)    NOT NULL,
  DestinatarioComune          VARCHAR(100)  NOT NULL,
  DestinatarioProvincia       VARCHAR(2)    NOT NULL,
  DestinatarioStato           VARCHAR(100)  NOT NULL,
  FronteRetro                 BOOLEAN       NOT NULL,
  Colori                      BOOLEAN       NOT NULL,
  Affrancatura                VARCHAR(20)   NOT NULL,
  MailMerge                   BOOLEAN       NOT NULL,
  Inviato                     DATETIME      NOT NULL,
  DeliveryTime                DATETIME      NOT NULL,
  CodiceLettera               VARCHAR(50)   NOT NULL,
  CodiceSpedizione            VARCHAR(50)   NOT NULL,
  CodiceSpedizioneSytaNor     VARCHAR(50)   NOT NULL,
  Risultato                   VARCHAR(1000) NOT NULL,
  Allegati                    TEXT          NOT NULL,
  IDDestinatario              VARCHAR(50)   NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS SentPhone (
  ID                      INTEGER PRIMARY KEY AUTOINCREMENT,
  Destinatario            VARCHAR(20)   NOT NULL,
  ElencoFile              TEXT          NOT NULL,
  Messaggio               VARCHAR(2000),
  Inviato                 DATETIME      NOT NULL,
  DeliveryTime            DATETIME      NOT NULL,
  CodicePhone             VARCHAR(50)   NOT NULL,
  CodiceSpedizione        VARCHAR(50)   NOT NULL,
  CodiceSpedizioneSytaNor VARCHAR(50)   NOT NULL,
  Risultato               VARCHAR(1000) NOT NULL,
  IDDestinatario          VARCHAR(50)   NOT NULL DEFAULT '0'
);

-- Queue tables
-- Queued messages (EnqueueDataProvider): one row per recipient, each with its own code (the key
-- that SendedDataProvider deletes by once sent); the rows of one message share CodiceSpedizione,
-- its LocalCode. IDDestinatario is Rubrica.CodiceUtente or '0'.
CREATE TABLE IF NOT EXISTS QueueSMS (
  ID               INTEGER PRIMARY KEY AUTOINCREMENT,
  Mittente         VARCHAR(20),
  Destinatario     VARCHAR(20),
  Messaggio        TEXT,
  Tipologia        VARCHAR(20),
  CodiceSMS        VARCHAR(50) NOT NULL,
  CodiceSpedizione VARCHAR(50),
  DeliveryTime     DATETIME,
  IDDestinatario   VARCHAR(50) NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS QueueMMS (
  ID               INTEGER PRIMARY KEY AUTOINCREMENT,
  destinatario     VARCHAR(20),
  oggetto          VARCHAR(25),
  messaggio        TEXT,
  audiofiles       TEXT,
  imagefiles       TEXT,
  CodiceMMS        VARCHAR(50) NOT NULL,
  CodiceSpedizione VARCHAR(50),
  DeliveryTime     DATETIME,
  IDDestinatario   VARCHAR(50) NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS QueueFAX (
  ID               INTEGER PRIMARY KEY AUTOINCREMENT,
  NomeMittente     VARCHAR(50),
  FaxMittente      VARCHAR(50),
  Destinatario     VARCHAR(20),
  ElencoFile       TEXT,
  CodiceFAX        VARCHAR(50) NOT NULL,
  CodiceSpedizione VARCHAR(50),
  DeliveryTime     DATETIME,
  IDDestinatario   VARCHAR(50) NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS QueuePhone (
  ID               INTEGER PRIMARY KEY AUTOINCREMENT,
  Destinatario     VARCHAR(20),
  ElencoFile       TEXT,
  Messaggio        VARCHAR(2000),
  CodicePhone      VARCHAR(50) NOT NULL,
  CodiceSpedizione VARCHAR(50),
  DeliveryTime     DATETIME,
  IDDestinatario   VARCHAR(50) NOT NULL DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS QueueLetter (
  ID                          INTEGER PRIMARY KEY AUTOINCREMENT,
  MittenteNome                VARCHAR(255),
  MittenteCognome             VARCHAR(255),
  MittenteRagioneSociale      VARCHAR(255),
  MittenteIndirizzo           VARCHAR(255),
  MittenteCAP                 VARCHAR(5),
  MittenteComune              VARCHAR(100),
  MittenteProvincia           VARCHAR(2),
  MittenteStato               VARCHAR(100),
  TestoPrimaPagina            VARCHAR(3200),
  DestinatarioNome            VARCHAR(255),
  DestinatarioCognome         VARCHAR(255),
  DestinatarioRagioneSociale  VARCHAR(255),
  DestinatarioIndirizzo       VARCHAR(255),
  DestinatarioCAP             VARCHAR(5),
  DestinatarioComune          VARCHAR(100),
  DestinatarioProvincia       VARCHAR(2),
  DestinatarioStato           VARCHAR(100),
  FronteRetro                 BOOLEAN     NOT NULL DEFAULT 0,
  Colori                      BOOLEAN     NOT NULL DEFAULT 0,
  Affrancatura                VARCHAR(20),
  MailMerge                   BOOLEAN     NOT NULL DEFAULT 0,
  Allegati                    TEXT,
  CodiceLettera               VARCHAR(50) NOT NULL,
  CodiceSpedizione            VARCHAR(50),
  DeliveryTime                DATETIME,
  IDDestinatario              VARCHAR(50) NOT NULL DEFAULT '0'
);
