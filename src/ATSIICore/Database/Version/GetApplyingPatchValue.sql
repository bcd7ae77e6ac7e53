-- The version whose patches are being applied; NULL when none is set
SELECT TOP 1 [ApplyingPatch] FROM [dbo].[Version]
