-- The demo company that start.sh creates: one administrator (README names the login), given the values that
-- the screens check per user (Common.getUserPermissionValue reads no global value).
INSERT INTO tblPersonnel (Logon_ID, Logon_Password, Logon_Name, Forenames, Surname, Administrator, Personnel_Role) VALUES ('admin', 'admin', 'Administrator', 'System', 'Administrator', 1, 'Administrator')
INSERT INTO tblPermissions (Object_Name, Object_Map, Global_Value) VALUES
    ('comDocumentsToolStripMenuItem', 'subMenuItemMap', 'E'),
    ('frmDirectoryEditClockingPattern', 'frmDirectoryEditClockingPattern', 'E'),
    ('dgvPermissions', 'frmDirectoryPersonnel', 'E'),
    ('frmSearchCompanies', 'CopyAndExport', 'E'),
    ('dgvAuthorisations', 'frmQuotes', 'E'),
    ('frmSalesOrdersAllowUserPrivateAccess', 'frmSalesOrdersAllowUserPrivateAccess', 'E'),
    ('frmPurchasingAllowUserPrivateAccess', 'frmPurchasingAllowUserPrivateAccess', 'E'),
    ('tpPlace', 'frmPurchasingPlaceReceiveCost', 'E'),
    ('tpReceive', 'frmPurchasingPlaceReceiveCost', 'E'),
    ('tpCost', 'frmPurchasingPlaceReceiveCost', 'E'),
    ('dgvAuthorisations', 'frmPurchasingPlaceReceiveCost', 'E'),
    ('Allow Changes To Authorised Orders', 'ALL', 'E'),
    ('frmProductionOrdersList', 'deleteSelectedProductionOrdersToolStripMenuItem_Click', 'E'),
    ('btnDelete', 'frmProducts', 'E'),
    ('dgvLabourCosts', 'frmCostCard', 'E'),
    ('frmPreviewReprintInvoicesAllowUserPrivateAccess', 'frmPreviewReprintInvoicesAllowUserPrivateAccess', 'E'),
    ('dgvAuthorisations', 'frmPreviewReprintInvoices', 'E'),
    ('dgvTransmission', 'frmPreviewReprintInvoices', 'E'),
    ('frmRecoveryReport', 'frmRecoveryReport', 'E'),
    ('frmWIPAudit', 'frmWIPAudit', 'E')
INSERT INTO tblPersonnelPermissions (Personnel_ID, Permission_ID, Permission_Value) SELECT 1, Permission_ID, 'E' FROM tblPermissions
-- The settings that jobs read and that no screen writes, where a missing one stops the job (start.sh adds the two
-- that name folders, "Reports Path" and "Com Documents Path").
INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES
    ('Purchase Order Received Not Invoiced Header Text', 'Please send us your invoice for these deliveries.'),
    ('Purchase Order Received Not Invoiced Footer Text', 'Thank you.'),
    ('VAT Input Control Account', '2200'),
    ('Purchase Ledger Control Account', '2100')
