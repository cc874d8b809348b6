-- First-off inspection columns: adds First_Off_Date, First_Off_Inspector, First_Off_Location, First_Off_Op_Sig, First_Off_Qty to tblProductionOrderRoutingRoutings where it is not there yet.
IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblProductionOrderRoutingRoutings') AND name = 'First_Off_Date')
BEGIN
    ALTER TABLE [dbo].[tblProductionOrderRoutingRoutings] ADD [First_Off_Date] datetime NULL;
    PRINT 'Added tblProductionOrderRoutingRoutings.First_Off_Date';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblProductionOrderRoutingRoutings') AND name = 'First_Off_Inspector')
BEGIN
    ALTER TABLE [dbo].[tblProductionOrderRoutingRoutings] ADD [First_Off_Inspector] nvarchar(255) NULL;
    PRINT 'Added tblProductionOrderRoutingRoutings.First_Off_Inspector';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblProductionOrderRoutingRoutings') AND name = 'First_Off_Location')
BEGIN
    ALTER TABLE [dbo].[tblProductionOrderRoutingRoutings] ADD [First_Off_Location] nvarchar(255) NULL;
    PRINT 'Added tblProductionOrderRoutingRoutings.First_Off_Location';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblProductionOrderRoutingRoutings') AND name = 'First_Off_Op_Sig')
BEGIN
    ALTER TABLE [dbo].[tblProductionOrderRoutingRoutings] ADD [First_Off_Op_Sig] nvarchar(255) NULL;
    PRINT 'Added tblProductionOrderRoutingRoutings.First_Off_Op_Sig';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblProductionOrderRoutingRoutings') AND name = 'First_Off_Qty')
BEGIN
    ALTER TABLE [dbo].[tblProductionOrderRoutingRoutings] ADD [First_Off_Qty] int NULL;
    PRINT 'Added tblProductionOrderRoutingRoutings.First_Off_Qty';
END
GO

-- First-off inspection columns: adds First_Off_Date, First_Off_Inspector, First_Off_Location, First_Off_Op_Sig, First_Off_Qty to tblRouteCardPrintData where it is not there yet.
IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblRouteCardPrintData') AND name = 'First_Off_Date')
BEGIN
    ALTER TABLE [dbo].[tblRouteCardPrintData] ADD [First_Off_Date] datetime NULL;
    PRINT 'Added tblRouteCardPrintData.First_Off_Date';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblRouteCardPrintData') AND name = 'First_Off_Inspector')
BEGIN
    ALTER TABLE [dbo].[tblRouteCardPrintData] ADD [First_Off_Inspector] nvarchar(255) NULL;
    PRINT 'Added tblRouteCardPrintData.First_Off_Inspector';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblRouteCardPrintData') AND name = 'First_Off_Location')
BEGIN
    ALTER TABLE [dbo].[tblRouteCardPrintData] ADD [First_Off_Location] nvarchar(255) NULL;
    PRINT 'Added tblRouteCardPrintData.First_Off_Location';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblRouteCardPrintData') AND name = 'First_Off_Op_Sig')
BEGIN
    ALTER TABLE [dbo].[tblRouteCardPrintData] ADD [First_Off_Op_Sig] nvarchar(255) NULL;
    PRINT 'Added tblRouteCardPrintData.First_Off_Op_Sig';
END
GO

IF NOT EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.tblRouteCardPrintData') AND name = 'First_Off_Qty')
BEGIN
    ALTER TABLE [dbo].[tblRouteCardPrintData] ADD [First_Off_Qty] int NULL;
    PRINT 'Added tblRouteCardPrintData.First_Off_Qty';
END
GO
