-- The other connections to this database, one row each
SELECT [hostname] FROM [master].[dbo].[sysprocesses] WHERE [dbid] = DB_ID() AND [spid] <> @@SPID
