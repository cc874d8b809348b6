-- tblSupplierQualityRequirements: creates tblSupplierQualityRequirements where it is not there yet.
IF OBJECT_ID('dbo.tblSupplierQualityRequirements', 'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[tblSupplierQualityRequirements] (
        [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        [C_of_A_Reqd_Mat] bit NULL,
        [C_of_C_Reqd_Mach_Proc] bit NULL,
        [C_of_C_Reqd_Mat] bit NULL,
        [C_of_C_Required] bit NULL,
        [Company_ID] int NULL,
        [Created_By] int NULL,
        [Created_On] datetime NULL,
        [External_Ref_Required] bit NULL,
        [FAIR_Reqd] bit NULL,
        [For_Company_ID] int NULL,
        [Other_Requirements] nvarchar(max) NULL,
        [Special_Requirements] nvarchar(max) NULL,
        [Testing_Required] bit NULL
    );
    PRINT 'Created tblSupplierQualityRequirements';
END
GO
