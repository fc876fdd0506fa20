-- Server-side part of the SQL Server stand-in (see proxy.py): T-SQL functions
-- as stored functions in the application database (load it with that
-- database selected), and sys.tables / sys.columns / sys.extended_properties
-- as views in MariaDB's `sys` schema over information_schema of the caller's
-- current database.

DROP FUNCTION IF EXISTS GETDATE;
CREATE FUNCTION GETDATE() RETURNS DATETIME(3) NOT DETERMINISTIC NO SQL RETURN NOW(3);

DROP FUNCTION IF EXISTS GETUTCDATE;
CREATE FUNCTION GETUTCDATE() RETURNS DATETIME(3) NOT DETERMINISTIC NO SQL RETURN UTC_TIMESTAMP(3);

-- random (version 4 style) GUID; UUID() is time-ordered, so ORDER BY UUID() would not shuffle
DROP FUNCTION IF EXISTS NEWID;
CREATE FUNCTION NEWID() RETURNS CHAR(36) NOT DETERMINISTIC NO SQL
RETURN UPPER(CONCAT(LPAD(HEX(FLOOR(RAND() * 4294967296)), 8, '0'), '-',
                    LPAD(HEX(FLOOR(RAND() * 65536)), 4, '0'), '-4',
                    LPAD(HEX(FLOOR(RAND() * 4096)), 3, '0'), '-',
                    HEX(8 + FLOOR(RAND() * 4)), LPAD(HEX(FLOOR(RAND() * 4096)), 3, '0'), '-',
                    LPAD(HEX(FLOOR(RAND() * 281474976710656)), 12, '0')));

-- LAST_INSERT_ID() inside a function sees the caller's value; NULL on a session without inserts
DROP FUNCTION IF EXISTS SCOPE_IDENTITY;
CREATE FUNCTION SCOPE_IDENTITY() RETURNS BIGINT NOT DETERMINISTIC NO SQL RETURN NULLIF(LAST_INSERT_ID(), 0);

DROP FUNCTION IF EXISTS CHARINDEX;
CREATE FUNCTION CHARINDEX(needle LONGTEXT CHARSET utf8mb4, haystack LONGTEXT CHARSET utf8mb4) RETURNS INT
DETERMINISTIC NO SQL RETURN LOCATE(needle, haystack);

DROP FUNCTION IF EXISTS LEN;
CREATE FUNCTION LEN(s LONGTEXT CHARSET utf8mb4) RETURNS INT
DETERMINISTIC NO SQL RETURN CHAR_LENGTH(TRIM(TRAILING ' ' FROM s));

DROP FUNCTION IF EXISTS STUFF;
CREATE FUNCTION STUFF(s LONGTEXT CHARSET utf8mb4, pos INT, len INT, repl LONGTEXT CHARSET utf8mb4)
RETURNS LONGTEXT CHARSET utf8mb4 DETERMINISTIC NO SQL RETURN INSERT(s, pos, len, repl);

-- SQL Server type ids, as sys.columns.system_type_id reports them
DROP FUNCTION IF EXISTS TYPE_NAME;
CREATE FUNCTION TYPE_NAME(id INT) RETURNS VARCHAR(32) DETERMINISTIC NO SQL
RETURN CASE id WHEN 34 THEN 'image' WHEN 35 THEN 'text' WHEN 36 THEN 'uniqueidentifier' WHEN 40 THEN 'date'
  WHEN 41 THEN 'time' WHEN 42 THEN 'datetime2' WHEN 48 THEN 'tinyint' WHEN 52 THEN 'smallint' WHEN 56 THEN 'int'
  WHEN 58 THEN 'smalldatetime' WHEN 59 THEN 'real' WHEN 60 THEN 'money' WHEN 61 THEN 'datetime' WHEN 62 THEN 'float'
  WHEN 99 THEN 'ntext' WHEN 104 THEN 'bit' WHEN 106 THEN 'decimal' WHEN 108 THEN 'numeric' WHEN 127 THEN 'bigint'
  WHEN 165 THEN 'varbinary' WHEN 167 THEN 'varchar' WHEN 175 THEN 'char' WHEN 231 THEN 'nvarchar'
  WHEN 239 THEN 'nchar' ELSE NULL END;

-- DATEDIFF(unit, a, b) of T-SQL: the number of unit boundaries crossed from a to b
DROP FUNCTION IF EXISTS TSQL_DATEDIFF;
CREATE FUNCTION TSQL_DATEDIFF(unit VARCHAR(20), a DATETIME(6), b DATETIME(6)) RETURNS BIGINT
DETERMINISTIC NO SQL
RETURN CASE LOWER(unit)
  WHEN 'year' THEN YEAR(b) - YEAR(a) WHEN 'yy' THEN YEAR(b) - YEAR(a) WHEN 'yyyy' THEN YEAR(b) - YEAR(a)
  WHEN 'quarter' THEN (YEAR(b) * 4 + QUARTER(b)) - (YEAR(a) * 4 + QUARTER(a))
  WHEN 'qq' THEN (YEAR(b) * 4 + QUARTER(b)) - (YEAR(a) * 4 + QUARTER(a))
  WHEN 'q' THEN (YEAR(b) * 4 + QUARTER(b)) - (YEAR(a) * 4 + QUARTER(a))
  WHEN 'month' THEN (YEAR(b) * 12 + MONTH(b)) - (YEAR(a) * 12 + MONTH(a))
  WHEN 'mm' THEN (YEAR(b) * 12 + MONTH(b)) - (YEAR(a) * 12 + MONTH(a))
  WHEN 'm' THEN (YEAR(b) * 12 + MONTH(b)) - (YEAR(a) * 12 + MONTH(a))
  -- weeks start on Sunday (2023-01-01 was one), whatever SET DATEFIRST says, as in T-SQL
  WHEN 'week' THEN FLOOR((TO_DAYS(b) - TO_DAYS('2023-01-01')) / 7) - FLOOR((TO_DAYS(a) - TO_DAYS('2023-01-01')) / 7)
  WHEN 'wk' THEN FLOOR((TO_DAYS(b) - TO_DAYS('2023-01-01')) / 7) - FLOOR((TO_DAYS(a) - TO_DAYS('2023-01-01')) / 7)
  WHEN 'ww' THEN FLOOR((TO_DAYS(b) - TO_DAYS('2023-01-01')) / 7) - FLOOR((TO_DAYS(a) - TO_DAYS('2023-01-01')) / 7)
  WHEN 'hour' THEN FLOOR(TO_SECONDS(b) / 3600) - FLOOR(TO_SECONDS(a) / 3600)
  WHEN 'hh' THEN FLOOR(TO_SECONDS(b) / 3600) - FLOOR(TO_SECONDS(a) / 3600)
  WHEN 'minute' THEN FLOOR(TO_SECONDS(b) / 60) - FLOOR(TO_SECONDS(a) / 60)
  WHEN 'mi' THEN FLOOR(TO_SECONDS(b) / 60) - FLOOR(TO_SECONDS(a) / 60)
  WHEN 'n' THEN FLOOR(TO_SECONDS(b) / 60) - FLOOR(TO_SECONDS(a) / 60)
  WHEN 'second' THEN FLOOR(TO_SECONDS(b)) - FLOOR(TO_SECONDS(a))
  WHEN 'ss' THEN FLOOR(TO_SECONDS(b)) - FLOOR(TO_SECONDS(a))
  WHEN 's' THEN FLOOR(TO_SECONDS(b)) - FLOOR(TO_SECONDS(a))
  WHEN 'millisecond' THEN (FLOOR(TO_SECONDS(b)) - FLOOR(TO_SECONDS(a))) * 1000 + MICROSECOND(b) DIV 1000 - MICROSECOND(a) DIV 1000
  WHEN 'ms' THEN (FLOOR(TO_SECONDS(b)) - FLOOR(TO_SECONDS(a))) * 1000 + MICROSECOND(b) DIV 1000 - MICROSECOND(a) DIV 1000
  ELSE DATEDIFF(b, a) END;   -- day, dd, d, dayofyear, dy, y

-- SQL Server catalogue views (subset), for the current database.
-- object_id is a hash of the table name; column_id is the ordinal position.
CREATE DATABASE IF NOT EXISTS sys;

CREATE OR REPLACE SQL SECURITY INVOKER VIEW sys.tables AS
SELECT CAST(CRC32(CONCAT(TABLE_SCHEMA, '.', TABLE_NAME)) AS SIGNED) AS object_id, TABLE_NAME AS name,
       1 AS schema_id, 'U' AS type, 'USER_TABLE' AS type_desc, CREATE_TIME AS create_date
FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_TYPE = 'BASE TABLE';

CREATE OR REPLACE SQL SECURITY INVOKER VIEW sys.columns AS
SELECT CAST(CRC32(CONCAT(TABLE_SCHEMA, '.', TABLE_NAME)) AS SIGNED) AS object_id,
       CAST(ORDINAL_POSITION AS SIGNED) AS column_id, COLUMN_NAME AS name,
       CASE WHEN COLUMN_TYPE LIKE 'tinyint(1)%' OR DATA_TYPE = 'bit' THEN 104
            WHEN DATA_TYPE = 'tinyint' THEN 48 WHEN DATA_TYPE = 'smallint' THEN 52 WHEN DATA_TYPE IN ('int', 'mediumint') THEN 56
            WHEN DATA_TYPE = 'bigint' THEN 127 WHEN DATA_TYPE = 'decimal' THEN 106
            WHEN DATA_TYPE = 'double' THEN 62 WHEN DATA_TYPE = 'float' THEN 59
            WHEN DATA_TYPE IN ('datetime', 'timestamp') THEN 61 WHEN DATA_TYPE = 'date' THEN 40 WHEN DATA_TYPE = 'time' THEN 41
            WHEN DATA_TYPE = 'char' THEN 239
            WHEN DATA_TYPE LIKE '%blob' OR DATA_TYPE LIKE '%binary' THEN 165
            ELSE 231 END AS system_type_id,
       CASE WHEN DATA_TYPE IN ('varchar', 'char') THEN CAST(CHARACTER_MAXIMUM_LENGTH * 2 AS SIGNED)
            WHEN DATA_TYPE LIKE '%text' OR DATA_TYPE LIKE '%blob' THEN -1
            WHEN COLUMN_TYPE LIKE 'tinyint(1)%' OR DATA_TYPE = 'tinyint' THEN 1 WHEN DATA_TYPE = 'smallint' THEN 2
            WHEN DATA_TYPE IN ('int', 'float') THEN 4 WHEN DATA_TYPE = 'decimal' THEN 9 WHEN DATA_TYPE = 'date' THEN 3
            ELSE 8 END AS max_length,
       CAST(IFNULL(NUMERIC_PRECISION, 0) AS SIGNED) AS `precision`, CAST(IFNULL(NUMERIC_SCALE, 0) AS SIGNED) AS scale,
       IS_NULLABLE = 'YES' AS is_nullable, EXTRA LIKE '%auto_increment%' AS is_identity
FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE();

CREATE OR REPLACE SQL SECURITY INVOKER VIEW sys.extended_properties AS
SELECT 1 AS class, 'OBJECT_OR_COLUMN' AS class_desc, CAST(CRC32(CONCAT(TABLE_SCHEMA, '.', TABLE_NAME)) AS SIGNED) AS major_id,
       CAST(ORDINAL_POSITION AS SIGNED) AS minor_id, 'MS_Description' AS name, COLUMN_COMMENT AS value
FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND COLUMN_COMMENT <> ''
UNION ALL
SELECT 1, 'OBJECT_OR_COLUMN', CAST(CRC32(CONCAT(TABLE_SCHEMA, '.', TABLE_NAME)) AS SIGNED), 0, 'MS_Description', TABLE_COMMENT
FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_TYPE = 'BASE TABLE' AND TABLE_COMMENT <> '';
