-- tblPersonnelAnonymizationLog: creates tblPersonnelAnonymizationLog where it is not there yet.
IF OBJECT_ID('dbo.tblPersonnelAnonymizationLog', 'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[tblPersonnelAnonymizationLog] (
        [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        [Personnel_ID] int NULL,
        [Anonymized_By] nvarchar(255) NULL,
        [Anonymized_On] datetime NULL
    );
    PRINT 'Created tblPersonnelAnonymizationLog';
END
GO
