-- Pension and holiday pay columns: adds Joined_Pension_Scheme, Pension_Status, Pension_Status_From, Pension_Contribution_Method, Pension_Employee_Percent, Pension_Employer_Percent, Pension_Employee_Amount, Pension_Additional_Amount, Holiday_Paid, Holiday_Enhancement to tblPersonnel where it is not there yet.
IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Joined_Pension_Scheme')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Joined_Pension_Scheme] bit NULL;
    PRINT 'Added tblPersonnel.Joined_Pension_Scheme';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Pension_Status')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Pension_Status] nvarchar(255) NULL;
    PRINT 'Added tblPersonnel.Pension_Status';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Pension_Status_From')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Pension_Status_From] datetime NULL;
    PRINT 'Added tblPersonnel.Pension_Status_From';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Pension_Contribution_Method')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Pension_Contribution_Method] nvarchar(255) NULL;
    PRINT 'Added tblPersonnel.Pension_Contribution_Method';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Pension_Employee_Percent')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Pension_Employee_Percent] float NULL;
    PRINT 'Added tblPersonnel.Pension_Employee_Percent';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Pension_Employer_Percent')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Pension_Employer_Percent] float NULL;
    PRINT 'Added tblPersonnel.Pension_Employer_Percent';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Pension_Employee_Amount')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Pension_Employee_Amount] float NULL;
    PRINT 'Added tblPersonnel.Pension_Employee_Amount';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Pension_Additional_Amount')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Pension_Additional_Amount] float NULL;
    PRINT 'Added tblPersonnel.Pension_Additional_Amount';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Holiday_Paid')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Holiday_Paid] bit NULL;
    PRINT 'Added tblPersonnel.Holiday_Paid';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Holiday_Enhancement')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Holiday_Enhancement] bit NULL;
    PRINT 'Added tblPersonnel.Holiday_Enhancement';
END
GO
