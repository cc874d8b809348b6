-- Personnel_Role column: adds Personnel_Role to tblPersonnel where it is not there yet.
IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Personnel_Role')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Personnel_Role] nvarchar(255) NULL;
    PRINT 'Added tblPersonnel.Personnel_Role';
END
GO
