CREATE TABLE messages (
    idmessage INT IDENTITY(1,1) PRIMARY KEY,
    owner NVARCHAR(100) NOT NULL,
    destinyNumber NVARCHAR(200) NOT NULL,
    messageBody NVARCHAR(1000) NOT NULL,
    status INT NOT NULL DEFAULT 0,
    send_tries INT NOT NULL DEFAULT 0,
    postDate DATETIME NOT NULL,
    enqueuedDate DATETIME NOT NULL
);
CREATE TABLE received (
    idreceived INT IDENTITY(1,1) PRIMARY KEY,
    sourceNumber NVARCHAR(200) NOT NULL,
    messageBody NVARCHAR(1000) NOT NULL,
    receiveDate DATETIME NOT NULL
);
CREATE TABLE contacts (
    idcontact INT IDENTITY(1,1) PRIMARY KEY,
    name NVARCHAR(150) NOT NULL,
    number NVARCHAR(50) NOT NULL,
    dateSaved DATETIME NOT NULL
);
CREATE TABLE users (
    iduser INT IDENTITY(1,1) PRIMARY KEY,
    username NVARCHAR(100) NOT NULL,
    password NVARCHAR(100) NOT NULL,
    maxSendPerDay INT NOT NULL DEFAULT 0
);
INSERT INTO users (username, password, maxSendPerDay) VALUES ('admin', 'admin', 0)
