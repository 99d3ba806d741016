-- The database of TestEngineCS: sqlcmd -S (local) -E -i 002_TestEngineCS/TestEnginedb.sql
CREATE DATABASE TestEnginedb
GO
USE TestEnginedb
GO

CREATE TABLE LoginInfo (
    Username VARCHAR (50) NOT NULL PRIMARY KEY,
    Password VARCHAR (16) NOT NULL
)

CREATE TABLE StudentInfo (
    StudId       VARCHAR (50)  NOT NULL PRIMARY KEY,
    StudPassword VARCHAR (16)  NOT NULL,
    StudName     VARCHAR (100) NOT NULL
)

CREATE TABLE ScheduleTest (
    TestCode  VARCHAR (10) NOT NULL PRIMARY KEY,
    StudId    VARCHAR (50) NOT NULL,
    TestTable VARCHAR (20) NOT NULL,
    TestDate  VARCHAR (10) NOT NULL
)

CREATE TABLE Marks (
    StudId   VARCHAR (50) NOT NULL,
    TestCode VARCHAR (10) NOT NULL,
    TestName VARCHAR (20) NOT NULL,
    TestDate VARCHAR (10) NOT NULL,
    Marks    INT          NOT NULL
)

CREATE TABLE Cpp_Test (
    Qid           INT IDENTITY (1, 1) NOT NULL PRIMARY KEY,
    Question      VARCHAR (1000) NOT NULL,
    Option1       VARCHAR (500)  NOT NULL,
    Option2       VARCHAR (500)  NOT NULL,
    Option3       VARCHAR (500)  NOT NULL,
    Option4       VARCHAR (500)  NOT NULL,
    CorrectOption VARCHAR (500)  NOT NULL
)

CREATE TABLE Java_Test (
    Qid           INT IDENTITY (1, 1) NOT NULL PRIMARY KEY,
    Question      VARCHAR (1000) NOT NULL,
    Option1       VARCHAR (500)  NOT NULL,
    Option2       VARCHAR (500)  NOT NULL,
    Option3       VARCHAR (500)  NOT NULL,
    Option4       VARCHAR (500)  NOT NULL,
    CorrectOption VARCHAR (500)  NOT NULL
)

CREATE TABLE Asp_Test (
    Qid           INT IDENTITY (1, 1) NOT NULL PRIMARY KEY,
    Question      VARCHAR (1000) NOT NULL,
    Option1       VARCHAR (500)  NOT NULL,
    Option2       VARCHAR (500)  NOT NULL,
    Option3       VARCHAR (500)  NOT NULL,
    Option4       VARCHAR (500)  NOT NULL,
    CorrectOption VARCHAR (500)  NOT NULL
)

INSERT INTO LoginInfo (Username, Password) VALUES ('admin', 'admin123')
GO
