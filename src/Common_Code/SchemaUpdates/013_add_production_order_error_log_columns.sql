-- Production order error log columns: adds PRO_ID, Logged_On to tblErrorLogs where it is not there yet.
IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblErrorLogs') AND name = 'PRO_ID')
BEGIN
    ALTER TABLE [dbo].[tblErrorLogs] ADD [PRO_ID] int NULL;
    PRINT 'Added tblErrorLogs.PRO_ID';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblErrorLogs') AND name = 'Logged_On')
BEGIN
    ALTER TABLE [dbo].[tblErrorLogs] ADD [Logged_On] datetime NULL;
    PRINT 'Added tblErrorLogs.Logged_On';
END
GO
