-- Flexible hours columns: adds Flexible_Hours, Flexible_Hours_From to tblPersonnel where it is not there yet.
IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Flexible_Hours')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Flexible_Hours] bit NULL;
    PRINT 'Added tblPersonnel.Flexible_Hours';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Flexible_Hours_From')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Flexible_Hours_From] datetime NULL;
    PRINT 'Added tblPersonnel.Flexible_Hours_From';
END
GO
