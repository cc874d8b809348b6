-- Cross_Company_Delegation column: adds Cross_Company_Delegation to tblPersonnel where it is not there yet.
IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Cross_Company_Delegation')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Cross_Company_Delegation] bit NULL;
    PRINT 'Added tblPersonnel.Cross_Company_Delegation';
END
GO
