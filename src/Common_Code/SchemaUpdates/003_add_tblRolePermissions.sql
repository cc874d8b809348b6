-- tblRolePermissions: creates tblRolePermissions where it is not there yet.
IF OBJECT_ID('dbo.tblRolePermissions', 'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[tblRolePermissions] (
        [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        [Permission_ID] int NULL,
        [Permission_Value] nvarchar(255) NULL,
        [Personnel_Role] nvarchar(255) NULL
    );
    PRINT 'Created tblRolePermissions';
END
GO
