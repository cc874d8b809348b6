-- Notification tables: creates tblNotifications where it is not there yet.
IF OBJECT_ID('dbo.tblNotifications', 'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[tblNotifications] (
        [Notification_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        [Raised_On] datetime NULL,
        [Audience] nvarchar(255) NULL,
        [Category] nvarchar(255) NULL,
        [Summary] nvarchar(max) NULL,
        [Detail] nvarchar(max) NULL,
        [Raised_By] int NULL,
        [Reference] nvarchar(255) NULL
    );
    PRINT 'Created tblNotifications';
END
GO

-- Notification tables: creates tblNotificationsRead where it is not there yet.
IF OBJECT_ID('dbo.tblNotificationsRead', 'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[tblNotificationsRead] (
        [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        [Personnel_ID] int NULL,
        [Notification_ID] int NULL,
        [Read_On] datetime NULL
    );
    PRINT 'Created tblNotificationsRead';
END
GO
