-- tblPersonnelDataDisclosureLog: creates tblPersonnelDataDisclosureLog where it is not there yet.
IF OBJECT_ID('dbo.tblPersonnelDataDisclosureLog', 'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[tblPersonnelDataDisclosureLog] (
        [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        [Personnel_ID] int NULL,
        [Produced_By] nvarchar(255) NULL,
        [Produced_On] datetime NULL,
        [Folder] nvarchar(max) NULL
    );
    PRINT 'Created tblPersonnelDataDisclosureLog';
END
GO
