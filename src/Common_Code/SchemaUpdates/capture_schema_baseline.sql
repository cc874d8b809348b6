-- Reads the current database's shape as the record lines schema-baseline.txt holds, one line
-- per row in the first column: TABLE<tab>table, and COLUMN<tab>table<tab>column<tab>data type.
SELECT 'TABLE' + CHAR(9) + t.name
FROM sys.tables t
ORDER BY t.name
GO
SELECT 'COLUMN' + CHAR(9) + c.TABLE_NAME + CHAR(9) + c.COLUMN_NAME + CHAR(9) + c.DATA_TYPE
FROM INFORMATION_SCHEMA.COLUMNS c
ORDER BY c.TABLE_NAME, c.COLUMN_NAME
GO
