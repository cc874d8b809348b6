-- tblTimesheetFortnightPrintData: creates tblTimesheetFortnightPrintData where it is not there yet.
IF OBJECT_ID('dbo.tblTimesheetFortnightPrintData', 'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[tblTimesheetFortnightPrintData] (
        [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        [Print_ID] nvarchar(255) NULL,
        [Clock_No] int NULL,
        [Personnel_Name] nvarchar(255) NULL,
        [Week_Ending] datetime NULL,
        [Hours_Worked] float NULL,
        [Overtime_Hours] float NULL,
        [Holiday_Hours] float NULL,
        [Sick_Paid_Hours] float NULL,
        [Sick_Unpaid_Hours] float NULL,
        [Absence_Paid_Hours] float NULL,
        [Absence_Unpaid_Hours] float NULL
    );
    PRINT 'Created tblTimesheetFortnightPrintData';
END
GO
