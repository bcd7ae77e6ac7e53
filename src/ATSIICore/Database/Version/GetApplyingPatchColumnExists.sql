-- True when the version table has the column that holds the version whose patches are being applied
SELECT CASE WHEN COL_LENGTH(N'[dbo].[Version]', N'ApplyingPatch') IS NULL THEN 'False' ELSE 'True' END
