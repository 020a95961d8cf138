-- Stands in for SQL Server: the T-SQL functions and operators that PostgreSQL lacks, for the
-- SqlServerStandIn provider. Loaded into database "share" (search_path dbo, public) by start-db.sh.
CREATE SCHEMA IF NOT EXISTS dbo;
SET search_path = dbo, public;
-- citext: the text type of src/Database/Share.sql, compared without regard to case as under SQL Server's
-- default collation (= <> IN LIKE, GROUP BY, ORDER BY).
CREATE EXTENSION IF NOT EXISTS citext SCHEMA public;

-- ISNULL(a, b): COALESCE with SQL Server's mixing of types (numeric/int, text/unknown, ...).
CREATE OR REPLACE FUNCTION dbo.isnull(anycompatible, anycompatible) RETURNS anycompatible
  LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE($1, $2)';
-- two strings (also two untyped literals or parameters): text.
CREATE OR REPLACE FUNCTION dbo.isnull(text, text) RETURNS text
  LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE($1, $2)';
CREATE OR REPLACE FUNCTION dbo.isnull(citext, citext) RETURNS citext
  LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE($1, $2)';
-- a date or datetime with an int default: SQL Server turns the int into a date counted from 1900-01-01.
-- (Note: ISNULL(<untyped parameter>, <int>) resolves to this one; cast such a parameter.)
CREATE OR REPLACE FUNCTION dbo.isnull(timestamp, integer) RETURNS timestamp
  LANGUAGE sql IMMUTABLE AS $$SELECT COALESCE($1, timestamp '1900-01-01' + $2 * interval '1 day')$$;

-- GETDATE(): the local date and time, moving on within a transaction as SQL Server's does.
CREATE OR REPLACE FUNCTION dbo.getdate() RETURNS timestamp
  LANGUAGE sql VOLATILE AS 'SELECT clock_timestamp()::timestamp(3)';

-- YEAR/MONTH/DAY(datetime) -> int
CREATE OR REPLACE FUNCTION dbo.year(timestamp) RETURNS integer
  LANGUAGE sql IMMUTABLE AS 'SELECT EXTRACT(YEAR FROM $1)::integer';
CREATE OR REPLACE FUNCTION dbo.month(timestamp) RETURNS integer
  LANGUAGE sql IMMUTABLE AS 'SELECT EXTRACT(MONTH FROM $1)::integer';
CREATE OR REPLACE FUNCTION dbo.day(timestamp) RETURNS integer
  LANGUAGE sql IMMUTABLE AS 'SELECT EXTRACT(DAY FROM $1)::integer';

-- LEN(x): length without trailing blanks.
CREATE OR REPLACE FUNCTION dbo.len(text) RETURNS integer
  LANGUAGE sql IMMUTABLE AS 'SELECT length(rtrim($1))';
CREATE OR REPLACE FUNCTION dbo.len(numeric) RETURNS integer
  LANGUAGE sql IMMUTABLE AS 'SELECT length($1::text)';

-- text + text: string concatenation (NULL if either side is NULL, as in SQL Server).
CREATE OR REPLACE FUNCTION dbo.tsql_concat(text, text) RETURNS text
  LANGUAGE sql IMMUTABLE AS 'SELECT $1 || $2';
DROP OPERATOR IF EXISTS dbo.+ (text, text);
CREATE OPERATOR dbo.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = dbo.tsql_concat);

-- CAST(text AS int): SQL Server reads '' (or blanks) as 0, where PostgreSQL refuses it.
CREATE OR REPLACE FUNCTION dbo.tsql_text_int(text) RETURNS integer
  LANGUAGE sql IMMUTABLE STRICT AS $$SELECT CASE WHEN btrim($1) = '' THEN 0 ELSE int4in(textout(btrim($1))) END$$;
DROP CAST IF EXISTS (varchar AS integer);
DROP CAST IF EXISTS (text AS integer);
CREATE CAST (varchar AS integer) WITH FUNCTION dbo.tsql_text_int(text);
CREATE CAST (text AS integer) WITH FUNCTION dbo.tsql_text_int(text);
DROP CAST IF EXISTS (citext AS integer);
CREATE CAST (citext AS integer) WITH FUNCTION dbo.tsql_text_int(text);
