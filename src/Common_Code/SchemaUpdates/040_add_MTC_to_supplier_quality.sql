-- Supplier MTC requirement: adds MTC_Required to tblSupplierQualityRequirements where it is not there yet.
IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblSupplierQualityRequirements') AND name = 'MTC_Required')
BEGIN
    ALTER TABLE [dbo].[tblSupplierQualityRequirements] ADD [MTC_Required] bit NULL;
    PRINT 'Added tblSupplierQualityRequirements.MTC_Required';
END
GO
