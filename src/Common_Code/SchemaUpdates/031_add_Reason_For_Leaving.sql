-- Reason_For_Leaving column: adds Reason_For_Leaving to tblPersonnel where it is not there yet.
IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Reason_For_Leaving')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Reason_For_Leaving] nvarchar(255) NULL;
    PRINT 'Added tblPersonnel.Reason_For_Leaving';
END
GO
