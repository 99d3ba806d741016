CREATE TABLE [dbo].[StudentRegistration] (
    [RegistrationNumber]      VARCHAR (100)  NOT NULL,
    [StudentName]             VARCHAR (100)  NOT NULL,
    [StudentAddress]          VARCHAR (1000) NOT NULL,
    [ContactNumber]           BIGINT         NOT NULL,
    [DateOfBirth]             VARCHAR (25)   NOT NULL,
    [Qualification]           VARCHAR (20)   NOT NULL,
    [CourseEnrolled]          VARCHAR (30)   NOT NULL,
    [CourseDuration]          VARCHAR (50)   NOT NULL,
    [CourseFee]               BIGINT         NOT NULL,
    [FirstInstallment]        BIGINT         NOT NULL,
    [FirstInstallmentStatus]  VARCHAR (15)   NULL,
    [SecondInstallment]       BIGINT         NOT NULL,
    [SecondInstallmentStatus] VARCHAR (15)   NULL,
    [BalanceFees]             BIGINT         NULL,
    PRIMARY KEY ([RegistrationNumber])
);
