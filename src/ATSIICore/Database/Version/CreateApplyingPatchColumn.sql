-- Adds the column that holds the version whose patches are being applied
ALTER TABLE [dbo].[Version] ADD [ApplyingPatch] int NULL
