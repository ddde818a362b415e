// Stand-in for Microsoft SQL Server (TDS server over PostgreSQL) for this project:
// the helper functions, operators and casts each PostgreSQL database gets for the translated T-SQL.
static class Helpers
{
    public const string Version = "7";
    /// <summary>
    /// Where these helpers differ from SQL Server: ISNUMERIC gives 1 only for plain decimals, while
    /// SQL Server also gives 1 for forms such as '1e5' or '$'. SCOPE_IDENTITY is lastval(), the
    /// last value any sequence gave out in the session, not the last identity made in the current
    /// scope. An unknown datepart in DATEADD or DATEDIFF is treated as days instead of raising an
    /// error. CONVERT styles are taken modulo 100 and always use a four-digit year, so style 1
    /// gives MM/DD/YYYY where SQL Server gives a two-digit year. CONVERT to datetime with style 1,
    /// 3, 4, 5 or 10 also expects four year digits.
    /// </summary>
    public const string Sql = """
CREATE EXTENSION IF NOT EXISTS citext;
CREATE TABLE IF NOT EXISTS tsql_names(lname text PRIMARY KEY, name text NOT NULL);
INSERT INTO tsql_names VALUES ('table_catalog','TABLE_CATALOG'),('table_schema','TABLE_SCHEMA'),('table_name','TABLE_NAME'),
 ('table_type','TABLE_TYPE'),('column_name','COLUMN_NAME'),('data_type','DATA_TYPE'),('ordinal_position','ORDINAL_POSITION'),
 ('is_nullable','IS_NULLABLE'),('character_maximum_length','CHARACTER_MAXIMUM_LENGTH') ON CONFLICT DO NOTHING;
-- bit: 0/1 go into and compare with boolean columns, as in SQL Server
UPDATE pg_cast SET castcontext = 'i' WHERE castsource = 'int4'::regtype AND casttarget = 'bool'::regtype;
-- ... and whole-number parameters (they come as bigint) stored into bit columns
CREATE OR REPLACE FUNCTION tsql_int8bool(bigint) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'select $1 <> 0';
DO $$ BEGIN
 IF NOT EXISTS (SELECT 1 FROM pg_cast WHERE castsource = 'bigint'::regtype AND casttarget = 'boolean'::regtype) THEN
  CREATE CAST (bigint AS boolean) WITH FUNCTION tsql_int8bool(bigint) AS ASSIGNMENT;
 END IF; END $$;
-- numbers used as strings (REPLACE(@id, ...), 'x' + RIGHT(@id, 6), text = int), as SQL Server converts them
DO $$ DECLARE t text; BEGIN
 FOREACH t IN ARRAY ARRAY['smallint', 'integer', 'bigint', 'numeric', 'double precision'] LOOP
  IF NOT EXISTS (SELECT 1 FROM pg_cast WHERE castsource = t::regtype AND casttarget = 'text'::regtype) THEN
   EXECUTE format('CREATE CAST (%s AS text) WITH INOUT AS IMPLICIT', t);
  END IF;
 END LOOP; END $$;
-- text made a whole number: '' is 0, as SQL Server converts it
CREATE OR REPLACE FUNCTION tsql_toint(text) RETURNS integer LANGUAGE sql IMMUTABLE AS $f$ select case when btrim($1) = '' then 0 else int4in(btrim($1)::cstring) end $f$;
DO $$ BEGIN
 IF NOT EXISTS (SELECT 1 FROM pg_cast WHERE castsource = 'text'::regtype AND casttarget = 'integer'::regtype) THEN
  CREATE CAST (text AS integer) WITH FUNCTION tsql_toint(text) AS ASSIGNMENT;
 END IF; END $$;
-- ISNULL(x, 0/1): the number takes the type of x (bit too)
DO $$ DECLARE t text; BEGIN
 FOREACH t IN ARRAY ARRAY['boolean', 'smallint', 'integer', 'bigint', 'numeric', 'real', 'double precision', 'text'] LOOP
  EXECUTE format('CREATE OR REPLACE FUNCTION tsql_isnull(%1$s, integer) RETURNS %1$s LANGUAGE sql IMMUTABLE AS ''select coalesce($1, $2::%1$s)''', t);
 END LOOP; END $$;
-- string + string
CREATE OR REPLACE FUNCTION tsql_cat(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'select $1 || $2';
CREATE OR REPLACE FUNCTION tsql_cat(citext, citext) RETURNS citext LANGUAGE sql IMMUTABLE AS 'select ($1::text || $2::text)::citext';
DO $$ BEGIN
 CREATE OPERATOR + (leftarg = text, rightarg = text, function = tsql_cat);
 CREATE OPERATOR + (leftarg = citext, rightarg = citext, function = tsql_cat);
EXCEPTION WHEN duplicate_function THEN NULL; END $$;
-- datetime +/- days
CREATE OR REPLACE FUNCTION tsql_addd(timestamp, numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'select $1 + $2 * interval ''1 day''';
CREATE OR REPLACE FUNCTION tsql_subd(timestamp, numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'select $1 - $2 * interval ''1 day''';
CREATE OR REPLACE FUNCTION tsql_addd(timestamp, integer) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'select $1 + $2 * interval ''1 day''';
CREATE OR REPLACE FUNCTION tsql_subd(timestamp, integer) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'select $1 - $2 * interval ''1 day''';
DO $$ BEGIN
 CREATE OPERATOR + (leftarg = timestamp, rightarg = numeric, function = tsql_addd);
 CREATE OPERATOR - (leftarg = timestamp, rightarg = numeric, function = tsql_subd);
 CREATE OPERATOR + (leftarg = timestamp, rightarg = integer, function = tsql_addd);
 CREATE OPERATOR - (leftarg = timestamp, rightarg = integer, function = tsql_subd);
EXCEPTION WHEN duplicate_function THEN NULL; END $$;
CREATE OR REPLACE FUNCTION tsql_len(text) RETURNS int LANGUAGE sql IMMUTABLE AS $f$ select length(rtrim($1, ' ')) $f$;
CREATE OR REPLACE FUNCTION tsql_charindex(text, text, int DEFAULT 1) RETURNS int LANGUAGE sql IMMUTABLE AS $f$
 select case when p = 0 then 0 else p + s - 1 end from (select strpos(lower(substr($2, s)), lower($1)) p, s from (select greatest($3, 1) s) a) b $f$;
CREATE OR REPLACE FUNCTION tsql_year(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'select extract(year from $1)::int';
CREATE OR REPLACE FUNCTION tsql_month(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'select extract(month from $1)::int';
CREATE OR REPLACE FUNCTION tsql_day(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'select extract(day from $1)::int';
CREATE OR REPLACE FUNCTION tsql_space(int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ select repeat(' ', $1) $f$;
CREATE OR REPLACE FUNCTION tsql_isnumeric(text) RETURNS int LANGUAGE sql IMMUTABLE AS $f$ select case when $1 ~ '^\s*[-+]?(\d+\.?\d*|\.\d+)\s*$' then 1 else 0 end $f$;
CREATE OR REPLACE FUNCTION tsql_object_id(text) RETURNS int LANGUAGE sql STABLE AS $f$
 select coalesce(to_regclass(quote_ident(lower(replace(replace(regexp_replace($1, '^.*\.', ''), '[', ''), ']', ''))))::oid::int, null) $f$;
CREATE OR REPLACE FUNCTION tsql_scope_identity() RETURNS numeric LANGUAGE plpgsql AS $f$
 BEGIN RETURN lastval(); EXCEPTION WHEN others THEN RETURN NULL; END $f$;
CREATE OR REPLACE FUNCTION tsql_dateadd(text, numeric, timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $f$
 select case $1 when 'year' then $3 + make_interval(years => $2::int) when 'quarter' then $3 + make_interval(months => 3 * $2::int)
  when 'month' then $3 + make_interval(months => $2::int) when 'week' then $3 + make_interval(weeks => $2::int)
  when 'hour' then $3 + $2 * interval '1 hour' when 'minute' then $3 + $2 * interval '1 minute'
  when 'second' then $3 + $2 * interval '1 second' when 'millisecond' then $3 + $2 * interval '1 millisecond'
  else $3 + make_interval(days => $2::int) end $f$;
CREATE OR REPLACE FUNCTION tsql_datediff(text, timestamp, timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $f$
 select (case $1 when 'year' then extract(year from $3) - extract(year from $2)
  when 'quarter' then (extract(year from $3) - extract(year from $2)) * 4 + extract(quarter from $3) - extract(quarter from $2)
  when 'month' then (extract(year from $3) - extract(year from $2)) * 12 + extract(month from $3) - extract(month from $2)
  when 'week' then floor(($3::date - date '1900-01-07') / 7.0) - floor(($2::date - date '1900-01-07') / 7.0)
  when 'hour' then floor(extract(epoch from date_trunc('hour', $3)) / 3600) - floor(extract(epoch from date_trunc('hour', $2)) / 3600)
  when 'minute' then floor(extract(epoch from date_trunc('minute', $3)) / 60) - floor(extract(epoch from date_trunc('minute', $2)) / 60)
  when 'second' then floor(extract(epoch from date_trunc('second', $3))) - floor(extract(epoch from date_trunc('second', $2)))
  when 'millisecond' then floor(extract(epoch from $3) * 1000) - floor(extract(epoch from $2) * 1000)
  else $3::date - $2::date end)::int $f$;
CREATE OR REPLACE FUNCTION tsql_datepart(text, timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $f$
 select (case $1 when 'dayofyear' then extract(doy from $2) when 'weekday' then extract(dow from $2) + 1
  when 'week' then floor(($2::date - date_trunc('year', $2)::date + extract(dow from date_trunc('year', $2))) / 7) + 1
  when 'millisecond' then extract(milliseconds from $2)::int % 1000 when 'second' then floor(extract(second from $2))
  else extract(field from $2) end)::int from (select $1 field) f $f$;
CREATE OR REPLACE FUNCTION tsql_datename(text, timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS $f$
 select case $1 when 'month' then trim(to_char($2, 'Month')) when 'weekday' then trim(to_char($2, 'Day')) else tsql_datepart($1, $2)::text end $f$;
-- date functions given text, as SQL Server converts it
CREATE OR REPLACE FUNCTION tsql_dateadd(text, numeric, text) RETURNS timestamp LANGUAGE sql STABLE AS 'select tsql_dateadd($1, $2, $3::timestamp)';
CREATE OR REPLACE FUNCTION tsql_datediff(text, text, timestamp) RETURNS int LANGUAGE sql STABLE AS 'select tsql_datediff($1, $2::timestamp, $3)';
CREATE OR REPLACE FUNCTION tsql_datediff(text, timestamp, text) RETURNS int LANGUAGE sql STABLE AS 'select tsql_datediff($1, $2, $3::timestamp)';
CREATE OR REPLACE FUNCTION tsql_datepart(text, text) RETURNS int LANGUAGE sql STABLE AS 'select tsql_datepart($1, $2::timestamp)';
CREATE OR REPLACE FUNCTION tsql_year(text) RETURNS int LANGUAGE sql STABLE AS 'select tsql_year($1::timestamp)';
CREATE OR REPLACE FUNCTION tsql_month(text) RETURNS int LANGUAGE sql STABLE AS 'select tsql_month($1::timestamp)';
CREATE OR REPLACE FUNCTION tsql_day(text) RETURNS int LANGUAGE sql STABLE AS 'select tsql_day($1::timestamp)';
-- CONVERT(varchar, x, style)
CREATE OR REPLACE FUNCTION tsql_str(timestamp, int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$
 select to_char($1, case coalesce($2, 0) % 100 when 1 then 'MM/DD/YYYY' when 2 then 'YYYY.MM.DD' when 3 then 'DD/MM/YYYY'
  when 4 then 'DD.MM.YYYY' when 5 then 'DD-MM-YYYY' when 8 then 'HH24:MI:SS' when 10 then 'MM-DD-YYYY' when 11 then 'YYYY/MM/DD'
  when 12 then 'YYYYMMDD' when 14 then 'HH24:MI:SS:MS' when 20 then 'YYYY-MM-DD HH24:MI:SS' when 21 then 'YYYY-MM-DD HH24:MI:SS.MS'
  when 23 then 'YYYY-MM-DD' when 26 then 'YYYY-MM-DD"T"HH24:MI:SS.MS' else 'Mon DD YYYY HH12:MIAM' end) $f$;
CREATE OR REPLACE FUNCTION tsql_str(date, int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$
 select case when $2 is null then to_char($1, 'YYYY-MM-DD') else tsql_str($1::timestamp, $2) end $f$;
CREATE OR REPLACE FUNCTION tsql_str(time, int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ select $1::text $f$;
CREATE OR REPLACE FUNCTION tsql_str(numeric, int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ select $1::text $f$;
CREATE OR REPLACE FUNCTION tsql_str(integer, int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ select $1::text $f$;
CREATE OR REPLACE FUNCTION tsql_str(bigint, int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ select $1::text $f$;
CREATE OR REPLACE FUNCTION tsql_str(smallint, int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ select $1::text $f$;
CREATE OR REPLACE FUNCTION tsql_str(double precision, int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ select $1::text $f$;
CREATE OR REPLACE FUNCTION tsql_str(boolean, int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ select case when $1 then '1' else '0' end $f$;
CREATE OR REPLACE FUNCTION tsql_str(uuid, int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ select upper($1::text) $f$;
CREATE OR REPLACE FUNCTION tsql_str(text, int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ select $1 $f$;
-- STR(number, length, decimals): rounded, right-aligned, stars when it does not fit
CREATE OR REPLACE FUNCTION tsql_strn(numeric, int DEFAULT 10, int DEFAULT 0) RETURNS text LANGUAGE sql IMMUTABLE AS $f$
 select case when length(v) > $2 then repeat('*', $2) else lpad(v, $2) end from (select round($1, least(greatest($3, 0), 16))::text v) a $f$;
CREATE OR REPLACE FUNCTION tsql_strn(double precision, int DEFAULT 10, int DEFAULT 0) RETURNS text LANGUAGE sql IMMUTABLE AS 'select tsql_strn($1::numeric, $2, $3)';
-- CONVERT(datetime, 'text', style)
CREATE OR REPLACE FUNCTION tsql_todt(text, int) RETURNS timestamp LANGUAGE sql STABLE AS $f$
 select case when $2 % 100 in (3, 4, 5) then to_timestamp($1, 'DD' || substr($1, 3, 1) || 'MM' || substr($1, 3, 1) || 'YYYY HH24:MI:SS')::timestamp
  when $2 % 100 in (1, 10) then to_timestamp($1, 'MM' || substr($1, 3, 1) || 'DD' || substr($1, 3, 1) || 'YYYY HH24:MI:SS')::timestamp
  else $1::timestamp end $f$;
CREATE OR REPLACE FUNCTION tsql_todt(timestamp, int) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'select $1';
CREATE OR REPLACE FUNCTION round(double precision, int) RETURNS double precision LANGUAGE sql IMMUTABLE AS 'select round($1::numeric, $2)::double precision';
-- money columns of a database made before they were noted (numeric(19,4) is money's type here)
INSERT INTO tsql_names SELECT DISTINCT 'money:' || column_name, 'money:' || column_name FROM information_schema.columns
 WHERE table_schema = 'public' AND numeric_precision = 19 AND numeric_scale = 4 ON CONFLICT DO NOTHING;
CREATE OR REPLACE VIEW tsql_info_tables AS
 SELECT current_database()::citext AS table_catalog, 'dbo'::citext AS table_schema, coalesce(n.name, t.table_name)::citext AS table_name,
  (CASE WHEN t.table_type = 'BASE TABLE' THEN 'BASE TABLE' ELSE 'VIEW' END)::citext AS table_type
 FROM information_schema.tables t LEFT JOIN tsql_names n ON n.lname = t.table_name
 WHERE t.table_schema = 'public' AND t.table_name NOT LIKE 'tsql\_%';
CREATE OR REPLACE VIEW tsql_info_columns AS
 SELECT current_database()::citext AS table_catalog, 'dbo'::citext AS table_schema, coalesce(n.name, c.table_name)::citext AS table_name,
  coalesce(m.name, c.column_name)::citext AS column_name, c.ordinal_position::int AS ordinal_position, c.is_nullable::citext AS is_nullable,
  (CASE c.udt_name WHEN 'citext' THEN 'nvarchar' WHEN 'int4' THEN 'int' WHEN 'bool' THEN 'bit' WHEN 'timestamp' THEN 'datetime'
   WHEN 'bytea' THEN 'varbinary' WHEN 'float8' THEN 'float' ELSE c.data_type END)::citext AS data_type,
  (CASE WHEN c.udt_name = 'citext' THEN -1 END)::int AS character_maximum_length
 FROM information_schema.columns c LEFT JOIN tsql_names n ON n.lname = c.table_name LEFT JOIN tsql_names m ON m.lname = c.column_name
 WHERE c.table_schema = 'public' AND c.table_name NOT LIKE 'tsql\_%';
INSERT INTO tsql_names VALUES ('#version', '
""" + Version + "') ON CONFLICT (lname) DO UPDATE SET name = EXCLUDED.name;";
}
