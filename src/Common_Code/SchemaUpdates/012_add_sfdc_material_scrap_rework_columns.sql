-- SFDC scrap (remake) and rework columns: adds Remake, Rework to tblSFDCEntries where it is not there yet.
IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblSFDCEntries') AND name = 'Remake')
BEGIN
    ALTER TABLE [dbo].[tblSFDCEntries] ADD [Remake] bit NULL;
    PRINT 'Added tblSFDCEntries.Remake';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblSFDCEntries') AND name = 'Rework')
BEGIN
    ALTER TABLE [dbo].[tblSFDCEntries] ADD [Rework] bit NULL;
    PRINT 'Added tblSFDCEntries.Rework';
END
GO
