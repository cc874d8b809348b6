-- Payroll basis columns: adds Tax_Basis, Starter_Declaration, NI_Category, Director, Director_Appointed_On, Director_NI_Method, Student_Loan_Plan, Postgraduate_Loan to tblPersonnel where it is not there yet.
IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Tax_Basis')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Tax_Basis] nvarchar(255) NULL;
    PRINT 'Added tblPersonnel.Tax_Basis';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Starter_Declaration')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Starter_Declaration] nvarchar(255) NULL;
    PRINT 'Added tblPersonnel.Starter_Declaration';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'NI_Category')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [NI_Category] nvarchar(255) NULL;
    PRINT 'Added tblPersonnel.NI_Category';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Director')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Director] bit NULL;
    PRINT 'Added tblPersonnel.Director';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Director_Appointed_On')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Director_Appointed_On] datetime NULL;
    PRINT 'Added tblPersonnel.Director_Appointed_On';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Director_NI_Method')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Director_NI_Method] nvarchar(255) NULL;
    PRINT 'Added tblPersonnel.Director_NI_Method';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Student_Loan_Plan')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Student_Loan_Plan] nvarchar(255) NULL;
    PRINT 'Added tblPersonnel.Student_Loan_Plan';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblPersonnel') AND name = 'Postgraduate_Loan')
BEGIN
    ALTER TABLE [dbo].[tblPersonnel] ADD [Postgraduate_Loan] bit NULL;
    PRINT 'Added tblPersonnel.Postgraduate_Loan';
END
GO
