-- tblDelegatedTasks: creates tblDelegatedTasks where it is not there yet.
IF OBJECT_ID('dbo.tblDelegatedTasks', 'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[tblDelegatedTasks] (
        [Task_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        [Assigned_To] int NULL,
        [Cancelled_On] datetime NULL,
        [Completed_On] datetime NULL,
        [Delegated_By] int NULL,
        [Progress] nvarchar(255) NULL,
        [Completed_By] int NULL,
        [Completion_Note] nvarchar(max) NULL,
        [Delegated_By_Company] nvarchar(255) NULL,
        [Delegated_By_Logon] nvarchar(255) NULL,
        [Delegated_By_Name] nvarchar(255) NULL,
        [Delegated_On] datetime NULL,
        [Detail] nvarchar(max) NULL,
        [Due_On] datetime NULL,
        [Priority] nvarchar(255) NULL,
        [Summary] nvarchar(max) NULL,
        [Cancelled_By] int NULL
    );
    PRINT 'Created tblDelegatedTasks';
END
GO
