-- Non_Personnel_Account column: adds Non_Personnel_Account to tblPersonnel where it is not there yet.
IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Non_Personnel_Account')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Non_Personnel_Account] bit NULL;
    PRINT 'Added tblPersonnel.Non_Personnel_Account';
END
GO
