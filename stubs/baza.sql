-- Stand-in for the host's database (PostgreSQL in place of the host's SQL server): the tables and
-- columns that the program's SQL and the host stand-in read, and a small sample. The customer
-- columns that the program's filter compares are citext, case-blind as the host's server compares.
CREATE EXTENSION IF NOT EXISTS citext;
CREATE TABLE pd_Podmiot (pd_Nazwa varchar(100) NOT NULL, pd_NIP varchar(20) NOT NULL);
CREATE TABLE sl_Magazyn (mag_Id int PRIMARY KEY, mag_Symbol varchar(3) NOT NULL);
CREATE TABLE sl_Kategoria (kat_Id int PRIMARY KEY, kat_Nazwa varchar(50) NOT NULL);
CREATE TABLE fl__Flagi (flg_Id int PRIMARY KEY, flg_IdGrupy int NOT NULL, flg_Text varchar(30) NOT NULL);
CREATE TABLE fl_Wartosc (flw_IdGrupyFlag int NOT NULL, flw_IdFlagi int, flw_IdObiektu int NOT NULL);
CREATE TABLE sl_GrupaKh (grk_Id int PRIMARY KEY, grk_Nazwa varchar(50) NOT NULL);
CREATE TABLE kh__Kontrahent (kh_Id int PRIMARY KEY, kh_Symbol citext NOT NULL, kh_Osoba boolean NOT NULL DEFAULT false, kh_IdGrupa int);
CREATE TABLE adr__Ewid (adr_IdObiektu int NOT NULL, adr_TypAdresu int NOT NULL, adr_Nazwa citext NOT NULL);
CREATE TABLE tw__Towar (tw_Id int PRIMARY KEY, tw_Symbol varchar(20) NOT NULL);
CREATE TABLE dok__Dokument (
    dok_Id serial PRIMARY KEY,
    dok_Typ int NOT NULL,
    dok_Nr int NOT NULL,
    dok_NrPelny varchar(30) NOT NULL,
    dok_NrPelnyOryg varchar(30) NOT NULL DEFAULT '',
    dok_DataWyst timestamp NOT NULL,
    dok_DataZakDostawy timestamp,
    dok_DataMag timestamp,
    dok_PlatnikId int NOT NULL,
    dok_OdbiorcaId int NOT NULL,
    dok_MagId int NOT NULL,
    dok_KatId int,
    dok_WartBrutto numeric(16,2) NOT NULL DEFAULT 0,
    dok_Uwagi varchar(500) NOT NULL DEFAULT '',
    dok_Status int NOT NULL,
    dok_PlatGotowkaKwota numeric(16,2) NOT NULL DEFAULT 0,
    dok_PlatKartaKwota numeric(16,2) NOT NULL DEFAULT 0,
    dok_PlatKredytKwota numeric(16,2) NOT NULL DEFAULT 0,
    dok_PlatKredytTermin timestamp,
    dok_PlatPrzelewKwota numeric(16,2) NOT NULL DEFAULT 0,
    dok_PlatRatyKwota numeric(16,2) NOT NULL DEFAULT 0
);
CREATE TABLE dok_Pozycja (
    ob_Id serial PRIMARY KEY,
    ob_DokHanId int NOT NULL REFERENCES dok__Dokument ON DELETE CASCADE,
    ob_TowId int,
    ob_UslJednNazwa varchar(100),
    ob_Ilosc numeric(16,4) NOT NULL,
    ob_VatId int,
    ob_CenaNettoPrzedRabatem numeric(16,2) NOT NULL,
    ob_CenaNettoPoRabacie numeric(16,2) NOT NULL,
    ob_WartNetto numeric(16,2) NOT NULL,
    ob_WartBrutto numeric(16,2) NOT NULL
);

INSERT INTO pd_Podmiot VALUES ('Przykładowa Hurtownia Sp. z o.o.', '951-000-11-22');
INSERT INTO sl_Magazyn VALUES (1, 'MAG'), (2, 'SKL');
INSERT INTO sl_Kategoria VALUES (1, 'Sprzedaż detaliczna');
INSERT INTO fl__Flagi VALUES (1, 8, 'Pilne');
INSERT INTO sl_GrupaKh VALUES (1, 'Odbiorcy');
INSERT INTO kh__Kontrahent VALUES (1, 'NOWAK', false, 1), (2, 'KOWALSKI', true, 1);
INSERT INTO adr__Ewid VALUES (1, 1, 'Nowak i Syn Sp. j.'), (2, 1, 'Jan Kowalski');
INSERT INTO tw__Towar VALUES (1, 'KAWA'), (2, 'HERBATA');
INSERT INTO dok__Dokument (dok_Typ, dok_Nr, dok_NrPelny, dok_DataWyst, dok_PlatnikId, dok_OdbiorcaId, dok_MagId, dok_KatId, dok_WartBrutto, dok_Uwagi, dok_Status, dok_PlatGotowkaKwota)
SELECT 16, n, 'ZK ' || n || '/' || to_char(d, 'YYYY'), d, kh, kh, 1, 1, w, u, 5, w
FROM (VALUES (1, date_trunc('day', now()) - interval '10 days', 1, 61.50, 'Dostawa rano'),
             (2, date_trunc('day', now()) - interval '5 days', 2, 24.60, ''),
             (3, date_trunc('day', now()) - interval '2 days', 1, 36.90, '')) AS z(n, d, kh, w, u);
INSERT INTO dok_Pozycja (ob_DokHanId, ob_TowId, ob_Ilosc, ob_VatId, ob_CenaNettoPrzedRabatem, ob_CenaNettoPoRabacie, ob_WartNetto, ob_WartBrutto)
VALUES (1, 1, 2, 100, 10, 10, 20, 24.60), (1, 2, 3, 100, 10, 10, 30, 36.90),
       (2, 1, 2, 100, 10, 10, 20, 24.60),
       (3, 2, 1, 100, 10, 10, 10, 12.30), (3, 2, 2, 100, 10, 10, 20, 24.60);
INSERT INTO fl_Wartosc VALUES (8, 1, 3);
