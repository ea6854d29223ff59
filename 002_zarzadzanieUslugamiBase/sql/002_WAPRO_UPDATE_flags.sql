-- WAPRO_UPDATE run flags for 002: the table JobObslugaZadan clears at start ("delete from WAPROERP_US_JOBFLAGS")
-- and the two procedures dbJOBS calls around a scheduled run (Data.WykonajProcedureSQLWartosc / WykonajProcedureSQL).
-- A stored procedure is a PostgreSQL function of the same name; OUT return_value is its return value.
create table if not exists WAPRO_UPDATE.WAPROERP_US_JOBFLAGS (
    id_trigger integer primary key,
    date_set timestamp not null default localtimestamp
);

-- WAPROERP_US_Job_synchronizacja(@id_trigger, OUT @mozliwe_dzialanie tinyint): takes the flag of a schedule;
-- @mozliwe_dzialanie is 1 when this call took it (the run may go on) and 0 when it was already taken.
create or replace function WAPRO_UPDATE.WAPROERP_US_Job_synchronizacja(id_trigger integer, inout mozliwe_dzialanie smallint default null, out return_value integer)
language plpgsql as $$
begin
    insert into WAPRO_UPDATE.WAPROERP_US_JOBFLAGS(id_trigger) values (id_trigger) on conflict do nothing;
    mozliwe_dzialanie := case when found then 1 else 0 end;
    return_value := 0;
end $$;

-- WAPROERP_US_Job_zdejmij_flage(@id_trigger): releases the flag after the run.
create or replace function WAPRO_UPDATE.WAPROERP_US_Job_zdejmij_flage(id_trigger integer, out return_value integer)
language plpgsql as $$
begin
    delete from WAPRO_UPDATE.WAPROERP_US_JOBFLAGS f where f.id_trigger = WAPROERP_US_Job_zdejmij_flage.id_trigger;
    return_value := 0;
end $$;
