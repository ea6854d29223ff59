-- e-Poczta (030) tables and the stored procedures the library calls, as PostgreSQL functions of the
-- same name (for the SQL Server stand-in, stubs/SqlServer). Written from the callers in
-- Klasy/ProceduryWbudowane.cs: parameter names as sent, result columns as read.
-- They live in the company database FIRMA (schema firma); stubs/SqlServer/start.sh loads this file.
-- Covers the background send, the log, the send window, templates, address book, control
-- settings and OAuth tokens; the mailbox's own procedures (POP3 ids, categories, marks) are not here.

set client_min_messages = warning;
create schema if not exists firma;
set search_path to firma;
-- functions are made anew on each load (tables and their rows stay)
do $$ declare f record; begin
  for f in select p.oid::regprocedure as sig from pg_proc p join pg_namespace n on n.oid = p.pronamespace where n.nspname = 'firma' and p.proname like '%zd\_%' loop
    execute 'drop function ' || f.sig::text;
  end loop; end $$;

create table if not exists zd_wersja (wersja varchar(20) not null);
insert into zd_wersja select '9.00.0' where not exists (select 1 from zd_wersja);

create table if not exists zd_konfiguracja (
  id serial primary key, nazwa varchar(100), adres_email varchar(200), haslo varchar(500), login varchar(200),
  serwer_poczty_wychodzacej varchar(200), port_poczty_wychodzacej int not null default 587,
  ssl_poczty_wychodzacej varchar(10) not null default 'tls', aut_poczty_wychodzacej varchar(20) not null default 'auto',
  serwer_poczty_przychodzacej varchar(200), port_poczty_przychodzacej int not null default 993,
  ssl_poczty_przychodzacej varchar(10) not null default 'ssl', aut_poczty_przychodzacej varchar(20) not null default 'auto',
  odbierz_automatycznie boolean not null default false, interwal int not null default 10, kasuj_emaile int not null default 0,
  imap_poczty_przychodzacej boolean not null default false, potwierdzenie_odbioru boolean not null default false,
  oauth_system varchar(20) not null default '', id_firmy int, id_programu int, id_uzytkownika int,
  konto_indywidualne boolean not null default false);
create table if not exists zd_konfiguracja_poz (id_konfiguracji int, kod varchar(100), wartosc varchar(1000), wartosc_domyslna varchar(1000));
create table if not exists zd_foldery (id_folderu int primary key, kod varchar(20) not null, nazwa_folderu varchar(100), domyslny boolean not null default true);
insert into zd_foldery values (1, 'Received', 'Odebrane'), (2, 'Sent', 'Wysłane'), (3, 'Outbox', 'Nadawcze'), (4, 'Deleted', 'Usunięte')
  on conflict do nothing;
create table if not exists zd_parametry (id serial primary key, id_sesji varchar(50) not null, kod varchar(100), wartosc text);
create table if not exists zd_eplog (
  lp serial primary key, id_grupy varchar(50), id_sesji varchar(50) not null, funkcja varchar(200), komunikat text,
  szczegoly boolean, kod_statusu int, blad boolean, zakonczono boolean, id_obiektu int, data timestamp not null default localtimestamp);
create table if not exists zd_podpisy (id serial primary key, id_konfiguracji int, id_firmy int, id_programu int, id_uzytkownika int,
  nazwa varchar(100), podpis text, domyslny boolean not null default false);
create table if not exists zd_emaile (
  id serial primary key, email_do text, email_dw text, email_od text, email_udw text, tresc text, data timestamp,
  liczba_zalacznikow int, zalacznik_ics text, potwierdzenie_odczytu boolean, priorytet varchar(20), temat text,
  email_inreplyto text, email_messageid text, pop3_uniqueid text, pop3_internalid text, email_przeczytany boolean,
  email_roboczy boolean, email_wyslany boolean, id_folderu int, id_konfiguracji int, id_firmy int, id_uzytkownika int,
  id_programu int, email_mime text);
create table if not exists zd_email_sesje (id_email int, id_sesji varchar(50), id_programu int);
create table if not exists zd_email_obiekty (id_email int, kod varchar(100), id_programu int, id_obiektu int, adresat text, id_sesji varchar(50));
create table if not exists zd_adresy_email (adres varchar(400) primary key);
create table if not exists zd_email_adresy (id_email int, adres varchar(400), pole varchar(10));
create table if not exists zd_ksiazka_adresowa (id_obiektu int, kontekst varchar(100), nazwa varchar(200), e_mail varchar(200), id_programu int, id_firmy int);
create table if not exists zd_ustawienia_kontrolek (id_firmy int, id_programu int, id_uzytkownika int, kontrolka varchar(100),
  ustawienia_xml text, szerokosc int, wysokosc int);
create table if not exists zd_email_szablony (id_szablonu serial primary key, id_programu int, nazwa varchar(200), temat text,
  szablon_tresc text, id_konfiguracji int, czy_html smallint not null default 1, opis varchar(500));
create table if not exists zd_email_operacje (kod_operacji varchar(50) primary key, opis varchar(200));
create table if not exists zd_email_szablony_operacji (kod_operacji varchar(50), id_konfiguracji int, id_szablonu int);
create table if not exists zd_dokument_podstawowy (id_dokumentu_podstawowego serial primary key, nazwa_pliku varchar(260), dokument bytea);
create table if not exists zd_tokeny_uzytkownika (id_konta int primary key, access_token text, refresh_token text, expires_in bigint,
  data_generowania timestamp, user_id varchar(50));

-- version, configuration, folders
create or replace function zd_sp_pobierz_wersje_epoczty() returns table(wersja varchar) language sql as
$$ select w.wersja from zd_wersja w limit 1 $$;

create or replace function zd_sp_pobierz_konfiguracje_konta(idUzytkownika int, idProgramu int, idFirmy int, kontoIndywidualne boolean)
returns setof zd_konfiguracja language sql as $$
  select * from zd_konfiguracja k where k.id_firmy = $3 and k.id_programu = $2 and k.konto_indywidualne = $4
    and (not $4 or k.id_uzytkownika = $1) order by k.id $$;

create or replace function zd_pobierz_konfiguracje_poz(id_konfiguracji int) returns table(kod varchar, wartosc varchar) language sql as
$$ select p.kod, p.wartosc from zd_konfiguracja_poz p where p.id_konfiguracji = $1 $$;

create or replace function zd_sp_pobierz_foldery(idFirmy int, idProgramu int, idUzytkownika int, idKonfiguracji int, domyslny boolean default true)
returns table(id_folderu int, kod varchar, nazwa_folderu varchar) language sql as
$$ select f.id_folderu, f.kod, f.nazwa_folderu from zd_foldery f where f.domyslny or not $5 order by f.id_folderu $$;

-- passwords: kept base64-encoded in zd_konfiguracja.haslo
create or replace function zd_sp_zakodujhaslo(haslo varchar) returns table(haslozakodowane varchar) language sql as
$$ select encode(convert_to($1, 'UTF8'), 'base64')::varchar $$;
create or replace function zd_sp_odkodujhaslo(haslo varchar) returns table(hasloodkodowane varchar) language sql as
$$ select convert_from(decode(coalesce($1, ''), 'base64'), 'UTF8')::varchar $$;

-- send parameters of a session
create or replace function zd_sp_dodaj_parametr(idSesji varchar, kod varchar, wartosc varchar) returns void language sql as
$$ insert into zd_parametry(id_sesji, kod, wartosc) values ($1, $2, $3) $$;
create or replace function zd_sp_pobierz_parametry(idSesji varchar) returns table(kod varchar, wartosc text) language sql as
$$ select p.kod, p.wartosc from zd_parametry p where p.id_sesji = $1 order by p.id $$;

-- operation log
create or replace function zd_sp_eplog_pozycja_dodaj(idGrupy varchar, idSesji varchar, funkcja varchar, komunikat varchar,
  szczegoly boolean, kodStatusu int, blad boolean, zakonczono boolean, idObiektu int) returns void language sql as
$$ insert into zd_eplog(id_grupy, id_sesji, funkcja, komunikat, szczegoly, kod_statusu, blad, zakonczono, id_obiektu)
   values (nullif($1, ''), $2, $3, $4, $5, $6, $7, $8, $9) $$;

-- status text of a session from its last entry
create or replace function zd_eplog_status(sesja varchar) returns varchar language sql as $$
  select case when l.kod_statusu is null then case when l.zakonczono then 'Wykonano' else 'W trakcie' end
    when l.kod_statusu = 0 then 'Anulowano' when l.kod_statusu = -1 then 'Przerwano' when l.kod_statusu = -2 then 'Błąd'
    when l.kod_statusu = -3 then 'Oczekuje na ponowienie' when l.kod_statusu = -4 then 'Oczekuje na edycję'
    when l.kod_statusu = -8 then 'Błąd krytyczny' else 'Błąd techniczny' end
  from zd_eplog l where l.id_sesji = $1 order by l.lp desc limit 1 $$;

-- level 0: operator (Info) entries only; 1: all entries
create or replace function zd_sp_eplog_operacja_pobierz(idSesji varchar, szczegoly smallint)
returns table(lp int, funkcja varchar, komunikat text, status varchar, data timestamp) language sql as
$$ select l.lp, l.funkcja, l.komunikat, zd_eplog_status($1), l.data from zd_eplog l
   where l.id_sesji = $1 and ($2 >= 1 or not l.szczegoly) order by l.lp $$;

create or replace function zd_sp_eplog_operacje_pobierz(idGrupy varchar)
returns table(id_sesji varchar, lp bigint, adresat text, tytul text, data timestamp, status varchar) language sql as
$$ select s.id_sesji, row_number() over (order by s.data), (select p.wartosc from zd_parametry p where p.id_sesji = s.id_sesji and lower(p.kod) = 'do' order by p.id desc limit 1),
     (select p.wartosc from zd_parametry p where p.id_sesji = s.id_sesji and lower(p.kod) = 'temat' order by p.id desc limit 1), s.data, zd_eplog_status(s.id_sesji)
   from (select l.id_sesji, min(l.data) as data from zd_eplog l where l.id_grupy = $1 group by l.id_sesji) s order by s.data $$;

create or replace function zd_sp_eplog_obiektid_pobierz(idSesji varchar) returns table(id_obiektu int) language sql as
$$ select l.id_obiektu from zd_eplog l where l.id_sesji = $1 and l.id_obiektu is not null order by l.lp desc limit 1 $$;

create or replace function zd_sp_eplog_operacja_usun(idSesji varchar) returns void language sql as
$$ delete from zd_eplog where id_sesji = $1 $$;

-- signatures
create or replace function zd_sp_pobierz_domyslny_podpis(idFirmy int, idUzytkownika int, idKonfiguracji int, idProgramu int)
returns table(id int) language sql as
$$ select p.id from zd_podpisy p where p.domyslny and p.id_konfiguracji = $3 and ($2 is null or p.id_uzytkownika is null or p.id_uzytkownika = $2)
   order by p.id limit 1 $$;
create or replace function zd_sp_pobierz_szczegolypodpisu(idPodpisu int) returns table(id int, nazwa varchar, podpis text) language sql as
$$ select p.id, p.nazwa, p.podpis from zd_podpisy p where p.id = $1 $$;

-- mails
create or replace function zd_sp_dodaj_email(email_Do varchar, email_DW varchar, email_Od varchar, email_UDW varchar, tresc varchar,
  data timestamp, liczba_Zalacznikow int, zalacznik_ICS varchar, potwierdzenie_Odczytu boolean, priorytet varchar, temat varchar,
  email_InReplyTo varchar, email_MessageId varchar, pop3_UniqueId varchar, pop3_InternalId varchar, email_Przeczytany boolean,
  email_Roboczy boolean, email_Wyslany boolean, id_Folderu int, id_Konfiguracji int, id_Firmy int, id_Uzytkownika int,
  id_Programu int, email_Mime text) returns table(id int) language sql as
$$ insert into zd_emaile(email_do, email_dw, email_od, email_udw, tresc, data, liczba_zalacznikow, zalacznik_ics, potwierdzenie_odczytu,
     priorytet, temat, email_inreplyto, email_messageid, pop3_uniqueid, pop3_internalid, email_przeczytany, email_roboczy, email_wyslany,
     id_folderu, id_konfiguracji, id_firmy, id_uzytkownika, id_programu, email_mime)
   values ($1, $2, $3, $4, $5, $6, $7, nullif($8, ''), $9, $10, $11, $12, $13, nullif($14, ''), nullif($15, ''), $16, $17, $18, $19, $20, $21, $22, $23, $24)
   returning zd_emaile.id $$;

create or replace function zd_sp_zapisz_email(email_Do varchar, email_Od varchar, tresc varchar, data timestamp, liczba_Zalacznikow int,
  potwierdzenie_Odczytu boolean, priorytet varchar, temat varchar, email_Mime varchar, id_Folderu int, id int) returns void language sql as
$$ update zd_emaile set email_do = $1, email_od = $2, tresc = $3, data = $4, liczba_zalacznikow = $5, potwierdzenie_odczytu = $6,
     priorytet = $7, temat = $8, email_mime = $9, id_folderu = $10, email_roboczy = false where zd_emaile.id = $11 $$;

create or replace function zd_sp_dodaj_email_obiekty(idEmail int, idSesji varchar, idProgramu int) returns void language sql as
$$ insert into zd_email_sesje values ($1, $2, $3) $$;
create or replace function zd_sp_dodaj_email_obiekt(idEmail int, kod varchar, idProgramu int, idObiektu int, idSesji varchar) returns void language sql as
$$ insert into zd_email_obiekty(id_email, kod, id_programu, id_obiektu, id_sesji) values ($1, $2, $3, $4, $5) $$;
create or replace function zd_sp_dodaj_email_obiekt_z_ksiazki(idEmail int, kod varchar, idProgramu int, idObiektu int, adresat varchar) returns void language sql as
$$ insert into zd_email_obiekty(id_email, kod, id_programu, id_obiektu, adresat) values ($1, $2, $3, $4, $5) $$;

-- address lists: ';'-separated; the address book's columns in the order the window reads them by index
create or replace function zd_sp_dodaj_adresy_email(adresyEmail varchar) returns void language sql as
$$ insert into zd_adresy_email select distinct trim(a) from unnest(string_to_array($1, ';')) a where trim(a) <> '' on conflict do nothing $$;
create or replace function zd_sp_email_intersekcja(idEmail varchar, adresyEmail varchar, pole varchar) returns void language sql as
$$ insert into zd_email_adresy select $1::int, trim(a), $3 from unnest(string_to_array($2, ';')) a where trim(a) <> '' $$;
create or replace function zd_sp_email_usunintersekcja(idEmail int, pole varchar) returns void language sql as
$$ delete from zd_email_adresy where id_email = $1 and zd_email_adresy.pole = $2 $$;

create or replace function zd_sp_pobierz_ksiazke_aplikacja(prgKod int, id_Firmy int)
returns table(kontekst varchar, id_obiektu int, nazwa varchar, e_mail varchar) language sql as
$$ select k.kontekst, k.id_obiektu, k.nazwa, k.e_mail from zd_ksiazka_adresowa k
   where (k.id_programu is null or k.id_programu = $1) and (k.id_firmy is null or k.id_firmy = $2) order by k.nazwa $$;
create or replace function zd_sp_pobierz_wiadomosci_suggester(input varchar, prgKod int, id_Firmy int, id_Konfiguracji int)
returns table(e_mail varchar) language sql as
$$ select a.adres from zd_adresy_email a where a.adres ilike '%' || $1 || '%' order by a.adres $$;

-- binary attachments
create or replace function sp_zd_email_pobierzdokumentpodstawowy(id_dokumentu_podstawowego int)
returns table(nazwa_pliku varchar, dokument bytea) language sql as
$$ select d.nazwa_pliku, d.dokument from zd_dokument_podstawowy d where d.id_dokumentu_podstawowego = $1 $$;

-- control settings
create or replace function zd_sp_pobierz_ustawienia_kontrolek(idFirmy int, idProgramu int, idUzytkownika int, kontrolka varchar)
returns table(ustawieniaxml text, szerokosc int, wysokosc int) language sql as
$$ select u.ustawienia_xml, u.szerokosc, u.wysokosc from zd_ustawienia_kontrolek u
   where u.id_firmy is not distinct from $1 and u.id_programu is not distinct from $2 and u.id_uzytkownika is not distinct from $3 and u.kontrolka = $4 $$;
create or replace function zd_sp_zapisz_ustawienia_kontrolek(idFirmy int, idProgramu int, idUzytkownika int, kontrolka varchar,
  ustawieniaXml varchar, szerokosc int, wysokosc int) returns void language sql as
$$ delete from zd_ustawienia_kontrolek u where u.id_firmy is not distinct from $1 and u.id_programu is not distinct from $2
     and u.id_uzytkownika is not distinct from $3 and u.kontrolka = $4;
   insert into zd_ustawienia_kontrolek values ($1, $2, $3, $4, $5, $6, $7) $$;

-- templates
create or replace function sp_zd_email_listaszablonow() returns table(id_szablonu int, opis varchar, nazwa varchar, temat text, czy_html smallint)
language sql as $$ select s.id_szablonu, s.opis, s.nazwa, s.temat, s.czy_html from zd_email_szablony s order by s.nazwa $$;
create or replace function sp_zd_email_pobierzszablon(id_szablonu int) returns setof zd_email_szablony language sql as
$$ select * from zd_email_szablony s where s.id_szablonu = $1 $$;
create or replace function sp_zd_email_zapiszszablon(id_Szablonu int, id_Programu int, nazwa varchar, temat varchar, szablon_tresc varchar,
  id_Konfiguracji int, czy_html smallint, opis varchar) returns void language sql as
$$ update zd_email_szablony s set id_programu = $2, nazwa = $3, temat = $4, szablon_tresc = $5, id_konfiguracji = $6, czy_html = $7, opis = $8
     where s.id_szablonu = $1;
   insert into zd_email_szablony(id_programu, nazwa, temat, szablon_tresc, id_konfiguracji, czy_html, opis)
     select $2, $3, $4, $5, $6, $7, $8 where coalesce($1, 0) = 0 $$;
create or replace function sp_zd_email_usunszablon(id_szablonu int) returns void language sql as
$$ delete from zd_email_szablony_operacji o where o.id_szablonu = $1; delete from zd_email_szablony s where s.id_szablonu = $1 $$;
create or replace function sp_zd_email_powielszablon(id_szablonu int) returns void language sql as
$$ insert into zd_email_szablony(id_programu, nazwa, temat, szablon_tresc, id_konfiguracji, czy_html, opis)
   select s.id_programu, s.nazwa || ' - kopia', s.temat, s.szablon_tresc, s.id_konfiguracji, s.czy_html, s.opis from zd_email_szablony s where s.id_szablonu = $1 $$;
create or replace function sp_zd_email_listaszablonowoperacje(id_konfiguracji int)
returns table(kod_operacji varchar, opis varchar, id_szablonu int) language sql as
$$ select o.kod_operacji, o.opis, coalesce(a.id_szablonu, 0) from zd_email_operacje o
   left join zd_email_szablony_operacji a on a.kod_operacji = o.kod_operacji and a.id_konfiguracji is not distinct from $1 order by o.kod_operacji $$;
create or replace function sp_zd_email_przypiszszablonoperacji(kod_operacji varchar, id_konfiguracji int, id_szablonu int) returns void language sql as
$$ delete from zd_email_szablony_operacji a where a.kod_operacji = $1 and a.id_konfiguracji is not distinct from $2;
   insert into zd_email_szablony_operacji select $1, $2, $3 where coalesce($3, 0) <> 0 $$;

-- OAuth 2.0 tokens (read back by inline SQL from zd_tokeny_uzytkownika)
create or replace function zd_sp_zapisztoken(id_konta int, token varchar, refreshToken varchar, issued timestamp, expiresIn bigint, userId varchar)
returns void language sql as
$$ insert into zd_tokeny_uzytkownika values ($1, $2, $3, $5, $4, $6) on conflict (id_konta) do update
   set access_token = excluded.access_token, refresh_token = excluded.refresh_token, expires_in = excluded.expires_in,
       data_generowania = excluded.data_generowania, user_id = excluded.user_id $$;
