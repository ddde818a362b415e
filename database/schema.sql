-- Schema of the database shared by Program.exe, SMSwysylka\program.exe and ksef\KSeF_ValraNex.exe:
-- every table and column their SQL reads or writes and that no program creates itself.
-- The four KSeF tables (nex_wyp__sl_handlowcyCertyfikaty, nex_wyp_dokumentyKsef,
-- nex_wyp_dokumentyKsefQRcode, nex_wyp_dokumentyKsefBledy) are not here: KSeF_ValraNex.exe
-- creates them at start (Aktualizacja) while nex_wyp_ustawienia row 2000 holds version '1'.
-- Plain T-SQL, loaded into an empty database through the SQL Server stand-in (stubs/SqlServer).

-- ===========================================================================================
-- ValraNex: settings and dictionaries
-- ===========================================================================================

-- KSeF_ValraNex TestKSeF reads "select *" and takes column index 3 as us_wartosc1,
-- so us_wartosc1 must stay the fourth column.
CREATE TABLE nex_wyp_ustawienia (
    us_id int NOT NULL PRIMARY KEY,
    us_1opis nvarchar(200) DEFAULT '',
    us_wartosc4 nvarchar(200) DEFAULT '',
    us_wartosc1 nvarchar(max) DEFAULT ''
);

CREATE TABLE nex_wyp__sl_vat (
    vat_id int NOT NULL PRIMARY KEY,
    vat_symbol nvarchar(10),
    vat_nazwa nvarchar(50),
    vat_stawka decimal(5,2)
);

CREATE TABLE nex_wyp__kontrahenciKraj (
    kr_id int NOT NULL PRIMARY KEY,
    kr_nazwa nvarchar(100),
    kr_symbol nvarchar(5),
    kr_ue bit DEFAULT 0,
    kr_symbolVAT nvarchar(5),
    kr_KrajNip bit DEFAULT 0
);

CREATE TABLE nex_wyp__sl_naglowki (
    nag_oddzialSymbol nvarchar(20) NOT NULL PRIMARY KEY,
    nag_naglowek1 nvarchar(max),
    nag_naglowek2 nvarchar(max),
    nag_miejsce nvarchar(100)
);

CREATE TABLE nex_wyp__sl_mechnik (
    rezm_id int NOT NULL PRIMARY KEY,
    rezm_nazwisko nvarchar(100) DEFAULT '',
    rezm_imie nvarchar(100) DEFAULT '',
    rezm_oddzial nvarchar(50),
    rezm_email nvarchar(200),
    rezm_nrpelny nvarchar(50)
);

CREATE TABLE nex_wyp__sl_handlowcyEmail (
    rezhe_idh int NOT NULL PRIMARY KEY,
    rezhe_nazwa nvarchar(200),
    rezhe_nadawca nvarchar(200),
    rezhe_serwer nvarchar(200),
    rezhe_user nvarchar(200),
    rezhe_haslo nvarchar(200),
    rezhe_port int,
    rezhe_hasloWychodzace bit DEFAULT 0,
    rezhe_ssl bit DEFAULT 0,
    rezhe_kopiaBcc bit DEFAULT 0,
    rezhe_naglowek nvarchar(max),
    rezhe_stopka nvarchar(max)
);

CREATE TABLE nex_wyp__sl_zlecStatus (
    zlecs_id int NOT NULL PRIMARY KEY,
    zlecs_symbol nvarchar(10),
    zlecs_nazwa nvarchar(100),
    zlecs_nazwa2 nvarchar(100)
);

CREATE TABLE nex_wyp__sl_zlecRodzaj (
    zlecr_id int NOT NULL PRIMARY KEY,
    zlecr_symbol nvarchar(10),
    zlecr_nazwa nvarchar(100),
    zlecr_nazwa2 nvarchar(100)
);

CREATE TABLE nex_wyp__sl_zlecRodzajPod (
    zlecrp_id int NOT NULL PRIMARY KEY,
    zlecrp_symbol nvarchar(10),
    zlecrp_nazwa nvarchar(100),
    zlecrp_nazwa2 nvarchar(100)
);

CREATE TABLE nex_wyp_SerStanowiska (
    zls_id int NOT NULL PRIMARY KEY,
    zls_nazwa nvarchar(100)
);

CREATE TABLE nex_wyp__sl_opoStatus (
    opos_id int NOT NULL PRIMARY KEY,
    opos_symbol nvarchar(20),
    opos_nazwa nvarchar(100)
);

CREATE TABLE nex_wyp__sl_rezrodzaj (
    rezr_id int,
    rezr_nazwa nvarchar(100),
    rezr_fakturowanie nvarchar(50),
    rezr_przeznaczenie nvarchar(50)
);

CREATE TABLE nex_wyp__sl_rezstatus (
    rezs_id int NOT NULL PRIMARY KEY,
    rezs_statusGlowny nvarchar(50)
);

-- ===========================================================================================
-- ValraNex: print templates
-- ===========================================================================================

CREATE TABLE nex_wyp__sl_wzorceWydrukow (
    rezw_id int NOT NULL PRIMARY KEY,
    rezw_nazwa nvarchar(200),
    rezw_rodzaj nvarchar(100),
    rezw_przeznaczenie nvarchar(50),
    rezw_domyslny int DEFAULT 0,
    rezw_del bit DEFAULT 0,
    rezw_tresc nvarchar(max),
    rezw_kopii smallint DEFAULT 1,
    rezw_tabelaCzcionka nvarchar(50) DEFAULT '',
    rezw_tabelaSize nvarchar(20) DEFAULT '',
    rezw_twpw1 bit DEFAULT 0,
    rezw_twpw2 bit DEFAULT 0,
    rezw_innaDrukarka bit DEFAULT 0,
    rezw_innaDrukarkaNazwa nvarchar(200),
    rezw_marginesL decimal(10,6) DEFAULT 0,
    rezw_marginesP decimal(10,6) DEFAULT 0,
    rezw_marginesG decimal(10,6) DEFAULT 0,
    rezw_marginesD decimal(10,6) DEFAULT 0,
    rezw_nazwaEmail nvarchar(200) DEFAULT '',
    rezw_nazwaEmailTresc nvarchar(max) DEFAULT ''
);

-- Drukuj reads "select *" and takes column index 2 of rows 0-8 as the HTML of
-- {wtTabelaWlasna1}..{wtTabelaWlasna9}; the code names no column of this table.
CREATE TABLE nex_wyp__sl_wzorceWydrukowTabele (
    rezwt_id int NOT NULL PRIMARY KEY,
    rezwt_nazwa nvarchar(200),
    rezwt_tresc nvarchar(max)
);

CREATE TABLE nex_wyp__KantrahenciWydruki (
    khw_khid int,
    khw_wydrukId int,
    khw_wygasa nvarchar(20),
    khw_dodano datetime
);

CREATE TABLE nex_wyp__sl_wzorceWydrukowOstatnie (
    ost_dokId numeric(18,0),
    ost_rezwId int,
    ost_typ nvarchar(100),
    ost_nazwa nvarchar(200),
    ost_przeznaczenie nvarchar(50)
);

-- ===========================================================================================
-- ValraNex: customers, vehicles, products
-- ===========================================================================================

CREATE TABLE nex_wyp__kontrahenci (
    kh_id int NOT NULL PRIMARY KEY,
    kh_symbol nvarchar(50) DEFAULT '',
    kh_nazwa nvarchar(200) DEFAULT '',
    kh_nazwapelna nvarchar(500) DEFAULT '',
    kh_kod nvarchar(20) DEFAULT '',
    kh_miasto nvarchar(100) DEFAULT '',
    kh_ulica nvarchar(100) DEFAULT '',
    kh_nrdomu nvarchar(20) DEFAULT '',
    kh_nrlokalu nvarchar(20) DEFAULT '',
    kh_nip nvarchar(30) DEFAULT '',
    kh_telefon nvarchar(100) DEFAULT '',
    kh_email nvarchar(200) DEFAULT '',
    kh_uwagi nvarchar(max) DEFAULT '',
    kh_opis nvarchar(max) DEFAULT '',
    kh_bankNazwa nvarchar(100) DEFAULT '',
    kh_bankNumer nvarchar(50) DEFAULT '',
    kh_del bit DEFAULT 0,
    kh_telefon2 nvarchar(100) DEFAULT '',
    kh_email2 nvarchar(200) DEFAULT '',
    kh_czas int DEFAULT 0,
    kh_grupa nvarchar(50) DEFAULT '',
    kh_cecha nvarchar(50) DEFAULT '',
    kh_rodzaj nvarchar(50) DEFAULT '',
    kh_komunikat nvarchar(max) DEFAULT '',
    kh_spoznienie int DEFAULT 0,
    kh_osfiz bit DEFAULT 0,
    kh_regon nvarchar(20) DEFAULT '',
    kh_krs nvarchar(20) DEFAULT '',
    kh_formaPlatnosci nvarchar(50) DEFAULT '',
    kh_krajId int DEFAULT 10,
    kh_jednSamoTerytKSef bit DEFAULT 0,
    kh_grupaVatKSef bit DEFAULT 0,
    kh_BDO nvarchar(20) DEFAULT ''
);

CREATE TABLE nex_wyp__kontrahenciPracownicy (
    khp_id int NOT NULL PRIMARY KEY,
    khp_khId int,
    khp_nazwisko nvarchar(100),
    khp_telefon nvarchar(100),
    khp_email nvarchar(200),
    khp_dowod nvarchar(50),
    khp_pesel nvarchar(20),
    khp_uprawnienia nvarchar(100),
    khp_adres nvarchar(500)
);

-- Discounts and individual prices of a customer (kontrahenciRabat): khr_twid 0 = all products and services,
-- khr_cenaNetto 0 = no individual price.
CREATE TABLE nex_wyp__kontrahenciRabat (
    khr_id int NOT NULL PRIMARY KEY,
    khr_khid int,
    khr_twid numeric(18,0) DEFAULT 0,
    khr_rabat decimal(5,2) DEFAULT 0,
    khr_cenaNetto money DEFAULT 0
);

CREATE TABLE nex_wyp_pojazdy (
    poj_id numeric(18,0) NOT NULL PRIMARY KEY,
    poj_khid int,
    poj_nrrej nvarchar(20) DEFAULT '',
    poj_vin nvarchar(50) DEFAULT '',
    poj_marka nvarchar(100) DEFAULT '',
    poj_model nvarchar(100) DEFAULT '',
    poj_symbol nvarchar(50),
    poj_rodzaj nvarchar(50),
    poj_nadwozie nvarchar(50),
    poj_pojemnosc nvarchar(50),
    poj_dtprodukcja nvarchar(50),
    poj_paliwo nvarchar(50),
    poj_osob nvarchar(50),
    poj_moc nvarchar(50),
    poj_opis nvarchar(max),
    poj_opiswww nvarchar(max),
    poj_w1 nvarchar(200),
    poj_w2 nvarchar(200),
    poj_w3 nvarchar(200),
    poj_w4 nvarchar(200),
    poj_nabycie nvarchar(50),
    poj_gwarancja nvarchar(50),
    poj_zbiornik nvarchar(50)
);

CREATE TABLE nex_wyp_pojazdyFoto (
    pojf_id numeric(18,0) NOT NULL PRIMARY KEY,
    pojf_idpoj numeric(18,0),
    pojf_rodzaj nvarchar(50),
    pojf_nazwa nvarchar(200),
    pojf_opis nvarchar(max),
    pojf_image varbinary(max),
    pojf_plik nvarchar(500),
    pojf_dodano datetime
);

CREATE TABLE nex_wyp__towary (
    tw_id numeric(18,0) NOT NULL PRIMARY KEY,
    tw_rodzaj int,
    tw_symbol nvarchar(50),
    tw_nazwa nvarchar(500),
    tw_opis nvarchar(max) DEFAULT '',
    tw_grupa nvarchar(50) DEFAULT '',
    tw_pkwiu nvarchar(50) DEFAULT '',
    tw_jm nvarchar(20),
    tw_cenaNetto money DEFAULT 0,
    tw_cenaBrutto money DEFAULT 0,
    tw_cenaNettoEwidencyjna money DEFAULT 0,
    tw_vatid int DEFAULT 1000,
    tw_marza bit DEFAULT 0,
    tw_aktywny bit DEFAULT 1,
    tw_del bit DEFAULT 0,
    tw_pktKlient int DEFAULT 0,
    tw_pktMechanik int DEFAULT 0,
    tw_pktHandlowiec int DEFAULT 0,
    tw_kodKreskowy1 nvarchar(50) DEFAULT '',
    tw_GTU int DEFAULT 0
);

-- twp_opis..twp_prowHandlowiec are read back as "1"/"0", twp_komunikatOkno and twp_liczCzas as "True".
CREATE TABLE nex_wyp__towaryParametry (
    twp_twid numeric(18,0) NOT NULL PRIMARY KEY,
    twp_opis int DEFAULT 0,
    twp_opisukryty int DEFAULT 0,
    twp_prowMechanik int DEFAULT 0,
    twp_prowHandlowiec int DEFAULT 0,
    twp_pole1 nvarchar(100) DEFAULT '',
    twp_pole2 nvarchar(100) DEFAULT '',
    twp_pole3 nvarchar(100) DEFAULT '',
    twp_pole4 nvarchar(100) DEFAULT '',
    twp_pole5 nvarchar(100) DEFAULT '',
    twp_pole6 nvarchar(100) DEFAULT '',
    twp_kodyInne nvarchar(max) DEFAULT '',
    twp_uwagi nvarchar(max) DEFAULT '',
    twp_bazar nvarchar(50),
    twp_komunikat nvarchar(max) DEFAULT '',
    twp_komunikatOkno bit DEFAULT 0,
    twp_liczCzas bit DEFAULT 0,
    twp_podatekRyczalt decimal(5,2) DEFAULT 0
);

CREATE TABLE nex_wyp__towaryParametryMag (
    twpm_twid numeric(18,0) NOT NULL,
    twpm_magSymb nvarchar(20) NOT NULL,
    twpm_min decimal(18,3),
    twpm_max decimal(18,3),
    PRIMARY KEY (twpm_twid, twpm_magSymb)
);

-- In the product v_stan is a view of stock by warehouse; its definition is not in the code,
-- so here it is a plain table with the three columns Towary reads.
CREATE TABLE v_stan (
    st_twId numeric(18,0),
    st_stan decimal(18,3),
    st_mag nvarchar(20)
);

CREATE TABLE nex_wyp__BazarNex (
    baz_przeznaczenie nvarchar(50),
    baz_nip nvarchar(20),
    baz_mag nvarchar(20),
    baz_komp nvarchar(100),
    baz_sprzedawca nvarchar(200),
    baz_tel nvarchar(50),
    baz_email nvarchar(200),
    baz_branza int
);

-- ===========================================================================================
-- ValraNex: sales documents, settlements, VAT register
-- ===========================================================================================

CREATE TABLE nex_wyp_dokumenty (
    dok_id numeric(18,0) NOT NULL PRIMARY KEY,
    dok_nrpelny nvarchar(50) DEFAULT '',
    dok_mnem nvarchar(10) DEFAULT '',
    dok_typ int,
    dok_podtyp int,
    dok_rodzaj int,
    dok_przeznaczenie nvarchar(50),
    dok_nrroz nvarchar(20) DEFAULT '',
    dok_dataWystawienia datetime,
    dok_dataOtrzymania datetime,
    dok_miejsceWystawienia nvarchar(100) DEFAULT '',
    dok_khid int,
    dok_OdbiorcaKhId int,
    dok_OdbiorcaNazwa nvarchar(500),
    dok_email nvarchar(200) DEFAULT '',
    dok_telefon nvarchar(100) DEFAULT '',
    dok_wartoscUslugiN money DEFAULT 0,
    dok_wartoscUslugiB money DEFAULT 0,
    dok_wartoscTowaryN money DEFAULT 0,
    dok_wartoscTowaryB money DEFAULT 0,
    dok_wartoscNetto money DEFAULT 0,
    dok_wartoscBrutto money DEFAULT 0,
    dok_wartoscKosztN money DEFAULT 0,
    dok_odNetto bit DEFAULT 0,
    dok_DF bit DEFAULT 0,
    dok_MPP bit DEFAULT 0,
    dok_OfflineKSeF bit NOT NULL DEFAULT 0,
    dok_NumerKSeF nvarchar(50) DEFAULT '',
    dok_KsefNpo2 bit DEFAULT 0,
    dok_KsefNpoVAToo bit DEFAULT 0,
    dok_KsefPrzyczynaKorekty nvarchar(500),
    dok_podstZwVatBit bit DEFAULT 0,
    dok_podstZwVatCB nvarchar(200) DEFAULT '',
    dok_podstZwVatText nvarchar(500) DEFAULT '',
    dok_vatRodzaj int DEFAULT 0,
    dok_zaplaconoForma nvarchar(50) DEFAULT '',
    dok_zaplaconoPrzelewTermin datetime,
    dok_zmianaDanychKhKorekta bit DEFAULT 0,
    dok_doDokId numeric(18,0),
    dok_doDokNrPelny nvarchar(50) DEFAULT '',
    dok_nrOryginalu nvarchar(50) DEFAULT '',
    dok_ojciecId numeric(18,0),
    dok_odebral nvarchar(100) DEFAULT '',
    dok_handlowiec nvarchar(100) DEFAULT '',
    dok_mechanik nvarchar(100) DEFAULT '',
    dok_zgloszenieklienta nvarchar(max) DEFAULT '',
    dok_opisserwisu nvarchar(max) DEFAULT '',
    dok_uwagi nvarchar(max) DEFAULT '',
    dok_uwagiZlecenie nvarchar(max) DEFAULT '',
    dok_uwagiukryte nvarchar(max) DEFAULT '',
    dok_wlasne1 nvarchar(200) DEFAULT '',
    dok_wlasne2 nvarchar(200) DEFAULT '',
    dok_wlasne3 nvarchar(200) DEFAULT '',
    dok_wlasne4 nvarchar(200) DEFAULT '',
    dok_wlasne5 nvarchar(200) DEFAULT '',
    dok_wlasne6 nvarchar(200) DEFAULT ''
);

-- dokp_Material: '' for a line of the document, 'M' for a material line.
CREATE TABLE nex_wyp_dokumentyPozycje (
    dokp_id numeric(18,0) NOT NULL PRIMARY KEY,
    dokp_idOjca numeric(18,0),
    dokp_dokid numeric(18,0),
    dokp_lp int,
    dokp_twid numeric(18,0),
    dokp_rodzaj nvarchar(5) DEFAULT '',
    dokp_nazwa nvarchar(500) DEFAULT '',
    dokp_opis nvarchar(max) DEFAULT '',
    dokp_ilosc decimal(18,4) DEFAULT 0,
    dokp_cenaNetto money DEFAULT 0,
    dokp_vat decimal(18,4),
    dokp_cenaBrutto money DEFAULT 0,
    dokp_rabat decimal(18,2) DEFAULT 0,
    dokp_cenaNettoPo money DEFAULT 0,
    dokp_cenaBruttoPo money DEFAULT 0,
    dokp_mechanik nvarchar(100) DEFAULT '',
    dokp_opisNasz nvarchar(max) DEFAULT '',
    dokp_opisUkryty nvarchar(max) DEFAULT '',
    dokp_wartoscNetto money DEFAULT 0,
    dokp_wartoscBrutto money DEFAULT 0,
    dokp_kosztNetto money DEFAULT 0,
    dokp_vatid int,
    dokp_Material nvarchar(5) DEFAULT ''
);

CREATE TABLE nex_wyp_rozliczenia (
    ro_id numeric(18,0) NOT NULL PRIMARY KEY,
    ro_dokid numeric(18,0),
    ro_typ int,
    ro_typ2 int,
    ro_kierunek int,
    ro_typnazwa nvarchar(50) DEFAULT '',
    ro_data datetime,
    ro_nr int,
    ro_nrpelny nvarchar(50) DEFAULT '',
    ro_tytulem nvarchar(500) DEFAULT '',
    ro_splata money DEFAULT 0,
    ro_zadatek bit DEFAULT 0,
    ro_wystawil nvarchar(100) DEFAULT '',
    ro_odebral nvarchar(100) DEFAULT '',
    ro_uwagi nvarchar(max) DEFAULT ''
);

CREATE TABLE nex_wyp_rejVat (
    rvat_dokid numeric(18,0),
    rvat_vatId int,
    rvat_netto money,
    rvat_vat money,
    rvat_brutto money
);

CREATE TABLE nex_wyp_rejVatJpkGTU (
    gtu_dokId numeric(18,0) NOT NULL PRIMARY KEY,
    GTU_00 bit DEFAULT 0,
    GTU_01 bit DEFAULT 0,
    GTU_02 bit DEFAULT 0,
    GTU_03 bit DEFAULT 0,
    GTU_04 bit DEFAULT 0,
    GTU_05 bit DEFAULT 0,
    GTU_06 bit DEFAULT 0,
    GTU_07 bit DEFAULT 0,
    GTU_08 bit DEFAULT 0,
    GTU_09 bit DEFAULT 0,
    GTU_10 bit DEFAULT 0,
    GTU_11 bit DEFAULT 0,
    GTU_12 bit DEFAULT 0,
    GTU_13 bit DEFAULT 0
);

CREATE TABLE nex_wyp_rejVatJpk (
    jpk_dokId numeric(18,0) NOT NULL PRIMARY KEY,
    SW bit DEFAULT 0,
    EE bit DEFAULT 0,
    TP bit DEFAULT 0,
    TT_WNT bit DEFAULT 0,
    TT_D bit DEFAULT 0,
    MR_T bit DEFAULT 0,
    MR_UZ bit DEFAULT 0,
    I_42 bit DEFAULT 0,
    I_63 bit DEFAULT 0,
    B_SPV bit DEFAULT 0,
    B_SPV_DOSTAWA bit DEFAULT 0,
    B_MPV_PROWIZJA bit DEFAULT 0,
    MPP bit DEFAULT 0
);

-- ===========================================================================================
-- ValraNex: service orders, tyre storage, calendar, reservations, contracts
-- ===========================================================================================

-- zl_dokid is text: the code tests isnull(zl_dokid,'0')='' before casting it to numeric.
CREATE TABLE nex_wyp_SerZlecenia (
    zl_id numeric(18,0) NOT NULL PRIMARY KEY,
    zl_nr int,
    zl_nrpelny nvarchar(50) DEFAULT '',
    zl_khid int,
    zl_pojid numeric(18,0),
    zl_status int,
    zl_rodzaj int,
    zl_podtyp int,
    zl_stanowiskoId int,
    zl_przeznaczenie nvarchar(50),
    zl_odebral nvarchar(100) DEFAULT '',
    zl_dokid nvarchar(50) DEFAULT '',
    zl_doknrpelny nvarchar(100) DEFAULT '',
    zl_Rezerwacja nvarchar(5) DEFAULT '',
    zl_dataOtwarcia datetime,
    zl_dataZamkniecia datetime,
    zl_wartoscUslugiN money DEFAULT 0,
    zl_wartoscUslugiB money DEFAULT 0,
    zl_wartoscTowaryN money DEFAULT 0,
    zl_wartoscTowaryB money DEFAULT 0,
    zl_wartoscNetto money DEFAULT 0,
    zl_wartoscBrutto money DEFAULT 0,
    zl_wartoscKosztN money DEFAULT 0,
    zl_telefon nvarchar(100) DEFAULT '',
    zl_email nvarchar(200) DEFAULT '',
    zl_zgloszenieklienta nvarchar(max) DEFAULT '',
    zl_opisserwisu nvarchar(max) DEFAULT '',
    zl_handlowiec nvarchar(100) DEFAULT '',
    zl_mechanik nvarchar(100) DEFAULT '',
    zl_uwagi nvarchar(max) DEFAULT '',
    zl_uwagiukryte nvarchar(max) DEFAULT '',
    zl_wlasne1 nvarchar(200) DEFAULT '',
    zl_wlasne2 nvarchar(200) DEFAULT '',
    zl_wlasne3 nvarchar(200) DEFAULT '',
    zl_wlasne4 nvarchar(200) DEFAULT '',
    zl_wlasne5 nvarchar(200) DEFAULT '',
    zl_wlasne6 nvarchar(200) DEFAULT '',
    zl_SMShist nvarchar(max) DEFAULT '',
    zl_przebieg int,
    zl_dop01 nvarchar(20), zl_dop02 nvarchar(20), zl_dop03 nvarchar(20), zl_dop04 nvarchar(20), zl_dop05 nvarchar(20),
    zl_dop06 nvarchar(20), zl_dop07 nvarchar(20), zl_dop08 nvarchar(20), zl_dop09 nvarchar(20), zl_dop10 nvarchar(20),
    zl_dol01 nvarchar(20), zl_dol02 nvarchar(20), zl_dol03 nvarchar(20), zl_dol04 nvarchar(20), zl_dol05 nvarchar(20),
    zl_dol06 nvarchar(20), zl_dol07 nvarchar(20), zl_dol08 nvarchar(20), zl_dol09 nvarchar(20), zl_dol10 nvarchar(20),
    zl_bop01 nvarchar(20), zl_bop02 nvarchar(20), zl_bop03 nvarchar(20), zl_bop04 nvarchar(20), zl_bop05 nvarchar(20),
    zl_bop06 nvarchar(20), zl_bop07 nvarchar(20), zl_bop08 nvarchar(20), zl_bop09 nvarchar(20), zl_bop10 nvarchar(20),
    zl_bol01 nvarchar(20), zl_bol02 nvarchar(20), zl_bol03 nvarchar(20), zl_bol04 nvarchar(20), zl_bol05 nvarchar(20),
    zl_bol06 nvarchar(20), zl_bol07 nvarchar(20), zl_bol08 nvarchar(20), zl_bol09 nvarchar(20), zl_bol10 nvarchar(20)
);

-- Drukuj reads the material lines with the same query as the order lines, only the table name
-- changed, so both tables have the same columns.
CREATE TABLE nex_wyp_SerZleceniaPozycje (
    zlp_id numeric(18,0) NOT NULL PRIMARY KEY,
    zlp_zlid numeric(18,0),
    zlp_lp int,
    zlp_twid numeric(18,0),
    zlp_rodzaj nvarchar(5) DEFAULT '',
    zlp_nazwa nvarchar(500) DEFAULT '',
    zlp_opis nvarchar(max) DEFAULT '',
    zlp_ilosc decimal(18,4) DEFAULT 0,
    zlp_cenaNetto money DEFAULT 0,
    zlp_vat decimal(18,4),
    zlp_cenaBrutto money DEFAULT 0,
    zlp_rabat decimal(18,2) DEFAULT 0,
    zlp_cenaNettoPo money DEFAULT 0,
    zlp_cenaBruttoPo money DEFAULT 0,
    zlp_mechanik nvarchar(100) DEFAULT '',
    zlp_opisNasz nvarchar(max) DEFAULT '',
    zlp_opisUkryty nvarchar(max) DEFAULT '',
    zlp_wartoscNetto money DEFAULT 0,
    zlp_wartoscBrutto money DEFAULT 0,
    zlp_kosztNetto money DEFAULT 0
);

CREATE TABLE nex_wyp_SerZleceniaPozycjeMaterial (
    zlp_id numeric(18,0) NOT NULL PRIMARY KEY,
    zlp_zlid numeric(18,0),
    zlp_lp int,
    zlp_twid numeric(18,0),
    zlp_rodzaj nvarchar(5) DEFAULT '',
    zlp_nazwa nvarchar(500) DEFAULT '',
    zlp_opis nvarchar(max) DEFAULT '',
    zlp_ilosc decimal(18,4) DEFAULT 0,
    zlp_cenaNetto money DEFAULT 0,
    zlp_vat decimal(18,4),
    zlp_cenaBrutto money DEFAULT 0,
    zlp_rabat decimal(18,2) DEFAULT 0,
    zlp_cenaNettoPo money DEFAULT 0,
    zlp_cenaBruttoPo money DEFAULT 0,
    zlp_mechanik nvarchar(100) DEFAULT '',
    zlp_opisNasz nvarchar(max) DEFAULT '',
    zlp_opisUkryty nvarchar(max) DEFAULT '',
    zlp_wartoscNetto money DEFAULT 0,
    zlp_wartoscBrutto money DEFAULT 0,
    zlp_kosztNetto money DEFAULT 0
);

CREATE TABLE nex_wyp_SerOpony (
    zlo_id numeric(18,0) NOT NULL PRIMARY KEY,
    zlo_khid int,
    zlo_pojid numeric(18,0),
    zlo_status int,
    zlo_nrpelny nvarchar(50) DEFAULT '',
    zlo_datadokumentu datetime,
    zlo_khnazwa nvarchar(500) DEFAULT '',
    zlo_khmiasto nvarchar(100) DEFAULT '',
    zlo_khulica nvarchar(100) DEFAULT '',
    zlo_khnip nvarchar(30) DEFAULT '',
    zlo_telefon nvarchar(100) DEFAULT '',
    zlo_email nvarchar(200) DEFAULT '',
    zlo_lokalizacja nvarchar(100) DEFAULT '',
    zlo_dataod datetime,
    zlo_datado datetime,
    zlo_cenaPrzechowania money DEFAULT 0,
    zlo_cenaWymiany money DEFAULT 0,
    zlo_wartoscOpon money DEFAULT 0,
    zlo_handlowiec nvarchar(100) DEFAULT '',
    zlo_uwagi nvarchar(max) DEFAULT '',
    zlo_uwagiukryte nvarchar(max) DEFAULT '',
    zlo_wlasne1 nvarchar(200) DEFAULT '',
    zlo_wlasne2 nvarchar(200) DEFAULT '',
    zlo_wlasne3 nvarchar(200) DEFAULT '',
    zlo_wlasne4 nvarchar(200) DEFAULT '',
    zlo_wlasne5 nvarchar(200) DEFAULT '',
    zlo_wlasne6 nvarchar(200) DEFAULT ''
);

CREATE TABLE nex_wyp_SerOponyPoz (
    zlop_zloid numeric(18,0),
    zlop_lp int,
    zlop_ilosc decimal(18,4) DEFAULT 0,
    zlop_status bit DEFAULT 0,
    zlop_przeznaczenie nvarchar(100) DEFAULT '',
    zlop_felgi nvarchar(100) DEFAULT '',
    zlop_producent nvarchar(100) DEFAULT '',
    zlop_model nvarchar(100) DEFAULT '',
    zlop_rozmiar nvarchar(50) DEFAULT '',
    zlop_uwagi nvarchar(max) DEFAULT '',
    zlop_lokalizacja nvarchar(100) DEFAULT ''
);

-- zlk_start and zlk_stop are 12-character yyyyMMddHHmm text.
CREATE TABLE nex_wyp_SerKalendarz (
    zlk_id numeric(18,0) NOT NULL PRIMARY KEY,
    zlk_pojazd numeric(18,0),
    zlk_zlid numeric(18,0),
    zlk_platnikid int,
    zlk_start nvarchar(12),
    zlk_stop nvarchar(12),
    zlk_zgloszenieKlienta nvarchar(max) DEFAULT '',
    zlk_opisSerwisu nvarchar(max) DEFAULT '',
    zlk_typ nvarchar(50) DEFAULT ''
);

-- rez_start, rez_stop and rez_stopOdbior are 12-character yyyyMMddHHmm text.
CREATE TABLE nex_wyp__rezerwacje (
    rez_id numeric(18,0) NOT NULL PRIMARY KEY,
    rez_nr int DEFAULT 0,
    rez_nrpelny nvarchar(50) DEFAULT '',
    rez_idOjca numeric(18,0),
    rez_zlId numeric(18,0),
    rez_pojazd numeric(18,0),
    rez_platnikid int,
    rez_status int,
    rez_rodzaj int,
    rez_przeznaczenie nvarchar(50),
    rez_data_wpisu datetime,
    rez_start nvarchar(12),
    rez_stop nvarchar(12),
    rez_stopOdbior nvarchar(12),
    rez_godziny int DEFAULT 0,
    rez_dni decimal(18,4) DEFAULT 0,
    rez_limit decimal(18,2) DEFAULT 0,
    rez_licznikStart decimal(18,2) DEFAULT 0,
    rez_licznikStop decimal(18,2) DEFAULT 0,
    rez_wyposazenieDolicz nvarchar(20) DEFAULT '',
    rez_rabat decimal(18,2) DEFAULT 0,
    rez_cenanetto money DEFAULT 0,
    rez_cenabrutto money DEFAULT 0,
    rez_cenaNettoPo money DEFAULT 0,
    rez_cenaBruttoPo money DEFAULT 0,
    rez_cenaBruttoGodzinaNow money DEFAULT 0,
    rez_cenaBruttoDzienNow money DEFAULT 0,
    rez_cenaBruttoMiesiacNow money DEFAULT 0,
    rez_wartoscNettoPo money DEFAULT 0,
    rez_wartoscBruttoPo money DEFAULT 0,
    rez_wartoscNettoPoRazem money DEFAULT 0,
    rez_wartoscBruttoPoRazem money DEFAULT 0,
    rez_dozaplaty money DEFAULT 0,
    rez_zadatek money DEFAULT 0,
    rez_kaucja money DEFAULT 0,
    rez_limitcenanetto money DEFAULT 0,
    rez_limitcenabrutto money DEFAULT 0,
    rez_paliwoZuzyte decimal(18,2) DEFAULT 0,
    rez_paliwoCena money DEFAULT 0,
    rez_tel nvarchar(100) DEFAULT '',
    rez_email nvarchar(200) DEFAULT '',
    rez_odebral nvarchar(100) DEFAULT '',
    rez_Pesel nvarchar(20) DEFAULT '',
    rez_prawojazdy nvarchar(50) DEFAULT '',
    rez_DowodOsobisty nvarchar(50) DEFAULT '',
    rez_adres nvarchar(500) DEFAULT '',
    rez_mWydania nvarchar(200) DEFAULT '',
    rez_mOdbioru nvarchar(200) DEFAULT '',
    rez_opis nvarchar(max) DEFAULT '',
    rez_handlowiec nvarchar(100) DEFAULT '',
    rez_zbiornikPrzed nvarchar(50) DEFAULT '',
    rez_reprezentant nvarchar(200) DEFAULT '',
    rez_uwagiukryte nvarchar(max) DEFAULT '',
    rez_wlasne1 nvarchar(200) DEFAULT '',
    rez_wlasne2 nvarchar(200) DEFAULT '',
    rez_wlasne3 nvarchar(200) DEFAULT '',
    rez_wlasne4 nvarchar(200) DEFAULT '',
    rez_wlasne5 nvarchar(200) DEFAULT '',
    rez_wlasne6 nvarchar(200) DEFAULT ''
);

CREATE TABLE nex_wyp__rezerwacjePozycje (
    rezp_rezid numeric(18,0),
    rezp_lp int,
    rezp_Nazwa nvarchar(500) DEFAULT '',
    rezp_rodzaj nvarchar(5) DEFAULT '',
    rezp_licz int,
    rezp_czas decimal(18,4) DEFAULT 0,
    rezp_ilosc decimal(18,4) DEFAULT 0,
    rezp_cenaBruttoPo money DEFAULT 0
);

CREATE TABLE nex_wyp_umowy (
    umo_id numeric(18,0) NOT NULL PRIMARY KEY,
    umo_nr int,
    umo_nrpelny nvarchar(50) DEFAULT '',
    umo_nrroz nvarchar(20) DEFAULT '',
    umo_idRez numeric(18,0),
    umo_idKh int,
    umo_dataUmowy datetime
);

CREATE TABLE nex_wyp_umowyFv (
    umof_id numeric(18,0) NOT NULL PRIMARY KEY,
    umof_idumo numeric(18,0),
    umof_idfv numeric(18,0),
    umof_FVdata datetime,
    umof_FVNumerPelny nvarchar(50)
);

-- ===========================================================================================
-- ValraNex: work time and payroll
-- ===========================================================================================

-- cz_data1_1..6 hold the text of DateTimePicker.Value.ToShortDateString() and are read back with
-- Convert.ToDateTime, so they are text here.
CREATE TABLE nex_wyp__czasPracy (
    cz_program nvarchar(50),
    cz_idDok numeric(18,0),
    cz_wykonuje1 nvarchar(100), cz_wykonuje2 nvarchar(100), cz_wykonuje3 nvarchar(100),
    cz_wykonuje4 nvarchar(100), cz_wykonuje5 nvarchar(100),
    cz_data1_1 nvarchar(20), cz_data1_2 nvarchar(20), cz_data1_3 nvarchar(20),
    cz_data1_4 nvarchar(20), cz_data1_5 nvarchar(20), cz_data1_6 nvarchar(20),
    cz_czas1_1 decimal(6,2), cz_czas1_2 decimal(6,2), cz_czas1_3 decimal(6,2),
    cz_czas1_4 decimal(6,2), cz_czas1_5 decimal(6,2), cz_czas1_6 decimal(6,2),
    cz_czas2_1 decimal(6,2), cz_czas2_2 decimal(6,2), cz_czas2_3 decimal(6,2),
    cz_czas2_4 decimal(6,2), cz_czas2_5 decimal(6,2), cz_czas2_6 decimal(6,2),
    cz_czas3_1 decimal(6,2), cz_czas3_2 decimal(6,2), cz_czas3_3 decimal(6,2),
    cz_czas3_4 decimal(6,2), cz_czas3_5 decimal(6,2), cz_czas3_6 decimal(6,2),
    cz_czas4_1 decimal(6,2), cz_czas4_2 decimal(6,2), cz_czas4_3 decimal(6,2),
    cz_czas4_4 decimal(6,2), cz_czas4_5 decimal(6,2), cz_czas4_6 decimal(6,2),
    cz_czas5_1 decimal(6,2), cz_czas5_2 decimal(6,2), cz_czas5_3 decimal(6,2),
    cz_czas5_4 decimal(6,2), cz_czas5_5 decimal(6,2), cz_czas5_6 decimal(6,2),
    cz_stawka1 decimal(18,2), cz_stawka2 decimal(18,2), cz_stawka3 decimal(18,2),
    cz_stawka4 decimal(18,2), cz_stawka5 decimal(18,2)
);

-- cz_id is the mechanic id followed by yyyyMMdd.
CREATE TABLE nex_wyp_MenCzas (
    cz_id numeric(18,0) NOT NULL PRIMARY KEY,
    cz_data date,
    cz_godziny decimal(18,2) DEFAULT 0,
    cz_stawka money DEFAULT 0,
    cz_godziny100 decimal(18,2) DEFAULT 0,
    cz_stawka100 money DEFAULT 0,
    cz_godziny200 decimal(18,2) DEFAULT 0,
    cz_stawka200 money DEFAULT 0,
    cz_absencja nvarchar(50) DEFAULT '',
    cz_absencjaStawka money DEFAULT 0
);

CREATE TABLE nex_wyp_MenCzasAkord (
    ak_czid numeric(18,0),
    ak_nazwa nvarchar(200) DEFAULT '',
    ak_opis nvarchar(max) DEFAULT '',
    ak_ilosc decimal(18,4) DEFAULT 0,
    ak_stawka money DEFAULT 0,
    ak_dokTyp int,
    ak_dokPozTyp int,
    ak_dokId numeric(18,0),
    ak_dokPozId numeric(18,0)
);

-- czm_mechid is the mechanic id followed by yyyyMM.
CREATE TABLE nex_wyp_MenStale (
    czm_mechid numeric(18,0) NOT NULL PRIMARY KEY,
    czm_wypataStala money DEFAULT 0,
    czm_premiaStala money DEFAULT 0,
    czm_nalInne1 money DEFAULT 0,
    czm_nalInne2 money DEFAULT 0,
    czm_nalInne3 money DEFAULT 0,
    czm_komornik1 money DEFAULT 0,
    czm_komornik2 money DEFAULT 0,
    czm_rata1 money DEFAULT 0,
    czm_rata2 money DEFAULT 0,
    czm_ubezpieczenie money DEFAULT 0,
    czm_potrInne1 money DEFAULT 0,
    czm_potrInne2 money DEFAULT 0,
    czm_potrInne3 money DEFAULT 0
);

-- ===========================================================================================
-- ValraNex: locks, notifications, messages
-- ===========================================================================================

CREATE TABLE nex_wyp_zdok (
    zd_uzytkownik nvarchar(100),
    zd_komp nvarchar(100),
    zd_program nvarchar(50),
    zd_dokid nvarchar(50),
    zd_czas datetime
);

CREATE TABLE nex_wyp_powiadomienia (
    pow_id int NOT NULL PRIMARY KEY,
    pow_data datetime,
    pow_oddzial nvarchar(50),
    pow_uzytkownikId int,
    pow_doktyp nvarchar(50),
    pow_dokId numeric(18,0),
    pow_przeznaczenie nvarchar(50),
    pow_wiadomosc nvarchar(max),
    pow_dodalId int,
    pow_dodalNazwisko nvarchar(100),
    pow_link nvarchar(500),
    pow_wiadomoscMoja nvarchar(max)
);

CREATE TABLE nex_wyp_powiadomieniaOdczytane (
    powo_powId int,
    powo_powUzytkownikId int,
    powo_odczytane datetime
);

-- sz_typ: 'E' e-mail, 'S' SMS; sz_klient '' or NULL for a general template.
CREATE TABLE nex_email_szablony (
    sz_id int NOT NULL PRIMARY KEY,
    sz_nazwa nvarchar(200),
    sz_status bit,
    sz_typ nvarchar(1),
    sz_klient nvarchar(50) DEFAULT '',
    sz_dni int DEFAULT 0,
    sz_dnido int DEFAULT 0,
    sz_priorytet int DEFAULT 0,
    sz_temat nvarchar(500),
    sz_wiadomosc nvarchar(max)
);

-- wia_status: 'N' new, 'W' sent, 'P' planned.
CREATE TABLE nex_email_wiadomosci (
    wia_id numeric(18,0) NOT NULL PRIMARY KEY,
    wia_typ nvarchar(10),
    wia_status nvarchar(10),
    wia_dataUtworzenia datetime,
    wia_dataWyslania datetime,
    wia_IloscProb int DEFAULT 0,
    wia_nazwa nvarchar(500) DEFAULT '',
    wia_miasto nvarchar(200) DEFAULT '',
    wia_ulica nvarchar(200) DEFAULT '',
    wia_email nvarchar(500) DEFAULT '',
    wia_tel nvarchar(100) DEFAULT '',
    wia_temat nvarchar(500) DEFAULT '',
    wia_wiadomosc nvarchar(max) DEFAULT '',
    wia_dokumenty nvarchar(max) DEFAULT '',
    wia_doZaplaty nvarchar(200) DEFAULT '',
    wia_inne1 nvarchar(500) DEFAULT '',
    wia_inne2 nvarchar(500) DEFAULT '',
    wia_inne3 nvarchar(500) DEFAULT '',
    wia_inne4 nvarchar(500) DEFAULT '',
    wia_idWiadomosci nvarchar(50) DEFAULT '',
    wia_dotpay nvarchar(1000) DEFAULT '',
    wia_kwota decimal(18,2) DEFAULT 0,
    wia_procent decimal(18,2) DEFAULT 0,
    wia_dozaplatypierwotna nvarchar(200) DEFAULT '',
    wia_udw nvarchar(max) DEFAULT ''
);

-- hs_dataWysylki is yyyymmddhhmi text: it is compared as text with GETDATE() in that form.
CREATE TABLE nex_wyp_harmonogramSMS (
    hs_id int NOT NULL PRIMARY KEY,
    hs_status nvarchar(10),
    hs_dodano datetime,
    hs_dataWysylki varchar(12),
    hs_datawyslania datetime,
    hs_prob int DEFAULT 0,
    hs_klientNazwa nvarchar(200) DEFAULT '',
    hs_klientpojazd nvarchar(200) DEFAULT '',
    hs_telefon nvarchar(50) DEFAULT '',
    hs_wiadomosc nvarchar(max) DEFAULT ''
);

GO

-- ===========================================================================================
-- Rows the programs need to start
-- ===========================================================================================

-- 2000: KSeF environment (us_wartosc1) and KSeF table version (us_wartosc4, '1' = upgrade at start).
-- 2001-2013: KSeF invoice options read by KSeF_ValraNex.exe (and 2007 by fv), 'T' = on.
INSERT INTO nex_wyp_ustawienia (us_id, us_1opis, us_wartosc4, us_wartosc1) VALUES (2000, N'KSeF - środowisko', '1', 'TEST');
INSERT INTO nex_wyp_ustawienia (us_id, us_1opis, us_wartosc4, us_wartosc1) VALUES (2001, N'KSeF - indeks towaru na fakturze', '', 'N');
INSERT INTO nex_wyp_ustawienia (us_id, us_1opis, us_wartosc4, us_wartosc1) VALUES (2002, N'KSeF - stopka faktury z uwag', '', 'N');
INSERT INTO nex_wyp_ustawienia (us_id, us_1opis, us_wartosc4, us_wartosc1) VALUES (2005, N'KSeF - odbierający jako podmiot trzeci', '', 'N');
INSERT INTO nex_wyp_ustawienia (us_id, us_1opis, us_wartosc4, us_wartosc1) VALUES (2006, N'KSeF - dodatkowy opis pozycji', '', 'N');
INSERT INTO nex_wyp_ustawienia (us_id, us_1opis, us_wartosc4, us_wartosc1) VALUES (2007, N'KSeF - wysyłka po imporcie faktury', '', 'N');
INSERT INTO nex_wyp_ustawienia (us_id, us_1opis, us_wartosc4, us_wartosc1) VALUES (2008, N'KSeF - zakup: dopasowanie po EAN', '', 'N');
INSERT INTO nex_wyp_ustawienia (us_id, us_1opis, us_wartosc4, us_wartosc1) VALUES (2009, N'KSeF - zakup: dopasowanie po nazwie', '', 'N');
INSERT INTO nex_wyp_ustawienia (us_id, us_1opis, us_wartosc4, us_wartosc1) VALUES (2010, N'KSeF - lista dokumentów WZ', '', 'N');
INSERT INTO nex_wyp_ustawienia (us_id, us_1opis, us_wartosc4, us_wartosc1) VALUES (2011, N'KSeF - dane kontaktowe', '', 'N');
INSERT INTO nex_wyp_ustawienia (us_id, us_1opis, us_wartosc4, us_wartosc1) VALUES (2012, N'KSeF - ceny netto i brutto', '', 'N');
INSERT INTO nex_wyp_ustawienia (us_id, us_1opis, us_wartosc4, us_wartosc1) VALUES (2013, N'KSeF - korekta cen do wartości pozycji', '', 'N');

-- 1000 (23%) is the rate the code falls back to; fv uses 1001 for 8% and 1002 for 0%.
INSERT INTO nex_wyp__sl_vat (vat_id, vat_symbol, vat_nazwa, vat_stawka) VALUES (1000, '23%', '23%', 23);
INSERT INTO nex_wyp__sl_vat (vat_id, vat_symbol, vat_nazwa, vat_stawka) VALUES (1001, '8%', '8%', 8);
INSERT INTO nex_wyp__sl_vat (vat_id, vat_symbol, vat_nazwa, vat_stawka) VALUES (1002, '0%', '0%', 0);
INSERT INTO nex_wyp__sl_vat (vat_id, vat_symbol, vat_nazwa, vat_stawka) VALUES (1003, '5%', '5%', 5);
INSERT INTO nex_wyp__sl_vat (vat_id, vat_symbol, vat_nazwa, vat_stawka) VALUES (1004, '3%', '3%', 3);
INSERT INTO nex_wyp__sl_vat (vat_id, vat_symbol, vat_nazwa, vat_stawka) VALUES (1005, 'zw', N'zwolniony', 0);
INSERT INTO nex_wyp__sl_vat (vat_id, vat_symbol, vat_nazwa, vat_stawka) VALUES (1006, 'ue', N'0% WDT', 0);
INSERT INTO nex_wyp__sl_vat (vat_id, vat_symbol, vat_nazwa, vat_stawka) VALUES (1007, 'npo', N'nie podlega', 0);

-- 10 is the country fv gives a supplier it creates from a KSeF invoice.
INSERT INTO nex_wyp__kontrahenciKraj (kr_id, kr_nazwa, kr_symbol, kr_ue, kr_symbolVAT, kr_KrajNip) VALUES (10, N'Polska', 'PL', 1, 'PL', 0);
INSERT INTO nex_wyp__kontrahenciKraj (kr_id, kr_nazwa, kr_symbol, kr_ue, kr_symbolVAT, kr_KrajNip) VALUES (11, N'Niemcy', 'DE', 1, 'DE', 0);
INSERT INTO nex_wyp__kontrahenciKraj (kr_id, kr_nazwa, kr_symbol, kr_ue, kr_symbolVAT, kr_KrajNip) VALUES (12, N'Czechy', 'CZ', 1, 'CZ', 0);
INSERT INTO nex_wyp__kontrahenciKraj (kr_id, kr_nazwa, kr_symbol, kr_ue, kr_symbolVAT, kr_KrajNip) VALUES (13, N'Stany Zjednoczone', 'US', 0, '', 0);

-- kh_id 0 is the own company: the seller of the KSeF invoices (its data are filled in by the user); klientAdd gives a
-- new customer MAX(kh_id)+1, so the table is never empty.
INSERT INTO nex_wyp__kontrahenci (kh_id, kh_symbol, kh_nazwa, kh_nazwapelna) VALUES (0, N'!WEWNĘTRZNY', N'Moja firma', N'Moja firma');

-- Print templates (Drukuj): the default one (rezw_domyslny 1, przeznaczenie Samochody) of each print type that the
-- program's own openers set. {…} are the placeholders Drukuj fills for that type; the footer goes before </BODY></HTML>.
INSERT INTO nex_wyp__sl_wzorceWydrukow (rezw_id, rezw_nazwa, rezw_rodzaj, rezw_przeznaczenie, rezw_domyslny, rezw_del, rezw_kopii, rezw_tresc) VALUES (1, N'Zlecenie serwisowe - klient', N'Zlecenie serwisowe - klient', N'Samochody', 1, 0, 1, N'<HTML><HEAD><META content="text/html; charset=unicode" http-equiv=Content-Type><TITLE>Zlecenie serwisowe</TITLE></HEAD><BODY><H2>Zlecenie serwisowe nr {rNr}</H2><P>{pNaglowek1}<br>{pNaglowek2}</P><P>Data przyjęcia: {rDataWystawienia}</P><P>Klient: <B>{oNazwaOdbiorcy}</B>, {oUlica_i_nr}, {oKod_i_miasto}, tel. {oTelefon}</P><P>Pojazd: {p03} {p05} {p06}, VIN: {p11}</P><P>Zgłoszenie klienta: {zZgloszenieKlienta}</P>{zTabelaTowaryStandard}<P>Razem netto: {zRazemNetto}<br>Razem brutto: {zRazemBrutto}<br>Słownie: {zRazemBruttoSlownie}</P><P>Przyjął: {zWystawil}</P></BODY></HTML>');
INSERT INTO nex_wyp__sl_wzorceWydrukow (rezw_id, rezw_nazwa, rezw_rodzaj, rezw_przeznaczenie, rezw_domyslny, rezw_del, rezw_kopii, rezw_tresc) VALUES (2, N'Zlecenie serwisowe - publikacja www', N'Zlecenie serwisowe - publikacja www', N'Samochody', 1, 0, 1, N'<HTML><HEAD><META content="text/html; charset=unicode" http-equiv=Content-Type><TITLE>Zlecenie serwisowe</TITLE></HEAD><BODY><H2>Zlecenie serwisowe nr {rNr}</H2><P>{pNaglowek1}<br>{pNaglowek2}</P><P>Data przyjęcia: {rDataWystawienia}</P><P>Klient: <B>{oNazwaOdbiorcy}</B>, {oUlica_i_nr}, {oKod_i_miasto}, tel. {oTelefon}</P><P>Pojazd: {p03} {p05} {p06}, VIN: {p11}</P><P>Zgłoszenie klienta: {zZgloszenieKlienta}</P>{zTabelaTowaryStandard}<P>Razem netto: {zRazemNetto}<br>Razem brutto: {zRazemBrutto}<br>Słownie: {zRazemBruttoSlownie}</P><P>Przyjął: {zWystawil}</P></BODY></HTML>');
INSERT INTO nex_wyp__sl_wzorceWydrukow (rezw_id, rezw_nazwa, rezw_rodzaj, rezw_przeznaczenie, rezw_domyslny, rezw_del, rezw_kopii, rezw_tresc) VALUES (3, N'Rezerwacja', N'Rezerwacja', N'Samochody', 1, 0, 1, N'<HTML><HEAD><META content="text/html; charset=unicode" http-equiv=Content-Type><TITLE>Rezerwacja</TITLE></HEAD><BODY><H2>Rezerwacja nr {rNr}</H2><P>{pNaglowek1}<br>{pNaglowek2}</P><P>Data: {rDataWystawienia}, {rMiejsceWystawienia}</P><P>Najemca: <B>{oNazwaOdbiorcy}</B>, {oUlica_i_nr}, {oKod_i_miasto}, NIP: {oNip}, tel. {oTelefon}</P><P>Pojazd: {p03} {p05} {p06}</P><P>Wydanie: {rDataWydania} {rMiejsceWydania}<br>Zwrot: {rDataZwrotu} {rMiejsceZwrotu}</P>{rPozostalePozycjeZcenami}<P>Okres: {rIloscDni} {rJednostkaRozliczeniowa}, cena brutto: {rCenaDzienBruttoPo}</P><P>Razem brutto: {rWartoscBruttoPoRazem}<br>Słownie: {rWartoscBruttoPoRazemSlownie}</P><P>Zaliczka: {rZaliczka}, kaucja: {rKaucja}<br>Do zapłaty: <B>{rDoZaplaty}</B><br>Słownie: {rDoZaplatySlownie}</P><P>Wystawił: {rWystawil}</P></BODY></HTML>');
INSERT INTO nex_wyp__sl_wzorceWydrukow (rezw_id, rezw_nazwa, rezw_rodzaj, rezw_przeznaczenie, rezw_domyslny, rezw_del, rezw_kopii, rezw_tresc) VALUES (4, N'Umowa najmu', N'Umowa najmu', N'Samochody', 1, 0, 1, N'<HTML><HEAD><META content="text/html; charset=unicode" http-equiv=Content-Type><TITLE>Umowa najmu</TITLE></HEAD><BODY><H2>Umowa najmu nr {uNr}</H2><P>{pNaglowek1}<br>{pNaglowek2}</P><P>Data umowy: {uDataWystawienia}, {rMiejsceWystawienia}<br>Rezerwacja nr {rNr}</P><P>Najemca: <B>{oNazwaOdbiorcy}</B>, {oUlica_i_nr}, {oKod_i_miasto}, NIP: {oNip}, tel. {oTelefon}</P><P>Pojazd: {p03} {p05} {p06}</P><P>Wydanie: {rDataWydania} {rMiejsceWydania}<br>Zwrot: {rDataZwrotu} {rMiejsceZwrotu}</P>{rPozostalePozycjeZcenami}<P>Okres: {rIloscDni} {rJednostkaRozliczeniowa}, cena brutto: {rCenaDzienBruttoPo}</P><P>Razem brutto: {rWartoscBruttoPoRazem}<br>Słownie: {rWartoscBruttoPoRazemSlownie}</P><P>Zaliczka: {rZaliczka}, kaucja: {rKaucja}<br>Do zapłaty: <B>{rDoZaplaty}</B><br>Słownie: {rDoZaplatySlownie}</P><P>Wystawił: {rWystawil}</P></BODY></HTML>');
INSERT INTO nex_wyp__sl_wzorceWydrukow (rezw_id, rezw_nazwa, rezw_rodzaj, rezw_przeznaczenie, rezw_domyslny, rezw_del, rezw_kopii, rezw_tresc) VALUES (5, N'Sprzedaż - Faktura VAT', N'Sprzedaż - Faktura VAT', N'Samochody', 1, 0, 1, N'<HTML><HEAD><META content="text/html; charset=unicode" http-equiv=Content-Type><TITLE>Faktura VAT</TITLE></HEAD><BODY><H2>{fTytul} nr {rNr}</H2><P>Data wystawienia: {rDataWystawienia}, data sprzedaży: {rDataZakonczenia}, {rMiejsceWystawienia}</P><P>Sprzedawca: <B>{pPodmiotNazwa}</B>, {pPodmiotUlica}, {pPodmiotMiasto}, NIP: {pPodmiotNip}</P><P>Nabywca: <B>{oNazwaOdbiorcy}</B>, {oUlica_i_nr}, {oKod_i_miasto}, NIP: {oNip}</P>{zTabelaTowaryStandard}{zTabelaVat}<P>Razem do zapłaty: <B>{fRazemBrutto} zł</B><br>Słownie: {fRazemBruttoSlownie}</P><P>Forma płatności: {fFormaPlatnosci}, termin: {fTerminZaplaty}</P><P>{QRKodPlatnosciSize2}</P>{KSeFkodyQRoffline}<P>Wystawił: {fWystawil}</P></BODY></HTML>');
INSERT INTO nex_wyp__sl_wzorceWydrukow (rezw_id, rezw_nazwa, rezw_rodzaj, rezw_przeznaczenie, rezw_domyslny, rezw_del, rezw_kopii, rezw_tresc) VALUES (6, N'Sprzedaż - Korekta Faktura VAT', N'Sprzedaż - Korekta Faktura VAT', N'Samochody', 1, 0, 1, N'<HTML><HEAD><META content="text/html; charset=unicode" http-equiv=Content-Type><TITLE>Korekta Faktura VAT</TITLE></HEAD><BODY><H2>{fTytul} nr {rNr}</H2><P>Data wystawienia: {rDataWystawienia}, data sprzedaży: {rDataZakonczenia}, {rMiejsceWystawienia}</P><P>Sprzedawca: <B>{pPodmiotNazwa}</B>, {pPodmiotUlica}, {pPodmiotMiasto}, NIP: {pPodmiotNip}</P><P>Nabywca: <B>{oNazwaOdbiorcy}</B>, {oUlica_i_nr}, {oKod_i_miasto}, NIP: {oNip}</P>{zTabelaTowaryStandard}{zTabelaVat}<P>Razem do zapłaty: <B>{fRazemBrutto} zł</B><br>Słownie: {fRazemBruttoSlownie}</P><P>Forma płatności: {fFormaPlatnosci}, termin: {fTerminZaplaty}</P>{KSeFkodyQRoffline}<P>Wystawił: {fWystawil}</P></BODY></HTML>');
INSERT INTO nex_wyp__sl_wzorceWydrukow (rezw_id, rezw_nazwa, rezw_rodzaj, rezw_przeznaczenie, rezw_domyslny, rezw_del, rezw_kopii, rezw_tresc) VALUES (7, N'Sprzedaż - Faktura VAT Marża', N'Sprzedaż - Faktura VAT Marża', N'Samochody', 1, 0, 1, N'<HTML><HEAD><META content="text/html; charset=unicode" http-equiv=Content-Type><TITLE>Faktura VAT Marża</TITLE></HEAD><BODY><H2>{fTytul} nr {rNr}</H2><P>Data wystawienia: {rDataWystawienia}, data sprzedaży: {rDataZakonczenia}, {rMiejsceWystawienia}</P><P>Sprzedawca: <B>{pPodmiotNazwa}</B>, {pPodmiotUlica}, {pPodmiotMiasto}, NIP: {pPodmiotNip}</P><P>Nabywca: <B>{oNazwaOdbiorcy}</B>, {oUlica_i_nr}, {oKod_i_miasto}, NIP: {oNip}</P>{zTabelaTowaryStandard}{zTabelaVat}<P>Razem do zapłaty: <B>{fRazemBrutto} zł</B><br>Słownie: {fRazemBruttoSlownie}</P><P>Forma płatności: {fFormaPlatnosci}, termin: {fTerminZaplaty}</P><P>{QRKodPlatnosciSize2}</P>{KSeFkodyQRoffline}<P>Wystawił: {fWystawil}</P></BODY></HTML>');
INSERT INTO nex_wyp__sl_wzorceWydrukow (rezw_id, rezw_nazwa, rezw_rodzaj, rezw_przeznaczenie, rezw_domyslny, rezw_del, rezw_kopii, rezw_tresc) VALUES (8, N'Sprzedaż - Paragon', N'Sprzedaż - Paragon', N'Samochody', 1, 0, 1, N'<HTML><HEAD><META content="text/html; charset=unicode" http-equiv=Content-Type><TITLE>Paragon</TITLE></HEAD><BODY><H2>{fTytul} nr {rNr}</H2><P>Data wystawienia: {rDataWystawienia}, data sprzedaży: {rDataZakonczenia}, {rMiejsceWystawienia}</P><P>Sprzedawca: <B>{pPodmiotNazwa}</B>, {pPodmiotUlica}, {pPodmiotMiasto}, NIP: {pPodmiotNip}</P><P>Nabywca: <B>{oNazwaOdbiorcy}</B>, {oUlica_i_nr}, {oKod_i_miasto}, NIP: {oNip}</P>{zTabelaTowaryStandard}{zTabelaVat}<P>Razem do zapłaty: <B>{fRazemBrutto} zł</B><br>Słownie: {fRazemBruttoSlownie}</P><P>Forma płatności: {fFormaPlatnosci}, termin: {fTerminZaplaty}</P>{KSeFkodyQRoffline}<P>Wystawił: {fWystawil}</P></BODY></HTML>');
INSERT INTO nex_wyp__sl_wzorceWydrukow (rezw_id, rezw_nazwa, rezw_rodzaj, rezw_przeznaczenie, rezw_domyslny, rezw_del, rezw_kopii, rezw_tresc) VALUES (9, N'Sprzedaż - Korekta Paragon', N'Sprzedaż - Korekta Paragon', N'Samochody', 1, 0, 1, N'<HTML><HEAD><META content="text/html; charset=unicode" http-equiv=Content-Type><TITLE>Korekta Paragon</TITLE></HEAD><BODY><H2>{fTytul} nr {rNr}</H2><P>Data wystawienia: {rDataWystawienia}, data sprzedaży: {rDataZakonczenia}, {rMiejsceWystawienia}</P><P>Sprzedawca: <B>{pPodmiotNazwa}</B>, {pPodmiotUlica}, {pPodmiotMiasto}, NIP: {pPodmiotNip}</P><P>Nabywca: <B>{oNazwaOdbiorcy}</B>, {oUlica_i_nr}, {oKod_i_miasto}, NIP: {oNip}</P>{zTabelaTowaryStandard}{zTabelaVat}<P>Razem do zapłaty: <B>{fRazemBrutto} zł</B><br>Słownie: {fRazemBruttoSlownie}</P><P>Forma płatności: {fFormaPlatnosci}, termin: {fTerminZaplaty}</P>{KSeFkodyQRoffline}<P>Wystawił: {fWystawil}</P></BODY></HTML>');
INSERT INTO nex_wyp__sl_wzorceWydrukow (rezw_id, rezw_nazwa, rezw_rodzaj, rezw_przeznaczenie, rezw_domyslny, rezw_del, rezw_kopii, rezw_tresc) VALUES (10, N'Sprzedaż - Sprzedaż inna', N'Sprzedaż - Sprzedaż inna', N'Samochody', 1, 0, 1, N'<HTML><HEAD><META content="text/html; charset=unicode" http-equiv=Content-Type><TITLE>Sprzedaż inna</TITLE></HEAD><BODY><H2>{fTytul} nr {rNr}</H2><P>Data wystawienia: {rDataWystawienia}, data sprzedaży: {rDataZakonczenia}, {rMiejsceWystawienia}</P><P>Sprzedawca: <B>{pPodmiotNazwa}</B>, {pPodmiotUlica}, {pPodmiotMiasto}, NIP: {pPodmiotNip}</P><P>Nabywca: <B>{oNazwaOdbiorcy}</B>, {oUlica_i_nr}, {oKod_i_miasto}, NIP: {oNip}</P>{zTabelaTowaryStandard}{zTabelaVat}<P>Razem do zapłaty: <B>{fRazemBrutto} zł</B><br>Słownie: {fRazemBruttoSlownie}</P><P>Forma płatności: {fFormaPlatnosci}, termin: {fTerminZaplaty}</P>{KSeFkodyQRoffline}<P>Wystawił: {fWystawil}</P></BODY></HTML>');
INSERT INTO nex_wyp__sl_wzorceWydrukow (rezw_id, rezw_nazwa, rezw_rodzaj, rezw_przeznaczenie, rezw_domyslny, rezw_del, rezw_kopii, rezw_tresc) VALUES (11, N'Sprzedaż - Korekta Sprzedaż inna', N'Sprzedaż - Korekta Sprzedaż inna', N'Samochody', 1, 0, 1, N'<HTML><HEAD><META content="text/html; charset=unicode" http-equiv=Content-Type><TITLE>Korekta Sprzedaż inna</TITLE></HEAD><BODY><H2>{fTytul} nr {rNr}</H2><P>Data wystawienia: {rDataWystawienia}, data sprzedaży: {rDataZakonczenia}, {rMiejsceWystawienia}</P><P>Sprzedawca: <B>{pPodmiotNazwa}</B>, {pPodmiotUlica}, {pPodmiotMiasto}, NIP: {pPodmiotNip}</P><P>Nabywca: <B>{oNazwaOdbiorcy}</B>, {oUlica_i_nr}, {oKod_i_miasto}, NIP: {oNip}</P>{zTabelaTowaryStandard}{zTabelaVat}<P>Razem do zapłaty: <B>{fRazemBrutto} zł</B><br>Słownie: {fRazemBruttoSlownie}</P><P>Forma płatności: {fFormaPlatnosci}, termin: {fTerminZaplaty}</P>{KSeFkodyQRoffline}<P>Wystawił: {fWystawil}</P></BODY></HTML>');
INSERT INTO nex_wyp__sl_wzorceWydrukow (rezw_id, rezw_nazwa, rezw_rodzaj, rezw_przeznaczenie, rezw_domyslny, rezw_del, rezw_kopii, rezw_tresc) VALUES (12, N'Sprzedaż - Faktura VAT do paragonu', N'Sprzedaż - Faktura VAT do paragonu', N'Samochody', 1, 0, 1, N'<HTML><HEAD><META content="text/html; charset=unicode" http-equiv=Content-Type><TITLE>Faktura VAT do paragonu</TITLE></HEAD><BODY><H2>{fTytul} nr {rNr}</H2><P>Data wystawienia: {rDataWystawienia}, data sprzedaży: {rDataZakonczenia}, {rMiejsceWystawienia}</P><P>Sprzedawca: <B>{pPodmiotNazwa}</B>, {pPodmiotUlica}, {pPodmiotMiasto}, NIP: {pPodmiotNip}</P><P>Nabywca: <B>{oNazwaOdbiorcy}</B>, {oUlica_i_nr}, {oKod_i_miasto}, NIP: {oNip}</P>{zTabelaTowaryStandard}{zTabelaVat}<P>Razem do zapłaty: <B>{fRazemBrutto} zł</B><br>Słownie: {fRazemBruttoSlownie}</P><P>Forma płatności: {fFormaPlatnosci}, termin: {fTerminZaplaty}</P><P>{QRKodPlatnosciSize2}</P>{KSeFkodyQRoffline}<P>Wystawił: {fWystawil}</P></BODY></HTML>');
INSERT INTO nex_wyp__sl_wzorceWydrukow (rezw_id, rezw_nazwa, rezw_rodzaj, rezw_przeznaczenie, rezw_domyslny, rezw_del, rezw_kopii, rezw_tresc) VALUES (13, N'Sprzedaż - Korekta Faktura VAT do paragonu', N'Sprzedaż - Korekta Faktura VAT do paragonu', N'Samochody', 1, 0, 1, N'<HTML><HEAD><META content="text/html; charset=unicode" http-equiv=Content-Type><TITLE>Korekta Faktura VAT do paragonu</TITLE></HEAD><BODY><H2>{fTytul} nr {rNr}</H2><P>Data wystawienia: {rDataWystawienia}, data sprzedaży: {rDataZakonczenia}, {rMiejsceWystawienia}</P><P>Sprzedawca: <B>{pPodmiotNazwa}</B>, {pPodmiotUlica}, {pPodmiotMiasto}, NIP: {pPodmiotNip}</P><P>Nabywca: <B>{oNazwaOdbiorcy}</B>, {oUlica_i_nr}, {oKod_i_miasto}, NIP: {oNip}</P>{zTabelaTowaryStandard}{zTabelaVat}<P>Razem do zapłaty: <B>{fRazemBrutto} zł</B><br>Słownie: {fRazemBruttoSlownie}</P><P>Forma płatności: {fFormaPlatnosci}, termin: {fTerminZaplaty}</P>{KSeFkodyQRoffline}<P>Wystawił: {fWystawil}</P></BODY></HTML>');

GO

-- ===========================================================================================
-- InsERT Subiekt GT (and the same family's "mikro" tables used by klientAdd): only the tables and
-- columns the code names.
-- ===========================================================================================

CREATE TABLE kh__Kontrahent (
    kh_id int NOT NULL PRIMARY KEY,
    kh_symbol nvarchar(20),
    kh_Zablokowany bit DEFAULT 0,
    kh_Skype nvarchar(50) DEFAULT '',
    kh_uwagi nvarchar(max) DEFAULT ''
);

CREATE TABLE adr__Ewid (
    adr_Id int NOT NULL PRIMARY KEY,
    adr_IdObiektu int,
    adr_TypAdresu int,
    adr_Symbol nvarchar(20),
    adr_Nazwa nvarchar(100) DEFAULT '',
    adr_NazwaPelna nvarchar(255) DEFAULT '',
    adr_NIP nvarchar(20) DEFAULT '',
    adr_Telefon nvarchar(35) DEFAULT '',
    adr_Kod nvarchar(10) DEFAULT '',
    adr_Miejscowosc nvarchar(40) DEFAULT '',
    adr_Ulica nvarchar(60) DEFAULT '',
    adr_NrDomu nvarchar(20) DEFAULT '',
    adr_NrLokalu nvarchar(20) DEFAULT '',
    adr_Skrytka nvarchar(10),
    adr_KodPocztowy nvarchar(10),
    adr_Poczta nvarchar(40),
    adr_Gmina nvarchar(40),
    adr_Powiat nvarchar(40),
    adr_Wojewodztwo nvarchar(50),
    adr_Panstwo nvarchar(40),
    adr_Telefony nvarchar(35),
    adr_Faks nvarchar(35),
    adr_Regon nvarchar(20),
    adr_AdresWWW nvarchar(50),
    adr_AdresEmail nvarchar(255),
    adr_Adres varchar(72)
);

CREATE TABLE adr_Email (
    am_IdAdres int,
    am_Email nvarchar(255),
    am_Podstawowy bit DEFAULT 0
);

CREATE TABLE adr_Historia (
    adrh_Id int NOT NULL PRIMARY KEY,
    adrh_IdAdresu int,
    adrh_Nazwa nvarchar(100),
    adrh_NazwaPelna nvarchar(255),
    adrh_NIP nvarchar(20),
    adrh_Ulica nvarchar(60),
    adrh_NrDomu nvarchar(20),
    adrh_NrLokalu nvarchar(20),
    adrh_Miejscowosc nvarchar(40),
    adrh_Skrytka nvarchar(10),
    adrh_KodPocztowy nvarchar(10),
    adrh_Poczta nvarchar(40),
    adrh_Gmina nvarchar(40),
    adrh_Powiat nvarchar(40),
    adrh_Wojewodztwo nvarchar(50),
    adrh_Panstwo nvarchar(40),
    adrh_Telefony nvarchar(35),
    adrh_Faks nvarchar(35),
    adrh_Regon nvarchar(20),
    adrh_AdresWWW nvarchar(50),
    adrh_AdresEmail nvarchar(255),
    adrh_Adres varchar(72)
);

-- nzf_Typ: 39 receivable, 40 payable.
CREATE TABLE nz__Finanse (
    nzf_Typ int,
    nzf_IdAdresu int,
    nzf_IdDokumentAuto int,
    nzf_Data datetime,
    nzf_TerminPlatnosci datetime,
    nzf_NumerPelny nvarchar(30),
    nzf_IdWaluty char(3),
    nzf_Wartosc money DEFAULT 0,
    nzf_WartoscPierwotna money DEFAULT 0,
    nzf_WartoscWaluta money DEFAULT 0,
    nzf_WartoscPierwotnaWaluta money DEFAULT 0
);

CREATE TABLE dok__Dokument (
    dok_id int NOT NULL PRIMARY KEY,
    dok_typ int,
    dok_Status int,
    dok_StatusEx int DEFAULT 0,
    dok_nrpelny nvarchar(30),
    dok_DataWyst datetime,
    dok_PlatId int,
    dok_PlatTermin datetime,
    dok_PlatnikAdreshId int,
    dok_KwDoZaplaty money DEFAULT 0,
    dok_WartBrutto money DEFAULT 0
);

CREATE TABLE sl_FormaPlatnosci (
    fp_Id int NOT NULL PRIMARY KEY,
    fp_Nazwa nvarchar(50)
);

CREATE TABLE fl__Flagi (
    flg_Id int NOT NULL PRIMARY KEY,
    flg_IdGrupy int,
    flg_Text nvarchar(50)
);

CREATE TABLE fl_Wartosc (
    flw_IdFlagi int,
    flw_IdObiektu int
);

CREATE TABLE tw__Towar (
    tw_id int NOT NULL PRIMARY KEY,
    tw_rodzaj int,
    tw_symbol nvarchar(20),
    tw_nazwa nvarchar(50),
    tw_opis nvarchar(255),
    tw_JednMiary nvarchar(10),
    tw_IdVatSp int,
    tw_IdGrupa int,
    tw_Zablokowany bit DEFAULT 0
);

CREATE TABLE sl_StawkaVAT (
    vat_id int NOT NULL PRIMARY KEY,
    vat_symbol nvarchar(5)
);

-- The price column of the BazarNEX list comes from the SubiektCeny setting.
CREATE TABLE tw_Cena (
    tc_IdTowar int
);

CREATE TABLE tw_CechaTw (
    cht_IdTowar int,
    cht_IdCecha int
);

CREATE TABLE sl_CechaTw (
    ctw_Id int NOT NULL PRIMARY KEY
);

CREATE TABLE sl_GrupaTw (
    grt_Id int NOT NULL PRIMARY KEY
);

CREATE TABLE tw_Stan (
    st_TowId int,
    st_MagId int,
    st_stan decimal(18,4) DEFAULT 0,
    st_StanRez decimal(18,4)
);

CREATE TABLE sl_Magazyn (
    mag_Id int NOT NULL PRIMARY KEY,
    mag_Symbol nvarchar(20)
);

CREATE TABLE kh__Ewid (
    kh_id int NOT NULL PRIMARY KEY,
    kh_symbol nvarchar(20),
    kh_IdGrupy int,
    kh_Usuniety bit DEFAULT 0
);

CREATE TABLE pd__Ewid (
    pd_kh_IdGrupy int,
    pd_kh_Wojewodztwo nvarchar(50)
);

CREATE TABLE identyfikator (
    idid int NOT NULL PRIMARY KEY,
    adr_Historia int,
    adr__Ewid int,
    kh__Ewid int
);

-- ===========================================================================================
-- Asseco WF-MAG: only the tables and columns the code names. KONTRAHENT is copied by klientAdd
-- from its 'Sprzedaż detaliczna' row.
-- ===========================================================================================

CREATE TABLE FIRMA (
    ID_FIRMY int NOT NULL PRIMARY KEY,
    NIP varchar(20)
);

CREATE TABLE ZAMOWIENIE (
    NUMER varchar(50),
    NR_ZAMOWIENIA_KLIENTA varchar(50)
);

CREATE TABLE KONTRAHENT (
    ID_KONTRAHENTA int NOT NULL PRIMARY KEY,
    ID_GRUPY int,
    ID_FIRMY int,
    ID_TABELI_ODSETEK int,
    ID_RACHUNKU int,
    ID_KLASYFIKACJI int,
    NAZWA varchar(50),
    SYM_KRAJU varchar(3),
    ID_PLATNIKA int,
    WOJEWODZTWO varchar(50),
    NAZWA_PELNA varchar(200),
    ODBIORCA int,
    DOSTAWCA int,
    NIP varchar(20),
    REGON varchar(20),
    PLATNIK_VAT int,
    LIMIT_KUPIECKI decimal(18,2),
    FORMA_PLATNOSCI varchar(50),
    TERMIN_NALEZNOSCI int,
    TERMIN_ZOBOWIAZAN int,
    PRIORYTET int,
    KOD_KRESKOWY varchar(50),
    DRUKUJ_OSTRZEZENIE int,
    POKAZUJ_OSTRZEZENIE int,
    OSTRZEZENIE varchar(255),
    UWAGI varchar(1000),
    KOD_POCZTOWY varchar(10),
    MIEJSCOWOSC varchar(50),
    ULICA_LOKAL varchar(100),
    ADRES_WWW varchar(100),
    SEMAFOR int,
    FLAGA_STANU int,
    NIPL varchar(20),
    DOS_KOD varchar(50),
    ZGODA_NA_PRZETWARZANIE int,
    KTO_WPISAL varchar(50),
    KTO_POPRAWIL varchar(50),
    DOMYSLNY_RABAT decimal(18,2),
    ADRES_EMAIL varchar(100),
    ID_HANDLOWCA int,
    WYROZNIK varchar(50),
    POLE1 varchar(100),
    POLE2 varchar(100),
    POLE3 varchar(100),
    POLE4 varchar(100),
    POLE5 varchar(100),
    POLE6 varchar(100),
    POLE7 varchar(100),
    POLE8 varchar(100),
    POLE9 varchar(100),
    POLE10 varchar(100),
    KontrahentUE int,
    KLUCZ varchar(200),
    UTWORZONY_W_SYSTEMIE_ZEWNETRZNYM int,
    SYM_KRAJU_KOR varchar(3),
    KOD_POCZTOWY_KOR varchar(10),
    MIEJSCOWOSC_KOR varchar(50),
    ULICA_LOKAL_KOR varchar(100),
    WOJEWODZTWO_KOR varchar(50),
    PESEL varchar(20),
    DOKUMENT_TOZSAMOSCI_NAZWA varchar(50),
    DOKUMENT_TOZSAMOSCI_NUMER varchar(50),
    DOKUMENT_WYDANY_PRZEZ varchar(100),
    DOKUMENT_DATA_WYDANIA int,
    RAKS_KOD_KONTRAHENTA varchar(50),
    BLOKOWANIE int,
    KP_ID_Zdarzenia int,
    Incydentalny int,
    ZABLOKOWANY int,
    AUTOFISKALIZACJA int,
    ZBIORCZE_PLATNOSCI int,
    LOJAL_PKT decimal(18,2),
    LOJAL_WARTOSC decimal(18,2),
    MP int,
    PODLEGA_PROMOCJI int,
    WEWNETRZNY int,
    OPERATOR_PLATNOSCI varchar(50),
    ZGODA_NA_FAKTURY_ELEKTRONICZNE int,
    ID_FORMY_DOSTAWY_DOM int,
    ID_MIEJSCA_DOSTAWY_DOM int,
    ID_ETYKIETY int,
    NR_AKCYZOWY varchar(50),
    AKCYZA_ZWOLNIONY int,
    DOM_SYM_WAL varchar(3),
    VAT_CZYNNY int,
    TELEFON_FIRMOWY varchar(50),
    KTORY_MAIL_DO_RAPORTOW int,
    DOSTEPNY_W_B2B int,
    POWIAT varchar(50),
    POWIAT_KOR varchar(50),
    ID_ALLEGRO varchar(50),
    LOGIN_ALLEGRO varchar(50),
    PRG_LOJAL int,
    PRG_LOJAL_KWOTA decimal(18,2),
    DNI_PO_TERMINIE int
);

GO

-- ===========================================================================================
-- Comarch Optima (schema CDN) and InsERT nexo (schema ModelDanychContainer): only the tables and
-- columns the code names.
-- ===========================================================================================

CREATE SCHEMA CDN;
GO

CREATE TABLE CDN.Kontrahenci (
    Knt_Kod nvarchar(20)
);

CREATE TABLE CDN.TraNag (
    TrN_NumerPelny nvarchar(30),
    TrN_NrListuPrzewozowego nvarchar(50)
);

GO

CREATE SCHEMA ModelDanychContainer;
GO

CREATE TABLE ModelDanychContainer.Podmioty (
    Id int NOT NULL PRIMARY KEY,
    NazwaSkrocona nvarchar(50),
    Sygnatura_PelnaSygnatura nvarchar(50),
    NIP nvarchar(20),
    Telefon nvarchar(50)
);

CREATE TABLE ModelDanychContainer.Firmy (
    Firma_Podmiot_Id int,
    Nazwa nvarchar(500)
);

CREATE TABLE ModelDanychContainer.Osoby (
    Podmiot_Id int,
    Nazwisko nvarchar(100),
    Imie nvarchar(100)
);

CREATE TABLE ModelDanychContainer.Adresy_AdresPodmiotu (
    Id int,
    Podmiot_Id int,
    PodmiotAdresuPodstawowego_Id int
);

CREATE TABLE ModelDanychContainer.Adresy (
    Id int NOT NULL PRIMARY KEY,
    TypAdresu_Id int
);

CREATE TABLE ModelDanychContainer.AdresySzczegoly (
    Adres_Id int,
    KodPocztowy nvarchar(10),
    Miejscowosc nvarchar(100),
    Ulica nvarchar(100),
    NrDomu nvarchar(20),
    NrLokalu nvarchar(20)
);

CREATE TABLE ModelDanychContainer.TypyAdresow (
    Id int NOT NULL PRIMARY KEY,
    Nazwa nvarchar(50)
);

CREATE TABLE ModelDanychContainer.PodmiotGrupa (
    Podmioty_Id int,
    Grupy_Id int
);

CREATE TABLE ModelDanychContainer.Grupy (
    Id int NOT NULL PRIMARY KEY
);

-- Rodzaj_Id 3 is an e-mail address.
CREATE TABLE ModelDanychContainer.Kontakty (
    Podmiot_Id int,
    Rodzaj_Id int,
    Podstawowy bit DEFAULT 0,
    Wartosc nvarchar(255)
);

CREATE TABLE ModelDanychContainer.Asortymenty (
    Id int NOT NULL PRIMARY KEY,
    Symbol nvarchar(50),
    Nazwa nvarchar(500),
    Opis nvarchar(max)
);

CREATE TABLE ModelDanychContainer.JednostkiMiarAsortymentow (
    Id int NOT NULL PRIMARY KEY,
    Asortyment_Id int,
    AsortymentSprzedazy_Id int,
    JednostkaMiary_Id int
);

CREATE TABLE ModelDanychContainer.PrzelicznikiJednostekMiarAsortymentu (
    JednostkaPodrzedna_Id int
);

CREATE TABLE ModelDanychContainer.JednostkiMiar (
    Id int NOT NULL PRIMARY KEY,
    Symbol nvarchar(20)
);

CREATE TABLE ModelDanychContainer.Dokumenty (
    Id int NOT NULL PRIMARY KEY,
    NumerWewnetrzny_PelnaSygnatura nvarchar(50)
);

GO
