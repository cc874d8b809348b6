-- QA Documents - FAIR Pack: adds the attachment description where it is not there yet.
IF NOT EXISTS (SELECT 1 FROM [dbo].[tblAttachmentDescriptions] WHERE [Description] = 'QA Documents - FAIR Pack')
BEGIN
    INSERT INTO [dbo].[tblAttachmentDescriptions] ([Description]) VALUES ('QA Documents - FAIR Pack');
    PRINT 'Added the description QA Documents - FAIR Pack';
END
GO
