-- Product routing/BOM lookup indexes: one index on the product key of each, where it is not there yet.
IF OBJECT_ID('dbo.tblProductRoutings', 'U') IS NOT NULL AND NOT EXISTS (SELECT 1 FROM sys.indexes WHERE object_id = OBJECT_ID('dbo.tblProductRoutings') AND name = 'IX_tblProductRoutings_Product_ID')
BEGIN
    CREATE INDEX [IX_tblProductRoutings_Product_ID] ON [dbo].[tblProductRoutings] ([Product_ID]);
    PRINT 'Created index IX_tblProductRoutings_Product_ID';
END
GO

IF OBJECT_ID('dbo.tblProductsBOMs', 'U') IS NOT NULL AND NOT EXISTS (SELECT 1 FROM sys.indexes WHERE object_id = OBJECT_ID('dbo.tblProductsBOMs') AND name = 'IX_tblProductsBOMs_Product_ID')
BEGIN
    CREATE INDEX [IX_tblProductsBOMs_Product_ID] ON [dbo].[tblProductsBOMs] ([Product_ID]);
    PRINT 'Created index IX_tblProductsBOMs_Product_ID';
END
GO
