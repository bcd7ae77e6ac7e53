-- {0}: the version whose patches are being applied (String.Format)
UPDATE [dbo].[Version] SET [ApplyingPatch] = {0}
