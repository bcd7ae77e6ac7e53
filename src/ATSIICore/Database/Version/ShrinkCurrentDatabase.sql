-- Shrinks the current database
DBCC SHRINKDATABASE (0)
