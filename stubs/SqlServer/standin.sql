-- Stand-in for SQL Server (not Microsoft's code): the T-SQL functions, operators and catalogue views
-- the stand-in's PostgreSQL database answers with. Loaded by start.sh as the PostgreSQL superuser.
create or replace function public.getdate() returns timestamp language sql stable as $$select statement_timestamp()::timestamp$$;
create or replace function public.sysdatetime() returns timestamp language sql stable as $$select statement_timestamp()::timestamp$$;
create or replace function public.getutcdate() returns timestamp language sql stable as $$select statement_timestamp() at time zone 'utc'$$;
create or replace function public.scope_identity() returns numeric language plpgsql volatile as
$$begin return lastval(); exception when others then return null; end$$;
create or replace function public.isnull(anycompatible, anycompatible) returns anycompatible language sql immutable as $$select coalesce($1, $2)$$;
create or replace function public.isnull(boolean, integer) returns boolean language sql immutable as $$select coalesce($1, $2 <> 0)$$;
create or replace function public.len(text) returns integer language sql immutable as $$select length(rtrim($1, ' '))$$;
create or replace function public.charindex(text, text, integer default 1) returns integer language sql immutable as
$$select case when strpos(substr($2, greatest($3, 1)), $1) = 0 then 0 else strpos(substr($2, greatest($3, 1)), $1) + greatest($3, 1) - 1 end$$;
create or replace function public.datefromparts(integer, integer, integer) returns date language sql immutable as $$select make_date($1, $2, $3)$$;
create or replace function public.year(timestamp) returns integer language sql immutable as $$select extract(year from $1)::int$$;
create or replace function public.month(timestamp) returns integer language sql immutable as $$select extract(month from $1)::int$$;
create or replace function public.day(timestamp) returns integer language sql immutable as $$select extract(day from $1)::int$$;
create or replace function public.db_id(text default null) returns integer language sql stable as
$$select case when lower($1) = 'master' then 1 else (select oid::int from pg_namespace where nspname = lower(coalesce($1, current_schema()))) end$$;
create or replace function public.db_name(integer) returns text language sql stable as
$$select case when $1 = 1 then 'master' else (select upper(nspname) from pg_namespace where oid = $1) end$$;

-- string + string, bit = 1, and "set bitcolumn = 0" as T-SQL writes them
create or replace function public.standin_concat(text, text) returns text language sql immutable as $$select $1 || $2$$;
create or replace function public.standin_booleq(boolean, integer) returns boolean language sql immutable as $$select $1 = ($2 <> 0)$$;
create or replace function public.standin_boolne(boolean, integer) returns boolean language sql immutable as $$select $1 <> ($2 <> 0)$$;
do $$begin
    if not exists (select 1 from pg_operator where oprname = '+' and oprleft = 'text'::regtype and oprright = 'text'::regtype) then
        create operator public.+ (leftarg = text, rightarg = text, function = public.standin_concat);
    end if;
    if not exists (select 1 from pg_operator where oprname = '=' and oprleft = 'boolean'::regtype and oprright = 'integer'::regtype) then
        create operator public.= (leftarg = boolean, rightarg = integer, function = public.standin_booleq);
        create operator public.<> (leftarg = boolean, rightarg = integer, function = public.standin_boolne);
    end if;
end$$;
update pg_cast set castcontext = 'a' where castsource = 'integer'::regtype and casttarget = 'boolean'::regtype;

-- catalogue: databases are schemas
create schema if not exists sys;
create or replace view sys.databases as
    select 'master'::varchar(128) as name, 1 as database_id, null::timestamp as create_date, 0::smallint as state
    union all
    select upper(nspname)::varchar(128), oid::int, null::timestamp, 0::smallint from pg_namespace
    where nspname not like 'pg\_%' and nspname not in ('information_schema', 'public', 'sys');
create or replace view sys.sysprocesses as
    select pid as spid, split_part(application_name, '|', 1)::varchar(128) as program_name,
           coalesce(public.db_id(nullif(split_part(application_name, '|', 2), '')), 0) as dbid,
           coalesce(client_hostname, host(client_addr), '')::varchar(128) as hostname, usename::varchar(128) as loginame,
           coalesce(state, '')::varchar(30) as status, backend_start::timestamp as login_time
    from pg_stat_activity where backend_type = 'client backend';
create or replace view public.sysobjects as
    select c.oid::int as id, c.relname::varchar(128) as name, (case c.relkind when 'v' then 'V' else 'U' end)::varchar(2) as xtype,
           (case c.relkind when 'v' then 'V' else 'U' end)::varchar(2) as type, 1 as uid
    from pg_class c where c.relnamespace = (select oid from pg_namespace where nspname = current_schema()) and c.relkind in ('r', 'v', 'p')
    union all
    select p.oid::int, p.proname::varchar(128), 'P', 'P', 1 from pg_proc p where p.pronamespace = (select oid from pg_namespace where nspname = current_schema());
create or replace view public.syscolumns as
    select a.attrelid::int as id, a.attname::varchar(128) as name, a.attnum::smallint as colid, format_type(a.atttypid, a.atttypmod)::varchar(128) as type_name,
           case when a.attnotnull then 0 else 1 end as isnullable
    from pg_attribute a where a.attnum > 0 and not a.attisdropped and a.attrelid::int in (select id from public.sysobjects);
-- indexes and their key columns of the current database's tables; ids as in sysobjects and syscolumns (colid)
create or replace view sys.indexes as
    select i.indrelid::int as object_id, i.indexrelid::int as index_id, x.relname::varchar(128) as name,
           i.indisprimary as is_primary_key, i.indisunique as is_unique
    from pg_index i join pg_class x on x.oid = i.indexrelid join pg_class c on c.oid = i.indrelid
    where c.relnamespace = (select oid from pg_namespace where nspname = current_schema());
create or replace view sys.index_columns as
    select i.object_id, i.index_id, k.n::int as index_column_id, k.attnum::int as column_id, k.n::int as key_ordinal
    from sys.indexes i join pg_index p on p.indexrelid::int = i.index_id
    cross join lateral unnest(p.indkey::int2[]) with ordinality as k(attnum, n) where k.n <= p.indnkeyatts and k.attnum > 0;
create or replace function public.object_name(integer) returns varchar(128) language sql stable as
$$select name from public.sysobjects where id = $1 limit 1$$;
create or replace function public.col_name(integer, integer) returns varchar(128) language sql stable as
$$select attname::varchar(128) from pg_attribute where attrelid::int = $1 and attnum = $2 and not attisdropped$$;
grant usage on schema sys to public;
grant select on all tables in schema sys to public;
grant select on public.sysobjects, public.syscolumns to public;
