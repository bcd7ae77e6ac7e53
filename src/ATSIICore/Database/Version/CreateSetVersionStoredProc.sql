-- Writes the database version (the one sp_GetVersion reads)
CREATE PROCEDURE [dbo].[sp_SetVersion]
    @veVersion nvarchar(50)
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM [dbo].[Version])
        UPDATE [dbo].[Version] SET [Version] = @veVersion
    ELSE
        INSERT INTO [dbo].[Version] ([Version]) VALUES (@veVersion)
END
