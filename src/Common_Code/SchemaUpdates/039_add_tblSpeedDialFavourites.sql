-- tblSpeedDialFavourites: creates tblSpeedDialFavourites where it is not there yet.
IF OBJECT_ID('dbo.tblSpeedDialFavourites', 'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[tblSpeedDialFavourites] (
        [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        [Sort_Order] int NULL,
        [Method_ID] int NULL,
        [Personnel_ID] int NULL,
        [Created_On] datetime NULL
    );
    PRINT 'Created tblSpeedDialFavourites';
END
GO
