-- (Re)creates the procedure that ArchiveCommandBuilder's OSQL line runs: the archive with the stored options
IF EXISTS (SELECT 1 FROM dbo.sysobjects WHERE id = OBJECT_ID(N'[dbo].[sp_AutoArchiveExecuteUsingOptions]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
    DROP PROCEDURE [dbo].[sp_AutoArchiveExecuteUsingOptions]
EXEC (N'CREATE PROCEDURE [dbo].[sp_AutoArchiveExecuteUsingOptions]
    @fullBackupFilePath nvarchar(260)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @options TABLE (aaoIsEnabled bit, aaoDeleteSheets bit, aaoCheckMonthlyFrequency smallint, aaoDeleteSheetAgeMonths smallint,
        aaoLastArchiveDateTime datetime, aaoNextArchiveDateTime datetime, aaoIsInProgress bit, aaoArchivePath nvarchar(260))
    INSERT INTO @options EXEC [dbo].[sp_AutoArchiveOptionsSelect]
    DECLARE @deleteSheets bit
    DECLARE @deleteSheetAgeMonths int
    SELECT TOP 1 @deleteSheets = aaoDeleteSheets, @deleteSheetAgeMonths = aaoDeleteSheetAgeMonths FROM @options
    EXEC [dbo].[sp_AutoArchiveExecute] @fullBackupFilePath = @fullBackupFilePath, @deleteSheets = @deleteSheets,
        @deleteSheetAgeMonths = @deleteSheetAgeMonths
END')
