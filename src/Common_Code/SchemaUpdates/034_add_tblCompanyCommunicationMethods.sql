-- tblCompanyCommunicationMethods: creates tblCompanyCommunicationMethods where it is not there yet.
IF OBJECT_ID('dbo.tblCompanyCommunicationMethods', 'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[tblCompanyCommunicationMethods] (
        [Method_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        [Comm_Type] nvarchar(255) NULL,
        [Comm_Value] nvarchar(255) NULL,
        [Company_ID] int NULL,
        [Contact_Department] nvarchar(255) NULL,
        [Created_By] int NULL,
        [Created_On] datetime NULL,
        [Extension] nvarchar(255) NULL,
        [Modified_By] int NULL,
        [Modified_On] datetime NULL,
        [Sort_Order] int NULL
    );
    PRINT 'Created tblCompanyCommunicationMethods';
END
GO
