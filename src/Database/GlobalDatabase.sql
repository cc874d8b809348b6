-- Schema of the NORNEREN global database: the list of company databases that the login picker
-- offers (frmShell.companyLists). One row per company database, listed in ID order.
-- A blank SQL_Server_Address means the default server (Settings SQL_Server_Address);
-- a blank SQL_Mode means SQL Server ("MSSQL").

CREATE TABLE [dbo].[tblCompanyDatabases] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Company_Name] nvarchar(255) NULL,
    [Company_DB_Name] nvarchar(255) NULL,
    [Company_DB_Username] nvarchar(255) NULL,
    [Company_DB_Password] nvarchar(255) NULL,
    [SQL_Server_Address] nvarchar(255) NULL,
    [SQL_Mode] nvarchar(50) NULL
)
GO
