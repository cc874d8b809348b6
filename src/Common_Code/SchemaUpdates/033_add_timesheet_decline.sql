-- Timesheet decline columns: adds Declined, Declined_By, Date_Declined, Decline_Reason to tblAuthorisedLockedClockingSFDCPeriods where it is not there yet.
IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblAuthorisedLockedClockingSFDCPeriods') AND name = 'Declined')
BEGIN
    ALTER TABLE [dbo].[tblAuthorisedLockedClockingSFDCPeriods] ADD [Declined] bit NULL;
    PRINT 'Added tblAuthorisedLockedClockingSFDCPeriods.Declined';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblAuthorisedLockedClockingSFDCPeriods') AND name = 'Declined_By')
BEGIN
    ALTER TABLE [dbo].[tblAuthorisedLockedClockingSFDCPeriods] ADD [Declined_By] nvarchar(255) NULL;
    PRINT 'Added tblAuthorisedLockedClockingSFDCPeriods.Declined_By';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblAuthorisedLockedClockingSFDCPeriods') AND name = 'Date_Declined')
BEGIN
    ALTER TABLE [dbo].[tblAuthorisedLockedClockingSFDCPeriods] ADD [Date_Declined] datetime NULL;
    PRINT 'Added tblAuthorisedLockedClockingSFDCPeriods.Date_Declined';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblAuthorisedLockedClockingSFDCPeriods') AND name = 'Decline_Reason')
BEGIN
    ALTER TABLE [dbo].[tblAuthorisedLockedClockingSFDCPeriods] ADD [Decline_Reason] nvarchar(max) NULL;
    PRINT 'Added tblAuthorisedLockedClockingSFDCPeriods.Decline_Reason';
END
GO
