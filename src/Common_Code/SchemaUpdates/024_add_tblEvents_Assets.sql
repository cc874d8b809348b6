-- Fixed asset to Datekeeper event link: creates tblEvents_Assets where it is not there yet.
IF OBJECT_ID('dbo.tblEvents_Assets', 'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[tblEvents_Assets] (
        [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        [Asset_ID] int NULL
    );
    PRINT 'Created tblEvents_Assets';
END
GO
