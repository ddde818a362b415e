/*
 * Prepares the print form when it loads. It reads printer defaults once, builds a connection
 * string, chooses up to nine SQL texts from the printout kind in rodzajWydruku and the sqlProgram
 * setting, runs them on polacz into the form's grids, and turns the extra grids into HTML table
 * fragments. Most query runs sit in their own try, so a blank query, a missing column or an empty
 * result leaves that grid or field as it was. After the data it reads footer and data-protection
 * texts, loads the template list and picks a template in a fixed order of precedence. Last, it
 * shows, hides or disables controls by kind, standard mode, fiscal settings and a permission
 * check.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Program
{
    public partial class Drukuj : Form
    {
        /// <summary>
        /// Runs on the form's Load event. rodzajWydruku must be non-null by then, because its
        /// Contains checks below would throw on null, while id may be null since every parameter
        /// binding falls back to an empty string.
        /// </summary>
        private void Drukuj_Load(object sender, EventArgs e)
        {
            // The flag is cleared before the reads, so any later load that finds it false skips
            // the printer and margin reads and keeps the values already stored in the fields.
            if (pierwszyOdczyt == true)
            {
                pierwszyOdczyt = false;

                // domyślne ustawienia Windows
                try
                {
                    // A new PrinterSettings instance reports the system default printer name. If
                    // the read throws, for example when no printer is installed, drukarkaDomyslna
                    // keeps whatever value it had.
                    drukarkaDomyslna = new System.Drawing.Printing.PrinterSettings().PrinterName.ToString();
                }
                catch { }

                try
                {
                    // CreateSubKey opens the current user's page-setup key and creates an empty
                    // one if it is missing. In an empty key GetValue returns null and ToString
                    // throws, so each margin has its own catch and keeps its previous value
                    // without affecting the other three.
                    Microsoft.Win32.RegistryKey print_Settings = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\PageSetup");
                    try { drukarkaMarginesL = print_Settings.GetValue("margin_left").ToString(); }
                    catch { }
                    try { drukarkaMarginesP = print_Settings.GetValue("margin_right").ToString(); }
                    catch { }
                    try { drukarkaMarginesG = print_Settings.GetValue("margin_top").ToString(); }
                    catch { }
                    try { drukarkaMarginesD = print_Settings.GetValue("margin_bottom").ToString(); }
                    catch { }

                    // Close is reached whenever CreateSubKey succeeds, because every value read
                    // below it catches its own exception.
                    print_Settings.Close();
                }
                catch { }
            }

            // Only the exact text "True" selects integrated Windows authentication. Any other
            // value, including an empty or missing setting, builds a string with the configured
            // user name and password instead.
            if (AppSettingManager.GetApplicationSettingActual("sqlLogowanie") == "True")
            {
                // Backslashes in the server name are doubled, so a named instance written as
                // host\instance appears in the string as host\\instance. Both forms end with the
                // same provider and a 15-second timeout clause.
                connectWydruk = "Data Source=" + AppSettingManager.GetApplicationSettingActual("sqlSerwer").Replace(@"\", @"\\") + ";Initial Catalog=" + AppSettingManager.GetApplicationSettingActual("sqlBaza") + ";Trusted_Connection=yes;Provider=SQLOLEDB; connection.ConnectionTimeout=15";
            }
            else
            {
                connectWydruk = "Data Source=" + AppSettingManager.GetApplicationSettingActual("sqlSerwer").Replace(@"\", @"\\") + ";Initial Catalog=" + AppSettingManager.GetApplicationSettingActual("sqlBaza") + ";User ID=" + AppSettingManager.GetApplicationSettingActual("sqlUser") + ";Password=" + AppSettingManager.GetApplicationSettingActual("sqlPass") + ";Provider=SQLOLEDB; connection.ConnectionTimeout=15";
                // jeżeli nexo to dołącz referencję do hasła sqlnexo
                if (AppSettingManager.GetApplicationSettingActual("sqlBaza").Contains("_nex_"))
                {
                    // When the database name contains "_nex_", a fixed prefix is inserted directly
                    // after ";Password=", so the configured password is sent with that prefix in
                    // front of it.
                    connectWydruk = connectWydruk.Replace(";Password=", ";Password=xen");
                }
            }

            //---------------------------------------------------------------------------
            // ograniczenia dla wersji free
            if (Properties.Settings.Default.programFreeWersja == "free")
            {
                // sprawdź internet
                if (!czyJestInternet())
                {
                    // Free mode stops here when the connectivity check fails. The form closes and
                    // the return skips every query below, so no grid is filled.
                    MessageBox.Show("Wydruki w wersji FREE działają tylko przy dostępnym internecie.");
                    this.Close();
                    return;
                }
            }

            //---------------------------------------------------------------------------
            chDrukarkaDomyslna.Checked = Properties.Settings.Default.oknoDrukujDrukarkaDomyslna;
            // Both checkbox states come from saved user settings. chZapisujWzorzec later decides
            // whether the last template used for this record may be reselected.
            chZapisujWzorzec.Checked = Properties.Settings.Default.oknoDrukujZapisujWzorzecOstatni;

            // Repaints the form once before the queries below, which can take a while to run.
            this.Refresh();

            // The title joins the kind and the record id, for example kind "Rezerwacja" with id
            // "15" gives "Drukuj - Rezerwacja 15".
            this.Text = "Drukuj - " + rodzajWydruku + " " + id;

            // wczytaj informacje do naaglowka

            string _sql = ""; /// naglowek

            // Every query text starts empty. A kind that never sets a text leaves it as "", and
            // running an empty command text throws inside that query's try, so its grid keeps its
            // old content.
            string _sql1 = ""; /// uslugi

            string _sql2 = ""; /// towary

            string _sql3 = ""; /// informacje dodatkowe 1

            string _sql3a = ""; /// informacje dodatkowe 2

            string _sql3b = ""; /// informacje dodatkowe 3

            string _sql4 = ""; /// czas pracy

            string _sql5 = ""; /// vat od netto

            string _sql6 = ""; /// vat

            // Reservation, rental agreement and replacement loan printouts share one set of
            // queries. typKartoteki is set only here and in the service-order and sales branches,
            // and it is later checked for emptiness to enable btDoPlikow.
            if (
                    rodzajWydruku == "Rezerwacja"
                 || rodzajWydruku == "Umowa najmu"
                 || rodzajWydruku == "Użyczenie - zastępcze"
                    )
            {
                typKartoteki = "rezWyp";
                // The default header picks a time-unit label from rez_godziny (1 gives 'godz.', 2
                // gives 'm-c', any other value gives 'dn.') and computes rez_limitSuma as
                // rez_limit times rez_dni. The street text gets "/flat" only when a flat number
                // exists. The payer address is restricted to adr_TypAdresu 1 and to customers that
                // are not blocked.
                _sql = @" select *, case when rez_godziny=1 then 'godz.' when rez_godziny=2 then 'm-c' else 'dn.' end Czas, rez_limit *rez_dni rez_limitSuma,adr_kod+' '+adr_Miejscowosc Miasto,adr_Ulica +' '+ adr_NrDomu + case when adr_NrLokalu <>'' then '/'+adr_NrLokalu else '' end Ulica from nex_wyp__rezerwacje  left join nex_wyp_pojazdy on rez_pojazd=poj_id left join kh__Kontrahent on kh_Id=rez_platnikid inner join adr__Ewid on adr_IdObiektu=kh_id and kh_zablokowany<>1 and adr_TypAdresu=1 and kh_symbol not like '********************' left join nex_wyp_umowy on umo_idRez=rez_id  where rez_nr=@idWydruku";
                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"Subiekt NEXO lub Rewizor NEXO")
                {
                    // For this sqlProgram value the header text comes from the hidden
                    // rNaglowekRezerwacjaWczytajNEXO control, and " and rez_nr=@idWydruku" is
                    // appended to it. That control's text must therefore end where one more AND
                    // condition is valid.
                    _sql = rNaglowekRezerwacjaWczytajNEXO.Text + " and rez_nr=@idWydruku";
                }

                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"WF-MAG")
                {
                    // For this sqlProgram value the header holds only the NIP column of the firm
                    // row whose id is the WfMagFirma setting. Named-column reads later, such as
                    // the e-mail and document number, then throw and are skipped.
                    _sql = @"SELECT [NIP]  FROM FIRMA where [ID_FIRMY]=" + AppSettingManager.GetApplicationSettingActual("WfMagFirma");
                }

                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"Tryb samodzielny ValraNex")
                {
                    // Standalone mode reads customers from nex_wyp__kontrahenci and aliases
                    // kh_nip, kh_nazwa and kh_nazwapelna to the adr_ names. Templates that use the
                    // adr_ columns then work the same as with the default query.
                    _sql = @"select *, case when rez_godziny=1 then 'godz.' when rez_godziny=2 then 'm-c'  else 'dn.' end Czas, kh_nip adr_nip,kh_nazwa adr_nazwa,kh_nazwapelna adr_nazwapelna,rez_limit *rez_dni rez_limitSuma,kh_kod+' '+kh_miasto Miasto,kh_ulica +' '+ kh_NrDomu + case when kh_NrLokalu <>'' then '/'+kh_NrLokalu else '' end Ulica from nex_wyp__rezerwacje  left join nex_wyp_pojazdy on rez_pojazd=poj_id left join nex_wyp__kontrahenci on kh_Id=rez_platnikid left join nex_wyp_umowy on umo_idRez=rez_id  where rez_nr=@idWydruku";
                }

                if (Properties.Settings.Default.programWybranyPrzeznaczenie == "Samochody")
                {
                    // Lists the reservation itself and every reservation whose rez_idOjca points
                    // to it, numbered by rez_id, and then its extra positions numbered by rezp_lp.
                    // Lp therefore restarts at 1 for the positions. A non-empty VIN is added after
                    // "<br> Nr: ", so it prints on a second line in the HTML. Positions show
                    // 'Towar' for rodzaj 'T' and 'Usługa' otherwise, and they show time only when
                    // rezp_licz is 1.
                    _sql3 = @"select ROW_NUMBER() OVER( ORDER BY rez_id ) AS Lp, poj_nrrej+case when poj_vin ='' then '' else '<br> Nr: '+poj_vin end [Nr rej./Nazwa]  ,poj_marka +' ' +poj_model [Marka/Model]
,rez_dni Czas,1 Ilość
 from nex_wyp__rezerwacje left join nex_wyp_pojazdy on rez_pojazd=poj_id  where rez_idOjca={id}  or rez_id={id} --order by rez_id
 union all
 select ROW_NUMBER() OVER( ORDER BY rezp_lp ) AS Lp, rezp_Nazwa, case when rezp_rodzaj='T' then 'Towar' else 'Usługa' end, case when rezp_licz=1 then rezp_czas else null end, rezp_ilosc from nex_wyp__rezerwacjePozycje where rezp_rezid={id}".Replace("{id}", "@idWydruku");
                }
                else
                {
                    // Same rows as the car variant; only the first text column is headed "Nazwa"
                    // instead of "Nr rej./Nazwa".
                    _sql3 = @"select ROW_NUMBER() OVER( ORDER BY rez_id ) AS Lp, poj_nrrej+case when poj_vin ='' then '' else '<br> Nr: '+poj_vin end [Nazwa]  ,poj_marka +' ' +poj_model [Marka/Model]
,rez_dni Czas,1 Ilość
 from nex_wyp__rezerwacje left join nex_wyp_pojazdy on rez_pojazd=poj_id  where rez_idOjca={id}  or rez_id={id} --order by rez_id
 union all
 select ROW_NUMBER() OVER( ORDER BY rezp_lp ) AS Lp, rezp_Nazwa, case when rezp_rodzaj='T' then 'Towar' else 'Usługa' end, case when rezp_licz=1 then rezp_czas else null end, rezp_ilosc from nex_wyp__rezerwacjePozycje where rezp_rezid={id}".Replace("{id}", "@idWydruku");
                }

                if (Properties.Settings.Default.programWybranyPrzeznaczenie == "Samochody")
                {
                    // Unit price: a reservation with rez_nr greater than 0 uses rez_cenaBruttoPo.
                    // Otherwise it uses the hourly, monthly or daily current price picked by
                    // rez_godziny, but only when rez_wyposazenieDolicz is 'osobno', and 0 when it
                    // is not. For example rez_nr 0, 'osobno', rez_godziny 2 and a monthly price of
                    // 300 over 2 periods give a price of 300 and a value of 600. A position value
                    // is price times quantity times time, for example 10 × 2 × 3 = 60.
                    _sql3a = @"select ROW_NUMBER() OVER( ORDER BY rez_id ) AS Lp, poj_nrrej+case when poj_vin ='' then '' else '<br> Nr: '+poj_vin end [Nr rej./Nazwa]  ,poj_marka +' ' +poj_model [Marka/Model]

,case when rez_nr>0 then rez_cenaBruttoPo else case when rez_wyposazenieDolicz='osobno' then case when rez_godziny=1 then rez_cenaBruttoGodzinaNow when rez_godziny=2 then rez_cenaBruttoMiesiacNow else rez_cenaBruttoDzienNow end else 0 end end [Cena brutto] 
,rez_dni Czas,1 Ilość
,case when rez_nr>0 then rez_cenaBruttoPo else case when rez_wyposazenieDolicz='osobno' then case when rez_godziny=1 then rez_cenaBruttoGodzinaNow when rez_godziny=2 then rez_cenaBruttoMiesiacNow else rez_cenaBruttoDzienNow end else 0 end end * rez_dni [Wartość brutto]

from nex_wyp__rezerwacje left join nex_wyp_pojazdy on rez_pojazd=poj_id  where rez_idOjca={id}  or rez_id={id} 
 union all select ROW_NUMBER() OVER( ORDER BY rezp_lp ) AS Lp, rezp_Nazwa, case when rezp_rodzaj='T' then 'Towar' else 'Usługa' end, rezp_cenaBruttoPo,case when rezp_licz=1 then rezp_czas else null end, rezp_ilosc,rezp_cenaBruttoPo* rezp_ilosc*rezp_czas from nex_wyp__rezerwacjePozycje where rezp_rezid={id}".Replace("{id}", "@idWydruku");
                }
                else
                {
                    // Same pricing as the car variant, with the first text column headed "Nazwa".
                    _sql3a = @"select ROW_NUMBER() OVER( ORDER BY rez_id ) AS Lp, poj_nrrej+case when poj_vin ='' then '' else '<br> Nr: '+poj_vin end [Nazwa]  ,poj_marka +' ' +poj_model [Marka/Model]

,case when rez_nr>0 then rez_cenaBruttoPo else case when rez_wyposazenieDolicz='osobno' then case when rez_godziny=1 then rez_cenaBruttoGodzinaNow when rez_godziny=2 then rez_cenaBruttoMiesiacNow else rez_cenaBruttoDzienNow end else 0 end end [Cena brutto] 
,rez_dni Czas,1 Ilość
,case when rez_nr>0 then rez_cenaBruttoPo else case when rez_wyposazenieDolicz='osobno' then case when rez_godziny=1 then rez_cenaBruttoGodzinaNow when rez_godziny=2 then rez_cenaBruttoMiesiacNow else rez_cenaBruttoDzienNow end else 0 end end * rez_dni [Wartość brutto]

from nex_wyp__rezerwacje left join nex_wyp_pojazdy on rez_pojazd=poj_id  where rez_idOjca={id}  or rez_id={id} 
 union all select ROW_NUMBER() OVER( ORDER BY rezp_lp ) AS Lp, rezp_Nazwa, case when rezp_rodzaj='T' then 'Towar' else 'Usługa' end, rezp_cenaBruttoPo,case when rezp_licz=1 then rezp_czas else null end, rezp_ilosc,rezp_cenaBruttoPo* rezp_ilosc*rezp_czas from nex_wyp__rezerwacjePozycje where rezp_rezid={id}".Replace("{id}", "@idWydruku");
                }
            }
            else if (
                    rodzajWydruku == "Zlecenie serwisowe - serwis"
                 || rodzajWydruku == "Zlecenie serwisowe - klient"
                 || rodzajWydruku == "Zlecenie serwisowe - inspekcja"
                 || rodzajWydruku == "Zlecenie serwisowe - specjalne 1"
                 || rodzajWydruku == "Zlecenie serwisowe - specjalne 2"
                 || rodzajWydruku == "Zlecenie serwisowe - publikacja www"
                 || rodzajWydruku == "Zlecenie optyk - produkcja"
                 || rodzajWydruku == "Zlecenie optyk - klient"
                 || rodzajWydruku == "Zlecenie optyk - inspekcja"
                 || rodzajWydruku == "Zlecenie optyk - specjalne 1"
                 || rodzajWydruku == "Zlecenie optyk - specjalne 2"
                 || rodzajWydruku == "Zlecenie optyk - publikacja www"
                 || rodzajWydruku == "Zlecenie produkcja - produkcja"
                 || rodzajWydruku == "Zlecenie produkcja - klient"
                 || rodzajWydruku == "Zlecenie produkcja - inspekcja"
                 || rodzajWydruku == "Zlecenie produkcja - specjalne 1"
                 || rodzajWydruku == "Zlecenie produkcja - specjalne 2"
                 || rodzajWydruku == "Zlecenie produkcja - publikacja www"

                    )
            {
                // All eighteen service, optician and production order kinds share the header and
                // position queries. Only the optician kinds add a prescription table in _sql3.
                typKartoteki = "zlecSerw";
                // The inner select builds multi-line text with CHAR(13)+CHAR(10). Klient is the
                // name plus the document number on a new line when that number is not empty, and
                // Pojazd is the plate on one line with make and model below. The zastepcze column
                // is a scalar subquery for a reservation linked by rez_zlId. If more than one
                // reservation links to the order, the server rejects the query and the header grid
                // is not filled.
                _sql = @" select zl_id,zlecs_symbol ST,zlecr_symbol T,zl_nrpelny Numer,zl_dataOtwarcia [Data otwarcia], zl_dataZamkniecia [Data zamknięcia],Klient,Pojazd,zl_wartoscUslugiN [Usługi Netto],zl_wartoscUslugiB [Usługi Brutto],zl_wartoscTowaryN [Towary Netto],zl_wartoscTowaryB [Towary Brutto],zl_wartoscNetto [Razem Netto],zl_wartoscBrutto [Razem Brutto],zl_wartoscKosztN Koszt , (select rez_nrpelny+' na: ' + poj_nrrej+' '+poj_marka+' '+poj_model+' '+ poj_vin  from nex_wyp__rezerwacje inner join nex_wyp_pojazdy on poj_id=rez_pojazd where rez_zlId=zl_id) as zastepcze ,* from(select  adr_Nazwa + case when zl_doknrpelny='' then '' else + CHAR(13) + CHAR(10)+ zl_doknrpelny end Klient   ,poj_nrrej + CHAR(13) + CHAR(10)+ poj_marka+' '+poj_model Pojazd,adr_NazwaPelna+ CHAR(13)+CHAR(10) +adr_kod+' '+adr_Miejscowosc+ ', ' +adr_Ulica +' '+ adr_NrDomu + case when adr_NrLokalu <>'' then '/'+adr_NrLokalu else '' end + CHAR(13)+CHAR(10) +adr_Telefon as [Nazwa Pełna],adr_kod+' '+adr_Miejscowosc Miejscowosc,adr_Ulica +' '+ adr_NrDomu + case when adr_NrLokalu <>'' then '/'+adr_NrLokalu else '' end Ulica,*from nex_wyp_SerZlecenia inner join  kh__kontrahent on kh_Id=zl_khid inner join adr__Ewid on adr_IdObiektu=kh_id  left join nex_wyp_pojazdy on zl_pojid = poj_id inner join nex_wyp__sl_zlecStatus s on zl_status=s.zlecs_id inner join nex_wyp__sl_zlecRodzaj r on zl_rodzaj=r.zlecr_id  left join nex_wyp_SerStanowiska stanowiska on zl_stanowiskoId=stanowiska.zls_id  left join nex_wyp__sl_zlecRodzajPod pt on zl_podtyp=pt.zlecrp_id left join nex_wyp__kontrahenciPracownicy on zl_khid=khp_khId and zl_odebral=khp_nazwisko  where adr_TypAdresu=1 ) as zlecenia  where zl_id=@idWydruku";
                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"Subiekt NEXO lub Rewizor NEXO")
                {
                    // For this sqlProgram value the header text comes from the
                    // rNaglowekSerZlecWczytajNEXO control. The appended filter starts with "
                    // where", so that text must end before any WHERE clause.
                    _sql = rNaglowekSerZlecWczytajNEXO.Text + " where zl_id=@idWydruku";
                }

                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"WF-MAG")
                {
                    _sql = @"SELECT [NIP]  FROM FIRMA where [ID_FIRMY]=" + AppSettingManager.GetApplicationSettingActual("WfMagFirma");
                }

                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"Tryb samodzielny ValraNex")
                {
                    // Standalone version of the header: the same output columns built from
                    // nex_wyp__kontrahenci fields. It adds the adr_nazwa, adr_nazwapelna and
                    // adr_nip aliases and does not filter by address type.
                    _sql = @"select zl_id,zlecs_symbol ST,zlecr_symbol T,zl_nrpelny Numer,zl_dataOtwarcia [Data otwarcia], zl_dataZamkniecia [Data zamknięcia],Klient,Pojazd,zl_wartoscUslugiN [Usługi Netto],zl_wartoscUslugiB [Usługi Brutto],zl_wartoscTowaryN [Towary Netto],zl_wartoscTowaryB [Towary Brutto],zl_wartoscNetto [Razem Netto],zl_wartoscBrutto [Razem Brutto],zl_wartoscKosztN Koszt, (select rez_nrpelny+' na: ' + poj_nrrej+' '+poj_marka+' '+poj_model+' '+ poj_vin  from nex_wyp__rezerwacje inner join nex_wyp_pojazdy on poj_id=rez_pojazd where rez_zlId=zl_id) as zastepcze ,* from(select  kh_nazwa + case when zl_doknrpelny='' then '' else + CHAR(13) + CHAR(10)+ zl_doknrpelny end Klient   ,poj_nrrej + CHAR(13) + CHAR(10)+ poj_marka+' '+poj_model Pojazd,kh_NazwaPelna+ CHAR(13)+CHAR(10) +kh_kod+' '+kh_miasto+ ', ' +kh_Ulica +' '+ kh_NrDomu + case when kh_NrLokalu <>'' then '/'+kh_NrLokalu else '' end + CHAR(13)+CHAR(10) +kh_Telefon as [Nazwa Pełna],kh_kod+' '+kh_miasto Miejscowosc,kh_Ulica +' '+ kh_NrDomu + case when kh_NrLokalu <>'' then '/'+kh_NrLokalu else '' end Ulica,kh_nazwa adr_nazwa,kh_nazwapelna adr_nazwapelna,kh_nip adr_nip,*from nex_wyp_SerZlecenia inner join  nex_wyp__kontrahenci on kh_Id=zl_khid left join nex_wyp_pojazdy on zl_pojid = poj_id inner join nex_wyp__sl_zlecStatus s on zl_status=s.zlecs_id inner join nex_wyp__sl_zlecRodzaj r on zl_rodzaj=r.zlecr_id  left join nex_wyp_SerStanowiska stanowiska on zl_stanowiskoId=stanowiska.zls_id  left join nex_wyp__sl_zlecRodzajPod pt on zl_podtyp=pt.zlecrp_id  left join nex_wyp__kontrahenciPracownicy on zl_khid=khp_khId and zl_odebral=khp_nazwisko) as zlecenia  where zl_id=@idWydruku";
                }

                // A position with rodzaj 'J' is a one-off service. Its id, name and description
                // come from the position row, and its symbol is the fixed text 'Usługa
                // jednorazowa'. Other positions take these from the goods table. The unit defaults
                // to 'szt.' when the goods row or its unit is missing. Rows are sorted by line
                // number, then kind, then symbol.
                _sql1 = @"  select zlp_id,zlp_zlid,case when zlp_rodzaj='J' then zlp_twid else tw_Id end tw_id,zlp_rodzaj,case when zlp_rodzaj='J' then 'Usługa jednorazowa' else tw_Symbol end tw_Symbol,case when zlp_rodzaj='J' then zlp_nazwa else tw_Nazwa end tw_Nazwa,zlp_ilosc,zlp_cenaNetto,zlp_vat,zlp_cenaBrutto,zlp_rabat,zlp_cenaNettoPo,zlp_cenaBruttoPo,zlp_mechanik,zlp_opisNasz,zlp_opisUkryty,case when zlp_rodzaj='J' then zlp_opis else tw_Opis end tw_Opis,zlp_wartoscNetto,zlp_wartoscBrutto,zlp_kosztNetto,ISNULL(tw__Towar.tw_JednMiary,'szt.') jm, wl.*  from nex_wyp_SerZleceniaPozycje left join tw__Towar on tw_Id=zlp_twid  left join nex_wyp__towaryParametry wl on zlp_twid=wl.twp_twid where zlp_zlid=@idWydruku order by zlp_lp, zlp_rodzaj,tw_Symbol";
                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"Subiekt NEXO lub Rewizor NEXO")
                {
                    // Same columns as the default position query, but goods data, unit links and
                    // unit names come from the external data-model tables. The unit symbol falls
                    // back to 'szt.'.
                    _sql1 = "select zlp_id,zlp_zlid,case when zlp_rodzaj='J' then zlp_twid else tw.Id end tw_id,zlp_rodzaj,case when zlp_rodzaj='J' then 'Usługa jednorazowa' else tw.Symbol end tw_symbol,case when zlp_rodzaj='J' then zlp_nazwa else tw.Nazwa end tw_nazwa,zlp_ilosc,zlp_cenaNetto,zlp_vat,zlp_cenaBrutto,zlp_rabat,zlp_cenaNettoPo,zlp_cenaBruttoPo,zlp_mechanik,zlp_opisNasz,zlp_opisUkryty,case when zlp_rodzaj='J' then zlp_opis else tw.Opis end tw_opis,zlp_wartoscNetto,zlp_wartoscBrutto,zlp_kosztNetto,isnull(jmOpis.Symbol,'szt.') jm , wl.* from nex_wyp_SerZleceniaPozycje left join ModelDanychContainer.Asortymenty tw on tw.Id=zlp_twid  left join [ModelDanychContainer].[JednostkiMiarAsortymentow] jm on tw.Id=jm.Asortyment_Id  and tw.id=jm.AsortymentSprzedazy_Id  left join [ModelDanychContainer].[PrzelicznikiJednostekMiarAsortymentu] jmPrzelicznik \ton jmprzelicznik.JednostkaPodrzedna_Id=jm.id   left join .[ModelDanychContainer].[JednostkiMiar] jmOpis on jm.JednostkaMiary_Id=jmOpis.Id  left join nex_wyp__towaryParametry wl on zlp_twid=wl.twp_twid where zlp_zlid=@idWydruku order by zlp_lp, zlp_rodzaj,tw.Symbol";
                }

                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"WF-MAG")
                {
                    _sql1 = "SELECT [NIP]  FROM FIRMA where [ID_FIRMY]=" + AppSettingManager.GetApplicationSettingActual("WfMagFirma");
                }

                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"Tryb samodzielny ValraNex")
                {
                    // Standalone version of the positions, with goods and their unit taken from
                    // nex_wyp__towary.
                    _sql1 = @"select zlp_id,zlp_zlid,case when zlp_rodzaj='J' then zlp_twid else tw_Id end tw_id,zlp_rodzaj,case when zlp_rodzaj='J' then 'Usługa jednorazowa' else tw_Symbol end tw_Symbol,case when zlp_rodzaj='J' then zlp_nazwa else tw_Nazwa end tw_Nazwa,zlp_ilosc,zlp_cenaNetto,zlp_vat,zlp_cenaBrutto,zlp_rabat,zlp_cenaNettoPo,zlp_cenaBruttoPo,zlp_mechanik,zlp_opisNasz,zlp_opisUkryty,case when zlp_rodzaj='J' then zlp_opis else tw_Opis end tw_Opis,zlp_wartoscNetto,zlp_wartoscBrutto,zlp_kosztNetto,isnull(tw_jm,'szt.') jm, wl.*  from nex_wyp_SerZleceniaPozycje left join nex_wyp__towary on tw_Id=zlp_twid  left join nex_wyp__towaryParametry wl on zlp_twid=wl.twp_twid where zlp_zlid=@idWydruku order by zlp_lp, zlp_rodzaj,tw_Symbol";
                }

                // Materials share their columns with positions and differ only in the table, so
                // the materials query is the chosen positions text with its table name swapped.
                // When _sql1 is the single NIP query, the swap finds nothing and both texts are
                // equal.
                _sql2 = _sql1.Replace("nex_wyp_SerZleceniaPozycje", "nex_wyp_SerZleceniaPozycjeMaterial");

                if (rodzajWydruku.Contains("optyk"))
                {
                    // Builds four rows from one order by UNION ALL. Each row has a literal label
                    // and ten zl_d.. or zl_b.. columns, and only the first select names the output
                    // columns. @idWydruku is first copied into the local @zlecenie variable that
                    // the four selects filter on.
                    _sql3 = "declare @zlecenie numeric set @zlecenie=@idWydruku SELECT 'Dal OP' Recepta, [zl_dop01] Sfera      ,[zl_dop02] Cylinder      ,[zl_dop03] Oś      ,[zl_dop04]Addycja      ,[zl_dop05]PD      ,[zl_dop06]Pryzma      ,[zl_dop07]Baza      ,[zl_dop08][W.m.]      ,[zl_dop09][Krzyw.]      ,[zl_dop10][Średnica]  FROM [nex_wyp_SerZlecenia] where zl_id=@zlecenie  union all SELECT 'Dal OL',[zl_dol01]      ,[zl_dol02]      ,[zl_dol03]      ,[zl_dol04]      ,[zl_dol05]      ,[zl_dol06]      ,[zl_dol07]      ,[zl_dol08]      ,[zl_dol09]      ,[zl_dol10]  FROM [nex_wyp_SerZlecenia] where zl_id=@zlecenie  union all SELECT 'Bliż OP', [zl_bop01]      ,[zl_bop02]      ,[zl_bop03]      ,[zl_bop04]      ,[zl_bop05]      ,[zl_bop06]      ,[zl_bop07]      ,[zl_bop08]      ,[zl_bop09]      ,[zl_bop10]  FROM [nex_wyp_SerZlecenia] where zl_id=@zlecenie  union all SELECT 'Bliż OL', [zl_bol01]      ,[zl_bol02]      ,[zl_bol03]      ,[zl_bol04]      ,[zl_bol05]      ,[zl_bol06]      ,[zl_bol07]      ,[zl_bol08]      ,[zl_bol09]      ,[zl_bol10]  FROM [nex_wyp_SerZlecenia] where zl_id=@zlecenie";
                }
            }
            else if (
                                rodzajWydruku == "Przechowalnia opon - klient"
                            || rodzajWydruku == "Przechowalnia opon - etykiety"
                                )
            {
                // The Opon column sums zlop_ilosc over the storage positions, with ISNULL inside
                // and outside, so a record without positions shows 0 instead of NULL. zlo_khid is
                // aliased to kh_id so that the per-customer template lookup below finds a customer
                // id.
                _sql = @" select  (select isnull(SUM(isnull(zlop_ilosc,0)),0) from nex_wyp_SerOponyPoz where zlop_zloid=zlo_id)[Opon], zlo_khid kh_id ,* from nex_wyp_SerOpony left join nex_wyp_pojazdy on zlo_pojid=poj_id inner join nex_wyp__sl_opoStatus on opos_id=zlo_status where zlo_id=@idWydruku";
                // Only positions with a positive quantity are listed, in line-number order.
                _sql1 = "  select * from nex_wyp_SerOponyPoz where zlop_ilosc>0 and zlop_zloid=@idWydruku order by zlop_lp";
            }
            else if (rodzajWydruku.Contains("RODO - "))// RODO - zgoda - 1, RODO - wykonanie umowy - 1,  RODO - prawnie uzasadniony interes - 1, RODO - zgoda + wykonanie umowy
            {
                // Data-protection printouts are keyed by customer id, so the header is the
                // customer with its type-1 address. Fields are aliased to kh_ names, and a
                // multi-line full-name-and-address block is built.
                _sql = @"select adr_NIP kh_nip ,adr_Nazwa kh_nazwa, adr_NazwaPelna kh_nazwapelna , adr_telefon kh_telefon, adr_NazwaPelna+ CHAR(13)+CHAR(10) +adr_kod+' '+adr_Miejscowosc+ ', ' +adr_Ulica +' '+ adr_NrDomu + case when adr_NrLokalu <>'' then '/'+adr_NrLokalu else '' end + CHAR(13)+CHAR(10) +adr_Telefon as [Nazwa Pełna],adr_kod+' '+adr_Miejscowosc miasto,adr_Ulica +' '+ adr_NrDomu + case when adr_NrLokalu <>'' then '/'+adr_NrLokalu else '' end Ulica,*
from kh__kontrahent inner join adr__Ewid on adr_IdObiektu=kh_id   where adr_TypAdresu=1 and kh_id=@idWydruku";

                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"Subiekt NEXO lub Rewizor NEXO")
                {
                    // For this sqlProgram value the customer is read from the data-model subject
                    // tables. A name falls back to surname plus first name when there is no
                    // company row. The e-mail is the primary contact of one fixed contact kind,
                    // and only the main address type is taken, or none when the subject has no
                    // address.
                    _sql = @"select 
podm.id kh_id
, isnull(firmy.Nazwa,nazwisko+' '+Imie)+ CHAR(13)+CHAR(10) +isnull(KodPocztowy,'')+' '+isnull(Miejscowosc,'')+ ', ' +isnull(Ulica,'') +' '+ isnull(NrDomu,'') + case when NrLokalu <>'' then '/'+NrLokalu else '' end + CHAR(13)+CHAR(10) +Telefon as [Nazwa Pełna]
 ,isnull(podm.NazwaSkrocona,nazwisko+' '+Imie)+ CHAR(13)+CHAR(10) kh_nazwa
 ,isnull(firmy.Nazwa,nazwisko+' '+Imie)+ CHAR(13)+CHAR(10) kh_nazwapelna
,isnull(KodPocztowy,'')+' '+isnull(Miejscowosc,'') miasto
,isnull(Ulica,'') +' '+ isnull(NrDomu,'') + case when NrLokalu <>'' then '/'+NrLokalu else '' end Ulica 
 
,email.Wartosc kh_email
,podm.Sygnatura_PelnaSygnatura kh_symbol
,podm.NazwaSkrocona adr_nazwa
,firmy.Nazwa adr_nazwapelna
,NIP kh_nip 
,Telefon kh_Telefon 
--,firmy.*
--,podm.*
from [ModelDanychContainer].[Podmioty]  podm
left join [ModelDanychContainer].[Firmy] firmy on firmy.Firma_Podmiot_Id=podm.Id
left join ModelDanychContainer.Osoby osoby on osoby.Podmiot_Id=podm.Id 
left join [ModelDanychContainer].[Adresy_AdresPodmiotu] lacz on podm.Id=lacz.Podmiot_Id and PodmiotAdresuPodstawowego_Id is not null
left join [ModelDanychContainer].[Adresy] adr on adr.Id=lacz.Id
left join [ModelDanychContainer].[AdresySzczegoly] szczegoly on adr.Id=szczegoly.Adres_Id
left join [ModelDanychContainer].[TypyAdresow] typadresu on adr.TypAdresu_Id=typadresu.Id
left join [ModelDanychContainer].[PodmiotGrupa] grlacz on grlacz.Podmioty_Id=podm.Id
left join  [ModelDanychContainer].[Grupy] gr on gr.Id=grlacz.Grupy_Id
left join [ModelDanychContainer].[Kontakty] email on email.Podstawowy=1 and email.Rodzaj_Id=3 and email.Podmiot_Id=podm.id    
 
where (typadresu.Nazwa='główny' or typadresu.Nazwa is null) and podm.id =@idWydruku";
                }

                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"Tryb samodzielny ValraNex")
                {
                    // Standalone version: the whole nex_wyp__kontrahenci row plus a formatted city
                    // line and street line.
                    _sql = @" select kh_kod+' '+kh_miasto Miasto,kh_ulica +' '+ kh_NrDomu + case when kh_NrLokalu <>'' then '/'+kh_NrLokalu else '' end Ulica, *
                                 from nex_wyp__kontrahenci where kh_id=@idWydruku";
                }
            }
            else if (rodzajWydruku == "Wypłata pracownik"
                  || rodzajWydruku == "Wypłata pracownik godziny"
                  || rodzajWydruku == "Wypłata pracownik podsumowanie"
                    )
            {
                // The id for payroll printouts is a mechanic id followed by six digits of year and
                // month. REPLACE(@id, RIGHT(@id,6), '') strips those six digits, so an id of 12
                // followed by yyyymm gives mechanic 12, whose record forms the header.
                _sql = @"declare @id numeric set @id ={id} --podaj id czm_mechid z nex_wyp_MenStale
declare @idMechanikCzas int set @idMechanikCzas = REPLACE(@id, right(@id,6),'') 

select * from nex_wyp__sl_mechnik where rezm_id=@idMechanikCzas".Replace("{id}", "@idWydruku");

                // Fills the @ProductTotals table with two title rows, the month's hour earnings,
                // piecework, fixed additions and deductions made negative with *-1. @dataStart
                // adds "01" to the id and keeps the last eight characters, so 12yyyymm gives
                // yyyymm01; @dataStop is one month later minus one day. Only rows with a NULL or
                // non-zero value are returned, followed by the total. For example, hours 2000,
                // piecework 300, fixed pay 1000 and one 200 deduction give 3100. A fixed item with
                // no nex_wyp_MenStale row sums to NULL, so it stays as a row with no value.
                _sql3 = @"declare @id numeric set @id ={id} --podaj id czm_mechid z nex_wyp_MenStale
declare @idMechanikCzas int set @idMechanikCzas = REPLACE(@id, right(@id,6),'')
declare @dataStart varchar(10) set @dataStart = RIGHT( convert(varchar(10),@id) +'01',8)
declare @dataStop date  set @dataStop = DATEADD(day,-1, DATEADD(month,1,RIGHT( convert(varchar(10),@id) +'01',8)))
DECLARE @ProductTotals TABLE (Opis varchar(200),wartość money)
insert into @ProductTotals (Opis, wartość) 
select 'Rozliczenie M-c: '+RIGHT(@id,6)[Składniki wypłaty],null Wartość  from nex_wyp__sl_mechnik where rezm_id=@idMechanikCzas
union all
select rezm_nazwisko+' '+rezm_imie [Składniki wypłaty],null Wartość  from nex_wyp__sl_mechnik where rezm_id=@idMechanikCzas
union all
select 'Godziny przepracowane' [Nazwa składnika]
--,sum(cz_godziny*cz_stawka) Suma0
--,sum(cz_godziny100*cz_stawka100) Suma1
--,sum(cz_godziny200*cz_stawka200) Suma2
--,sum(cz_absencjaStawka) Absencja 
,sum((cz_godziny*cz_stawka)+(cz_godziny100*cz_stawka100)+(cz_godziny200*cz_stawka200)+(cz_absencjaStawka)) [Razem z godzin]


--,* 
from nex_wyp_MenCzas left join nex_wyp__sl_mechnik on  REPLACE(cz_id, right(cz_id,8),'')=rezm_id
where cz_data between @dataStart and @dataStop
and rezm_id = @idMechanikCzas

group by rezm_nazwisko+' '+rezm_imie 

--Akordy
union all
select 'Z akordów: ', isnull(sum( ak_stawka*ak_ilosc),0) 
from nex_wyp_MenCzasAkord inner join nex_wyp_MenCzas on cz_id=ak_czid left join nex_wyp__sl_mechnik on  REPLACE(cz_id, right(cz_id,8),'')=rezm_id
where cz_data between @dataStart and @dataStop
and rezm_id = @idMechanikCzas  
 --stałe naliczenia
union all
select 'Wypłata stała', sum(czm_wypataStala) from nex_wyp_MenStale where REPLACE(czm_mechid, right(czm_mechid,6),'')=@idMechanikCzas and czm_mechid =@id
union all
select 'Premia', sum(czm_premiaStala) from nex_wyp_MenStale where REPLACE(czm_mechid, right(czm_mechid,6),'')=@idMechanikCzas and czm_mechid =@id
union all
select 'Naliczenie Inne 1', sum(czm_nalInne1) from nex_wyp_MenStale where REPLACE(czm_mechid, right(czm_mechid,6),'')=@idMechanikCzas and czm_mechid =@id
union all
select 'Naliczenie Inne 2', sum(czm_nalInne2) from nex_wyp_MenStale where REPLACE(czm_mechid, right(czm_mechid,6),'')=@idMechanikCzas and czm_mechid =@id
union all
select 'Naliczenie Inne 3', sum(czm_nalInne3) from nex_wyp_MenStale where REPLACE(czm_mechid, right(czm_mechid,6),'')=@idMechanikCzas and czm_mechid =@id
--potrącenia
union all
select 'Komornik 1', sum(czm_komornik1)*-1 from nex_wyp_MenStale where REPLACE(czm_mechid, right(czm_mechid,6),'')=@idMechanikCzas and czm_mechid =@id
union all
select 'Komornik 2', sum(czm_komornik2)*-1 from nex_wyp_MenStale where REPLACE(czm_mechid, right(czm_mechid,6),'')=@idMechanikCzas and czm_mechid =@id
union all
select 'Rata 1', sum(czm_rata1)*-1 from nex_wyp_MenStale where REPLACE(czm_mechid, right(czm_mechid,6),'')=@idMechanikCzas and czm_mechid =@id
union all
select 'Rata2', sum(czm_rata2)*-1 from nex_wyp_MenStale where REPLACE(czm_mechid, right(czm_mechid,6),'')=@idMechanikCzas and czm_mechid =@id
union all
select 'Ubezpieczenie', sum(czm_ubezpieczenie)*-1 from nex_wyp_MenStale where REPLACE(czm_mechid, right(czm_mechid,6),'')=@idMechanikCzas and czm_mechid =@id
union all
select 'Potrącenie Inne 1', sum(czm_potrInne1)*-1 from nex_wyp_MenStale where REPLACE(czm_mechid, right(czm_mechid,6),'')=@idMechanikCzas and czm_mechid =@id
union all
select 'Potrącenie Inne 2', sum(czm_potrInne2)*-1 from nex_wyp_MenStale where REPLACE(czm_mechid, right(czm_mechid,6),'')=@idMechanikCzas and czm_mechid =@id
union all
select 'Potrącenie Inne 3', sum(czm_potrInne3)*-1 from nex_wyp_MenStale where REPLACE(czm_mechid, right(czm_mechid,6),'')=@idMechanikCzas and czm_mechid =@id
 --podsumowanie
 select * from @ProductTotals where wartość is null or wartość<>0
 union all
 select '       Razem do wypłaty:',sum(wartość) from @ProductTotals ".Replace("{id}", "@idWydruku");

                // One row per day of the month: ordinary, overtime and holiday-overtime hours with
                // rate and value, absence, and the day's sum. A 'Razem' row carries the column
                // totals. Style 102 turns dates into text such as yyyy.mm.dd, so sorting on that
                // text is chronological, and 'Razem' sorts after the digit-led dates.
                _sql3a = @"declare @id numeric set @id ={id} --podaj id czm_mechid z nex_wyp_MenStale
declare @idMechanikCzas int set @idMechanikCzas = REPLACE(@id, right(@id,6),'')
declare @dataStart varchar(10) set @dataStart = RIGHT( convert(varchar(10),@id) +'01',8)
declare @dataStop date  set @dataStop = DATEADD(day,-1, DATEADD(month,1,RIGHT( convert(varchar(10),@id) +'01',8)))

select convert(varchar(10),cz_data,102)  Data
, cz_godziny [Godziny] ,cz_stawka [Stawka],cz_godziny*cz_stawka [Wartość]
, cz_godziny100 [Godziny nl.] ,cz_stawka100 [Stawka nl.],cz_godziny100*cz_stawka100 [Wartość nl.]
, cz_godziny200 [Godziny nl.ś.] ,cz_stawka200 [Stawka nl.ś.],cz_godziny200*cz_stawka200 [Wartość nl.ś.]
, cz_absencja Absencja, cz_absencjaStawka [Stawka Absencja]
, (cz_godziny*cz_stawka)+(cz_godziny100*cz_stawka100)+(cz_godziny200*cz_stawka200)+(cz_absencjaStawka) [Suma dzień]

--,* 
from nex_wyp_MenCzas left join nex_wyp__sl_mechnik on  REPLACE(cz_id, right(cz_id,8),'')=rezm_id
where cz_data between @dataStart and @dataStop 
and rezm_id = @idMechanikCzas
--order by cz_data
union all
select 'Razem' Data
, sum(cz_godziny) [Godziny] ,null,sum(cz_godziny*cz_stawka) [Wartość]
, sum(cz_godziny100) [Godziny nl.] ,null,sum(cz_godziny100*cz_stawka100) [Wartość nl.]
, sum(cz_godziny200) [Godziny nl.ś.] ,null,sum(cz_godziny200*cz_stawka200) [Wartość nl.ś.]
, null, null 
, sum((cz_godziny*cz_stawka)+(cz_godziny100*cz_stawka100)+(cz_godziny200*cz_stawka200)+(cz_absencjaStawka)) [Suma dzień]

--,* 
from nex_wyp_MenCzas left join nex_wyp__sl_mechnik on  REPLACE(cz_id, right(cz_id,8),'')=rezm_id
where cz_data between @dataStart and @dataStop 
and rezm_id = @idMechanikCzas
order by data".Replace("{id}", "@idWydruku");

                
                // Piecework entries for the month, each with quantity, rate and quantity times
                // rate, followed by a 'Razem' row with the summed quantity and value. Time rows
                // belong to the mechanic whose id is cz_id with its last eight digits stripped.
                _sql3b = @" declare @id numeric set @id ={id} --podaj id czm_mechid z nex_wyp_MenStale
declare @idMechanikCzas int set @idMechanikCzas = REPLACE(@id, right(@id,6),'')
declare @dataStart varchar(10) set @dataStart = RIGHT( convert(varchar(10),@id) +'01',8)
declare @dataStop date  set @dataStop = DATEADD(day,-1, DATEADD(month,1,RIGHT( convert(varchar(10),@id) +'01',8)))

select convert(varchar(10),cz_data,102)  Data
, ak_nazwa Akord, ak_opis Opis
, ak_ilosc Ilość, ak_stawka Stawka, ak_ilosc*ak_stawka Suma

--,* 
from nex_wyp_MenCzasAkord inner join  nex_wyp_MenCzas on cz_id=ak_czid  left join nex_wyp__sl_mechnik on  REPLACE(cz_id, right(cz_id,8),'')=rezm_id
where cz_data between @dataStart and @dataStop 
and rezm_id = @idMechanikCzas
--order by cz_data
union all
select 'Razem' Data
, '',''
,sum(ak_ilosc),null
,sum(ak_ilosc*ak_stawka)
--,* 
from nex_wyp_MenCzasAkord inner join  nex_wyp_MenCzas on cz_id=ak_czid left join nex_wyp__sl_mechnik on  REPLACE(cz_id, right(cz_id,8),'')=rezm_id
where cz_data between @dataStart and @dataStop 
and rezm_id = @idMechanikCzas
order by data ".Replace("{id}", "@idWydruku");

                // One row with the month's ordinary, overtime and holiday hours and their total.
                // It is loaded into czasPracy, not into a grid.
                _sql4 = @"declare @id numeric set @id ={id} --podaj id czm_mechid z nex_wyp_MenStale
declare @idMechanikCzas int set @idMechanikCzas = REPLACE(@id, right(@id,6),'')
declare @dataStart varchar(10) set @dataStart = RIGHT( convert(varchar(10),@id) +'01',8)
declare @dataStop date  set @dataStop = DATEADD(day,-1, DATEADD(month,1,RIGHT( convert(varchar(10),@id) +'01',8)))

select  sum(cz_godziny) [Godziny]
, sum(cz_godziny100) [Godziny nl.]
, sum(cz_godziny200) [Godziny nl.ś.] 
,sum(cz_godziny)+sum(cz_godziny100)+sum(cz_godziny200) [Suma godzin]
--,* 
from nex_wyp_MenCzas left join nex_wyp__sl_mechnik on  REPLACE(cz_id, right(cz_id,8),'')=rezm_id
where cz_data between @dataStart and @dataStop 
and rezm_id = @idMechanikCzas".Replace("{id}", "@idWydruku");
            }
            else if (
                rodzajWydruku == "Sprzedaż - Faktura VAT"
                 || rodzajWydruku == "Sprzedaż - Faktura VAT Marża"
                 || rodzajWydruku == "Sprzedaż - Faktura VAT do paragonu"
                 || rodzajWydruku == "Sprzedaż - Paragon"
                 || rodzajWydruku == "Sprzedaż - Sprzedaż inna"
                 || rodzajWydruku == "Zakup - Faktura VAT"
                 || rodzajWydruku == "Zamówienia - Zamówienie od klienta"
                 || rodzajWydruku == "Zamówienia - Zamówienie do dostawcy"
                 || rodzajWydruku == "Magazyn - RW rozchód wewnętrzny"
                 || rodzajWydruku == "Magazyn - PW przychód wewnętrzny"
                 || rodzajWydruku == "Magazyn - MMw wydanie międzymagazynowe"
                 || rodzajWydruku == "Magazyn - MMp przyjęcie międzymagazynowe"
                 || rodzajWydruku == "Magazyn - Wydanie zewnętrzne z VAT"
                 || rodzajWydruku == "Magazyn - Przyjęcie zewnętrzne z VAT"
                 || rodzajWydruku == "Sprzedaż - Korekta Faktura VAT" 
                 || rodzajWydruku == "Sprzedaż - Korekta Faktura VAT do paragonu" 
                 || rodzajWydruku == "Sprzedaż - Korekta Paragon" 
                 || rodzajWydruku == "Sprzedaż - Korekta Sprzedaż inna" 
                 || rodzajWydruku == "Zakup - Korekta Faktura VAT" 
                )
            {
                // Nineteen sales, purchase, order, warehouse and correction kinds share this
                // branch.
                typKartoteki = "dokSprz";
                    // Default header for documents: the document row joined to its customer and
                    // the customer's country, with the same Klient, Nazwa Pełna, city, street and
                    // adr_ aliases as the service-order header.
                    _sql = @" select dok_id,dok_nrpelny Numer,dok_dataWystawienia , dok_dataOtrzymania ,Klient,dok_wartoscUslugiN [Usługi Netto],dok_wartoscUslugiB [Usługi Brutto],dok_wartoscTowaryN [Towary Netto],dok_wartoscTowaryB [Towary Brutto],[dok_wartoscNetto] [Razem Netto],[dok_wartoscBrutto] [Razem Brutto],dok_wartoscKosztN Koszt,* from (select  kh_nazwa Klient   ,kh_NazwaPelna+ CHAR(13)+CHAR(10) +kh_kod+' '+kh_miasto+ ', ' +kh_Ulica +' '+ kh_NrDomu + case when kh_NrLokalu <>'' then '/'+kh_NrLokalu else '' end + CHAR(13)+CHAR(10) +kh_Telefon as [Nazwa Pełna],kh_kod+' '+kh_miasto Miejscowosc,kh_Ulica +' '+ kh_NrDomu + case when kh_NrLokalu <>'' then '/'+kh_NrLokalu else '' end Ulica,kh_nazwa adr_nazwa,kh_nazwapelna adr_nazwapelna,kh_nip adr_nip,*from nex_wyp_dokumenty left join  nex_wyp__kontrahenci on kh_Id=dok_khid  left join nex_wyp__kontrahenciKraj on kh_krajid=kr_id ) as faktury    where dok_id=@idWydruku";
                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"Tryb samodzielny ValraNex")
                {
                // The standalone header adds a JPK_V7 text that joins every flag set to 1 for the
                // document, each followed by "; ". For example, with only GTU_01 and MPP set it
                // reads "GTU_01; MPP; ". Every {dok_id} mark is replaced by @idWydruku.
                _sql = @"select dok_id,dok_nrpelny Numer,dok_dataWystawienia , dok_dataOtrzymania ,Klient,dok_wartoscUslugiN [Usługi Netto],dok_wartoscUslugiB [Usługi Brutto],dok_wartoscTowaryN [Towary Netto],dok_wartoscTowaryB [Towary Brutto],[dok_wartoscNetto] [Razem Netto],[dok_wartoscBrutto] [Razem Brutto],dok_wartoscKosztN Koszt
, (select case when GTU_00 = 1 then 'GTU_00; ' else '' end 
	+case when GTU_01 = 1 then 'GTU_01; ' else '' end 
	+case when GTU_02 = 1 then 'GTU_02; ' else '' end 
	+case when GTU_03 = 1 then 'GTU_03; ' else '' end 
	+case when GTU_04 = 1 then 'GTU_04; ' else '' end 
	+case when GTU_05 = 1 then 'GTU_05; ' else '' end 
	+case when GTU_06 = 1 then 'GTU_06; ' else '' end 
	+case when GTU_07 = 1 then 'GTU_07; ' else '' end 
	+case when GTU_08 = 1 then 'GTU_08; ' else '' end 
	+case when GTU_09 = 1 then 'GTU_09; ' else '' end 
	+case when GTU_10 = 1 then 'GTU_10; ' else '' end 
	+case when GTU_11 = 1 then 'GTU_11; ' else '' end 
	+case when GTU_12 = 1 then 'GTU_12; ' else '' end 
	+case when GTU_13 = 1 then 'GTU_13; ' else '' end 
	
	+case when SW = 1 then 'SW; ' else '' end
	+case when EE = 1 then 'EE; ' else '' end
	+case when TP = 1 then 'TP; ' else '' end
	+case when TT_WNT = 1 then 'TT_WNT; ' else '' end
	+case when TT_D = 1 then 'TT_D; ' else '' end
	+case when MR_T = 1 then 'MR_T; ' else '' end 
	+case when MR_UZ = 1 then 'MR_UZ; ' else '' end 
	+case when I_42 = 1 then 'I_42; ' else '' end 
	+case when I_63 = 1 then 'I_63; ' else '' end 
	+case when B_SPV = 1 then 'B_SPV; ' else '' end 
	+case when B_SPV_DOSTAWA = 1 then 'B_SPV_DOSTAWA; ' else '' end 
	+case when B_MPV_PROWIZJA = 1 then 'B_MPV_PROWIZJA; ' else '' end 
	+case when MPP = 1 then 'MPP; ' else '' end  JPK_V7
 from nex_wyp_dokumenty left join nex_wyp_rejVatJpkGTU on dok_id=gtu_dokId left join nex_wyp_rejVatJpk on dok_id=jpk_dokId where dok_id={dok_id}) JPK_V7
,* from (select  kh_nazwa Klient   ,kh_NazwaPelna+ CHAR(13)+CHAR(10) +kh_kod+' '+kh_miasto+ ', ' +kh_Ulica +' '+ kh_NrDomu + case when kh_NrLokalu <>'' then '/'+kh_NrLokalu else '' end + CHAR(13)+CHAR(10) +kh_Telefon as [Nazwa Pełna],kh_kod+' '+kh_miasto Miejscowosc,kh_Ulica +' '+ kh_NrDomu + case when kh_NrLokalu <>'' then '/'+kh_NrLokalu else '' end Ulica,kh_nazwa adr_nazwa,kh_nazwapelna adr_nazwapelna,kh_nip adr_nip,*from nex_wyp_dokumenty left join  nex_wyp__kontrahenci on kh_Id=dok_khid  left join nex_wyp__kontrahenciKraj on kh_krajid=kr_id  ) as faktury 

where dok_id={dok_id}".Replace("{dok_id}", "@idWydruku");
                }
                // For programs other than ValraNex the position, material and VAT queries stay
                // blank, so the sales grids get no rows from them.
                _sql1 = @"  ";
                // In standalone mode positions and materials are read from one table and told
                // apart by dokp_Material. The first query keeps rows where dokp_Material is NULL
                // or empty. A missing VAT id is replaced by a fixed id before the VAT-rate join,
                // so the join still runs.
                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"Tryb samodzielny ValraNex")
                {_sql1 = @"select dokp_idOjca,  vat_symbol, dokp_id,dokp_dokid,case when dokp_rodzaj='J' then dokp_twid else tw_Id end tw_id,dokp_rodzaj,case when dokp_rodzaj='J' then 'Usługa jednorazowa' else tw_Symbol end tw_Symbol,case when dokp_rodzaj='J' then dokp_nazwa else tw_Nazwa end tw_Nazwa,dokp_ilosc,dokp_cenaNetto,dokp_vat,dokp_cenaBrutto,dokp_rabat,dokp_cenaNettoPo,dokp_cenaBruttoPo,dokp_mechanik,dokp_opisNasz,dokp_opisUkryty,case when dokp_rodzaj='J' then dokp_opis else tw_Opis end tw_Opis,dokp_wartoscNetto,dokp_wartoscBrutto,dokp_kosztNetto,isnull(tw_jm,'szt.') jm ,wl.*  from nex_wyp_dokumentyPozycje left join nex_wyp__towary on tw_Id=dokp_twid   left join nex_wyp__sl_vat on isnull(dokp_vatid,1000)=vat_id  left join nex_wyp__towaryParametry wl on dokp_twid=wl.twp_twid where  ISNULL(dokp_Material,'')='' and dokp_dokid=@idWydruku order by dokp_lp, dokp_rodzaj,tw_Symbol";

                    // Materials are the positions whose dokp_Material is 'M'. The other columns
                    // and the sort order match the positions query.
                    _sql2 = @"select dokp_idOjca, vat_symbol, dokp_id,dokp_dokid,case when dokp_rodzaj='J' then dokp_twid else tw_Id end tw_id,dokp_rodzaj,case when dokp_rodzaj='J' then 'Usługa jednorazowa' else tw_Symbol end tw_Symbol,case when dokp_rodzaj='J' then dokp_nazwa else tw_Nazwa end tw_Nazwa,dokp_ilosc,dokp_cenaNetto,dokp_vat,dokp_cenaBrutto,dokp_rabat,dokp_cenaNettoPo,dokp_cenaBruttoPo,dokp_mechanik,dokp_opisNasz,dokp_opisUkryty,case when dokp_rodzaj='J' then dokp_opis else tw_Opis end tw_Opis,dokp_wartoscNetto,dokp_wartoscBrutto,dokp_kosztNetto,isnull(tw_jm,'szt.') jm ,wl.*  from nex_wyp_dokumentyPozycje left join nex_wyp__towary on tw_Id=dokp_twid   left join nex_wyp__sl_vat on isnull(dokp_vatid,1000)=vat_id  left join nex_wyp__towaryParametry wl on dokp_twid=wl.twp_twid where  ISNULL(dokp_Material,'')='M' and dokp_dokid=@idWydruku order by dokp_lp, dokp_rodzaj,tw_Symbol";
                }
                // The VAT summary stays blank unless the standalone branch below sets it.
                _sql6 = @"  ";
                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"Tryb samodzielny ValraNex")
                {
                    // One row per VAT rate ordered by vat_id, then a 'Razem:' row whose order key
                    // 9999 puts it last. Total VAT is total gross minus total net, so net 100 and
                    // gross 123 give 23. Each "5000" in the text becomes @idWydruku.
                    _sql6 = @"select vat_id kolejnosc,vat_nazwa[wg stawki vat],rvat_netto netto,rvat_vat vat ,rvat_brutto brutto from nex_wyp_rejVat inner join nex_wyp__sl_vat on rvat_vatId=vat_id where rvat_dokid = 5000
union all
select max(9999)kolejnosc,'Razem:'[wg stawki vat],sum(rvat_netto) netto,sum(rvat_brutto)-sum(rvat_netto) vat ,sum(rvat_brutto) brutto from nex_wyp_rejVat inner join nex_wyp__sl_vat on rvat_vatId=vat_id where rvat_dokid = 5000
order by kolejnosc".Replace("5000", "@idWydruku");

                    // _sql5 is the VAT query used instead of _sql6 when the header's dok_odNetto
                    // column reads "True"; the choice is made just before the VAT query runs.
                    _sql5 = @"select vat_id kolejnosc,vat_nazwa[wg stawki vat],rvat_netto netto,rvat_vat vat ,rvat_brutto brutto from nex_wyp_rejVat inner join nex_wyp__sl_vat on rvat_vatId=vat_id where rvat_dokid = 5000
union all
select max(9999)kolejnosc,'Razem:'[wg stawki vat],sum(rvat_netto) netto,sum(rvat_brutto)-sum(rvat_netto) vat ,sum(rvat_brutto) brutto from nex_wyp_rejVat inner join nex_wyp__sl_vat on rvat_vatId=vat_id where rvat_dokid = 5000
order by kolejnosc".Replace("5000", "@idWydruku");
                }
            }
            else if (rodzajWydruku == "Rozliczenie")
            {
                // The settlement header text comes from the rNaglowekRozliczenie control, with a
                // WHERE clause on ro_id appended.
                _sql = rNaglowekRozliczenie.Text + " where ro_id=@idWydruku";
            }
            else if (rodzajWydruku == "Historia napraw")
            {
                // The query below is a probe: any row from the joined order tables turns on the
                // extended template text. If the tables are missing, the query throws and the flag
                // stays false.
                bool czyDodatkoweKolumnyGtPlus = false;
                try
                {
                    SqlDataAdapter tabeleGTwd = new SqlDataAdapter("select  *  from nex_zl__zlecenia inner join nex_zl_pozycje on zl_id=zlp_zlid left join tw__towar on zlp_twid=tw_id  left join nex_zl_mechanik on zlp_mechanik=zlm_id    ", polacz);
                    SqlDataAdapter tabelePodsumowaniePg = new SqlDataAdapter("", polacz);
                    System.Data.DataTable tabelePodsumowaniePgDt = new System.Data.DataTable();
                    tabeleGTwd.Fill(tabelePodsumowaniePgDt);
                    if (tabelePodsumowaniePgDt.Rows.Count > 0)
                    {
                        czyDodatkoweKolumnyGtPlus = true;
                    }

                    // hotfix do ustawienia
                    if (Properties.Settings.Default.SubiektNIP == "8522599709" || Properties.Settings.Default.SubiektNIP == "8521098655" || Properties.Settings.Default.SubiektNIP == "9550004752")
                    {
                        // For the listed SubiektNIP values the extended template text stays off
                        // even when the probe found rows.
                        czyDodatkoweKolumnyGtPlus = false;
                    }
                }
                catch { }

                // Repair-history texts hold a <zls_id> mark that is swapped for the parameter
                // name. Later branches overwrite this choice for the other sqlProgram values.
                _sql = rHistoriaNaprawGT.Text.Replace("<zls_id>", "@idWydruku");
                if (czyDodatkoweKolumnyGtPlus == true)
                {
                    _sql = rHistoriaNaprawGTPlus.Text.Replace("<zls_id>", "@idWydruku");
                }

                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"Subiekt NEXO lub Rewizor NEXO")
                {
                    _sql = rHistoriaNaprawNEXO.Text.Replace("<zls_id>", "@idWydruku");
                    if (Properties.Settings.Default.SubiektNIP == "8381670462")
                    {
                        // For this one SubiektNIP value the symbol expression is cut out of the
                        // history query, so that column is missing from its result.
                        _sql = _sql.Replace("case when zlp_rodzaj='J' then 'Usługa jednorazowa' else Symbol end Symbol,", "");
                    }
                }

                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"Tryb samodzielny ValraNex")
                {
                    _sql = rHistoriaNaprawValraNex.Text.Replace("<zls_id>", "@idWydruku");
                    // The checkbox is shown only in standalone mode. For the "Urządzenia" purpose
                    // its caption changes to merging by serial number, and its saved state is
                    // restored.
                    chNrSeryjny.Visible = true;
                    if (Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia")
                    {
                        chNrSeryjny.Text = "scalaj po Nr seryjnym";
                    }
                    chNrSeryjny.Checked = Properties.Settings.Default.oknoDrukujHistoriaPoNrVin;
                    if (chNrSeryjny.Checked == true)
                    {
                        // The first Replace inserts a subquery that selects every vehicle sharing
                        // the VIN of the chosen vehicle, and that subquery itself holds <zls_id>.
                        // The second Replace then turns it into @idWydruku, so the two calls must
                        // stay in this order. Vehicles with an empty VIN match nothing.
                        _sql = rHistoriaNaprawValraNex.Text.Replace("<zls_id>", "select poj_id from nex_wyp_pojazdy where poj_vin = (select poj_vin from nex_wyp_pojazdy where poj_id= <zls_id> and poj_vin<>'')").Replace("<zls_id>", "@idWydruku");
                    }
                }

                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"WF-MAG")
                {
                    _sql = @"SELECT [NIP]  FROM FIRMA where [ID_FIRMY]=" + AppSettingManager.GetApplicationSettingActual("WfMagFirma");
                }

                // z _Mechanik_ na Serwiant
                if (Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia")
                {
                    // Replaces the _Mechanik_ mark in the chosen history text with the wording for
                    // the configured purpose.
                    _sql = _sql.Replace("_Mechanik_", "Serwisant");
                }
                else
                {
                    _sql = _sql.Replace("_Mechanik_", "Mechanik");
                }

                // The history's second grid gets the vehicle record itself.
                _sql1 = "Select * from [nex_wyp_pojazdy] where poj_id=@idWydruku";

            }
            else if (rodzajWydruku.Contains("Tabela"))
            {
                // Table printouts build their HTML from whatever dgvNaglowek already holds. _sql
                // stays "" here, so the header query below throws on the empty command text and
                // its catch leaves the grid's rows in place.
                btCsv.Visible = true;
                dgvNaglowek.Refresh();
                System.Text.StringBuilder dgvNaglowekHTML = new System.Text.StringBuilder();

                // The head sets an A4 page with 1 cm margins and the CSS classes used below:
                // naglowekT for header cells, zawartoscT for body cells and txt8/txt9 for font
                // sizes.
                dgvNaglowekHTML.AppendLine("<HTML><HEAD><META content=\"text/html; charset=unicode\" http-equiv=Content-Type><TITLE>" + this.Text + "</TITLE><STYLE TYPE=\"text/css\"><!--\t@page { size: 21cm 29.7cm; margin: 1cm }\tP { margin-bottom: 0.21cm }\tA:link { color: #000080; so-language: zxx; text-decoration: underline }\tA:visited { color: #800000; so-language: zxx; text-decoration: underline }.fc0 { COLOR:000000;FONT-SIZE:9PT;FONT-FAMILY:Times New Roman;FONT-WEIGHT:NORMAL;}.fc1 { COLOR:000000;FONT-SIZE:8PT;FONT-FAMILY:Arial;FONT-WEIGHT:NORMAL;}.fc2 { COLOR:000000;FONT-SIZE:9PT;FONT-FAMILY:Arial;FONT-WEIGHT:NORMAL;}.fc3 { COLOR:000000;FONT-SIZE:13PT;FONT-FAMILY:Arial;FONT-WEIGHT:NORMAL;}.fc4 { COLOR:000000;FONT-SIZE:7PT;FONT-FAMILY:Arial;FONT-WEIGHT:NORMAL;}.txt9 { COLOR:000000;FONT-SIZE:9PT;FONT-FAMILY:Arial;FONT-WEIGHT:NORMAL;}.txt8 { COLOR:000000;FONT-SIZE:8PT;FONT-FAMILY:Arial;FONT-WEIGHT:NORMAL;}.ad0 {border-color:000000;border-style:none;border-bottom-width:0PX;border-left-width:0PX;border-top-width:0PX;border-right-width:0PX;}.ad1 {border-color:000000;border-style:none;border-bottom-width:0PX;border-left-width:0PX;border-top-style:solid;border-top-width:1PX;border-right-width:0PX;}.ad2 {border-color:000000;border-style:none;border-bottom-width:0PX;border-left-width:0PX;border-top-style:solid;border-top-width:1PX;border-right-width:0PX;}.ad3 {border-color:000000;border-style:none;border-bottom-width:0PX;border-left-style:solid;border-left-width:1PX;border-top-width:0PX;border-right-width:0PX;}.ad4 {border-color:000000;border-style:none;border-bottom-width:0PX;border-left-style:solid;border-left-width:1PX;border-top-width:0PX;border-right-width:0PX;}.ad5 {border-color:000000;border-style:none;border-bottom-style:solid;border-bottom-width:1PX;border-left-style:solid;border-left-width:1PX;border-top-style:solid;border-top-width:1PX;border-right-style:solid;border-right-width:1PX;}.zawartoscT {border-color:000000;border-style:none;border-bottom-style:solid;border-bottom-width:1PX;border-left-style:solid;border-left-width:1PX;border-top-style:solid;border-top-width:0PX;border-right-style:solid;border-right-width:0PX;}.naglowekT {background-color:f8f8f8;border-color:000000;border-style:none;border-bottom-style:solid;border-bottom-width:1PX;border-left-style:solid;border-left-width:1PX;border-top-style:solid;border-top-width:0PX;border-right-style:solid;border-right-width:0PX;}--></STYLE></HEAD><BODY LANG=\"pl-PL\" LINK=\"#000080\" VLINK=\"#800000\" DIR=\"LTR\">");
                dgvNaglowekHTML.AppendLine("<table BORDER=0 BORDERCOLOR=\"#000000\" CELLPADDING=4 CELLSPACING=0 class =\"ad5\" >");
                dgvNaglowekHTML.AppendLine("  <THEAD><TR VALIGN=TOP> ");
                // When row headers are visible, an extra LP column is written, and each body row
                // gets its 1-based index (Index + 1) in that column.
                if (dgvNaglowek.RowHeadersVisible == true)
                {
                    dgvNaglowekHTML.AppendLine(" <td  class=\"naglowekT\" ><P  class = \"txt9\">LP</P></td>");
                }
                // Only visible columns are written. A header aligned TopRight becomes a
                // right-aligned paragraph, and line breaks in header text become <br>.
                foreach (DataGridViewColumn dgvNaglowekHC in dgvNaglowek.Columns)
                {
                    if (dgvNaglowekHC.Visible == true)
                    {
                        if (dgvNaglowekHC.HeaderCell.Style.Alignment == DataGridViewContentAlignment.TopRight)
                        {
                            dgvNaglowekHTML.AppendLine("    <td  class=\"naglowekT\" ><P  ALIGN=RIGHT  class = \"txt9\">" + dgvNaglowekHC.HeaderText.Replace("\r\n", "<br>") + "</P></td>");
                        }
                        else
                        {
                            dgvNaglowekHTML.AppendLine("    <td  class=\"naglowekT\" ><P  class = \"txt9\">" + dgvNaglowekHC.HeaderText.Replace("\r\n", "<br>") + "</P></td>");
                        }
                    }
                }
                dgvNaglowekHTML.AppendLine("  </tr></THEAD>");

                // Each row is marked to avoid page breaks inside it. Cell heights and widths are
                // copied in pixels from the grid.
                foreach (DataGridViewRow dataGridViewRow in dgvNaglowek.Rows)
                {
                    dgvNaglowekHTML.AppendLine("  <tr style=\"page-break-inside:avoid\">");
                    if (dgvNaglowek.RowHeadersVisible == true)
                    {
                        dgvNaglowekHTML.AppendLine("    <td valign=\"Top\" Height=\"" + dataGridViewRow.Height + "px\" width=\" 1px\"  class=\"zawartoscT\"><P ALIGN=RIGHT class = \"txt8\" >" + (dataGridViewRow.Index + 1) + "</P></td>");
                    }
                    foreach (DataGridViewCell dataGridViewColumn in dataGridViewRow.Cells)
                    {
                        if (dataGridViewColumn.Visible == true)
                        {
                            string cellValue = "";
                            // A cell that is empty or only spaces gets a white dash, so the row
                            // still has content in every cell when printed.
                            if (dataGridViewColumn.FormattedValue.ToString().Replace(" ", "") == "")
                            {
                                cellValue = "<FONT color=#ffffff>-</FONT>";
                            }
                            else
                            {
                                cellValue = dataGridViewColumn.FormattedValue.ToString().Replace("\r\n", "<br>");
                            }
                            string align = "";
                            try
                            {
                                // The value is tested as a number after removing " zł" and spaces
                                // and changing dots to commas, under the current culture. "1
                                // 234,50 zł" becomes "1234,50", parses, and is aligned right; text
                                // that fails to parse is aligned left.
                                Convert.ToDecimal(dataGridViewColumn.FormattedValue.ToString().Replace(" zł", "").Replace(" ", "").Replace(".", ","));
                                align = " ALIGN=RIGHT";
                            }
                            catch
                            {
                                align = " ALIGN=left";
                            }
                            // The texts "True" and "False" are printed as "[v]" and "[-]". Any
                            // occurrence inside a cell's text is replaced, so checkbox columns
                            // print as marks.
                            dgvNaglowekHTML.AppendLine("    <td valign=\"Top\" Height=\"" + dataGridViewColumn.Size.Height + "px\" width=\"" + dataGridViewColumn.Size.Width + "px\"  class=\"zawartoscT\"><P" + align + " class = \"txt8\" >" + cellValue.Replace("False","[-]").Replace("True", "[v]")+ "</P></td>");
                        }
                    }
                    dgvNaglowekHTML.AppendLine("  </tr>");
                }
                dgvNaglowekHTML.AppendLine("</table>");
                dgvNaglowekHTML.AppendLine("</BODY></HTML>");

                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"Tryb samodzielny ValraNex")
                {
                    // nadTabela is inserted just before </HEAD>. The closing body and html tags
                    // are replaced by the footer text with {licencja} filled from SubiektNIP, so
                    // the footer text is what ends the document.
                    webBrowser1.DocumentText = dgvNaglowekHTML.ToString().Replace("</HEAD>", nadTabela + "</HEAD>").Replace("</BODY></HTML>", richStopka.Text.Replace("{licencja}", " Licencja dla NIP: " + Properties.Settings.Default.SubiektNIP));
                }
                else
                {
                    webBrowser1.DocumentText = dgvNaglowekHTML.ToString().Replace("</HEAD>", nadTabela + "</HEAD>").Replace("</BODY></HTML>", richStopka.Text.Replace("{licencja}", " Licencja dla NIP: " + Properties.Settings.Default.SubiektNIP));
                }
            }
            else if (rodzajWydruku== "Terminarz")
            {
                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"Tryb samodzielny ValraNex")
                {
                    // Calendar entries are loaded only in standalone mode. zl_idpo is 0 when the
                    // entry has no linked order.
                    _sql = @"select  *,kh_nazwa adr_nazwa,kh_telefon adr_telefon,kh_nip adr_nip, isnull(zl_id,0) zl_idpo,  kh_kod+' '+kh_miasto Miasto,kh_Ulica +' '+ kh_NrDomu + case when kh_NrLokalu <>'' then '/'+kh_NrLokalu else '' end Ulica 
  from nex_wyp_SerKalendarz left join nex_wyp_pojazdy on zlk_pojazd=poj_id left join nex_wyp_SerZlecenia on zl_id=zlk_zlid left join nex_wyp__kontrahenci on kh_Id=zlk_platnikid   where zlk_id=@idWydruku";
                }
            }

            try // sprawdza czy jest naglowek 
            {
                // Every record query binds @idWydruku as a string, so the comparisons with numeric
                // id columns rely on the server converting the value. A null id is sent as "".
                SqlDataAdapter adapter = new SqlDataAdapter(_sql, polacz);
                adapter.SelectCommand.Parameters.AddWithValue("@idWydruku", id ?? "");
                DataTable tabela = new DataTable();
                adapter.Fill(tabela);
                dgvNaglowek.DataSource = tabela;

                #region "odczyt text.mail "

                // email odczytywany z różnych kolumn

                try
                {
                    // The six e-mail reads run in order, and each one found overwrites the
                    // previous one. A missing column or an empty result throws and leaves email
                    // unchanged, so the last existing column in the list wins.
                    email = dgvNaglowek.Rows[0].Cells["kh_email"].Value.ToString();
                }
                catch { }

                try
                {
                    email = dgvNaglowek.Rows[0].Cells["dok_email"].Value.ToString();
                }
                catch { }

                try
                {
                    email = dgvNaglowek.Rows[0].Cells["zl_email"].Value.ToString();
                }
                catch { }

                try
                {
                    email = dgvNaglowek.Rows[0].Cells["rez_email"].Value.ToString();
                }
                catch { }

                try
                {
                    email = dgvNaglowek.Rows[0].Cells["zlo_email"].Value.ToString();
                }
                catch { }

                try
                {
                    email = dgvNaglowek.Rows[0].Cells["rezm_email"].Value.ToString();
                }
                catch { }

                #endregion "odczyt text mail"

                #region "odczyt text.nrDokument "

                try
                {
                    // Same override rule as the e-mail: the last existing column among the five
                    // number columns sets nrDokumentu.
                    nrDokumentu = dgvNaglowek.Rows[0].Cells["dok_nrpelny"].Value.ToString();
                }
                catch { }

                try
                {
                    nrDokumentu = dgvNaglowek.Rows[0].Cells["zl_nrpelny"].Value.ToString();
                }
                catch { }

                try
                {
                    nrDokumentu = dgvNaglowek.Rows[0].Cells["rez_nrpelny"].Value.ToString();
                }
                catch { }

                try
                {
                    nrDokumentu = dgvNaglowek.Rows[0].Cells["zlo_nrpelny"].Value.ToString();
                }
                catch { }

                try
                {
                    nrDokumentu = dgvNaglowek.Rows[0].Cells["rezm_nrpelny"].Value.ToString();
                }
                catch { }

                #endregion "odczyt text.nrDokument "

                #region "ustaw nagłowek firmy przypisany do wybranego oddziału w rezerwacji"
                try
                {
                    string nrRozliczeniowy = "";
                    foreach (DataGridViewColumn dge in dgvNaglowek.Columns)
                    {
                        // Takes the value of the first column whose name contains "_nrroz" and
                        // stops there. It is used as a branch symbol to look up that branch's
                        // letterhead.
                        if (dge.Name.Contains("_nrroz"))
                        {
                            nrRozliczeniowy = dgvNaglowek.Rows[0].Cells[dge.Index].Value.ToString();
                            break;
                        }
                    }
                    if (nrRozliczeniowy != "")
                    {
                        // The branch symbol is bound as a parameter. With no matching row, the
                        // saved letterhead settings stay as they were.
                        SqlDataAdapter tabelaNaglowkowMM = new SqlDataAdapter("select *  from nex_wyp__sl_naglowki where nag_oddzialSymbol = @oddzialSymbol", polacz);
                        tabelaNaglowkowMM.SelectCommand.Parameters.AddWithValue("@oddzialSymbol", nrRozliczeniowy);
                        System.Data.DataTable tabelaNaglowkowMMDt = new System.Data.DataTable();
                        tabelaNaglowkowMM.Fill(tabelaNaglowkowMMDt);
                        if (tabelaNaglowkowMMDt.Rows.Count > 0)
                        {
                            Properties.Settings.Default.ProgramPodmiotNaglowek1 = tabelaNaglowkowMMDt.Rows[0]["nag_naglowek1"].ToString();
                            Properties.Settings.Default.ProgramPodmiotNaglowek2 = tabelaNaglowkowMMDt.Rows[0]["nag_naglowek2"].ToString();
                            Properties.Settings.Default.ProgramPodmiotMiasto = tabelaNaglowkowMMDt.Rows[0]["nag_miejsce"].ToString();
                            // Save writes the branch's two header lines and place to the user
                            // settings. They persist for later printouts and later runs, not just
                            // for this form.
                            Properties.Settings.Default.Save();
                        }
                    }
                }
                catch { }

                #endregion
            }
            catch { }

            // odczytaj ustawienia RODO
            /// zlecenie,rezerwacja,dokument
            try
            {
                // Texts are taken by position in us_id order, not by id. The first three rows of
                // ids 30–39 are the order, reservation and document data-protection footers. If a
                // range has fewer rows than needed, the index throws and the remaining ranges in
                // this try are not read either.
                SqlDataAdapter adapterStopkiRodo = new SqlDataAdapter("SELECT *  FROM [nex_wyp_ustawienia] where us_id between 30 and 39 order by us_id", polacz);
                System.Data.DataTable ustawieniaDt = new System.Data.DataTable();
                adapterStopkiRodo.Fill(ustawieniaDt);
                stopkaZleceniaRodo = ustawieniaDt.Rows[0]["us_wartosc1"].ToString();
                stopkaRezerwacjeRodo = ustawieniaDt.Rows[1]["us_wartosc1"].ToString();
                stopkaDokumentyRodo = ustawieniaDt.Rows[2]["us_wartosc1"].ToString();

                // The first three rows of ids 40–49 are the plain footers for orders, reservations
                // and documents, in that order.
                SqlDataAdapter adapterStopki = new SqlDataAdapter("SELECT *  FROM [nex_wyp_ustawienia] where us_id between 40 and 49 order by us_id", polacz);
                ustawieniaDt = new System.Data.DataTable();
                adapterStopki.Fill(ustawieniaDt);
                stopkaZlecenia = ustawieniaDt.Rows[0]["us_wartosc1"].ToString();
                stopkaRezerwacje = ustawieniaDt.Rows[1]["us_wartosc1"].ToString();
                stopkaDokumenty = ustawieniaDt.Rows[2]["us_wartosc1"].ToString();

                SqlDataAdapter adapterRodo = new SqlDataAdapter("SELECT *  FROM [nex_wyp_ustawienia] where us_id between 10 and 19 order by us_id", polacz);
                ustawieniaDt = new System.Data.DataTable();
                adapterRodo.Fill(ustawieniaDt);
                // The first six rows of ids 10–19 fill the six data-protection texts in us_id
                // order.
                rodoAdministrator = ustawieniaDt.Rows[0]["us_wartosc1"].ToString();
                rodoInspektor = ustawieniaDt.Rows[1]["us_wartosc1"].ToString();
                rodoOdbiorcy = ustawieniaDt.Rows[2]["us_wartosc1"].ToString();
                rodoZrodloPozyskania = ustawieniaDt.Rows[3]["us_wartosc1"].ToString();
                rodoPrawoDostepu = ustawieniaDt.Rows[4]["us_wartosc1"].ToString();
                rodoCofniecieZgody = ustawieniaDt.Rows[5]["us_wartosc1"].ToString();
            }
            catch { }

            #region "Towary"

            try // uslugi
            {
                // Positions go to dgvPozycje. The four formatting calls run only after a
                // successful Fill and binding; if the query throws, they are skipped.
                SqlDataAdapter adapterUslugi = new SqlDataAdapter(_sql1, polacz);
                adapterUslugi.SelectCommand.Parameters.AddWithValue("@idWydruku", id ?? "");
                DataTable tabelaUslugi = new DataTable();
                adapterUslugi.Fill(tabelaUslugi);
                dgvPozycje.DataSource = tabelaUslugi;
                tabelaTowaryStandard(false, false);
                tabelaTowaryStandardBezSymbolu(false, false);
                tabelaTowaryStandardBezRabatu(false, false);
                tabelaOponyStandard();

            }
            catch { }

            try //  towary
            {
                // Materials go to dgvMaterialy, with the same pattern: the formatting calls run
                // only after a successful Fill.
                SqlDataAdapter adapterTowary = new SqlDataAdapter(_sql2, polacz);
                adapterTowary.SelectCommand.Parameters.AddWithValue("@idWydruku", id ?? "");
                DataTable tabelaTowary = new DataTable();
                adapterTowary.Fill(tabelaTowary);
                dgvMaterialy.DataSource = tabelaTowary;
                tabelaMaterialyStandard(false, false);
                tabelaMaterialyStandardBezSymbolu(false, false);
                tabelaMaterialyStandardBezRabatu(false, false);

            }
            catch { }

            try
            {
                // The custom table definitions are loaded for every kind into tabeleWlasneDt; it
                // is replaced only when this query succeeds.
                SqlDataAdapter adapterSzczegolTabele = new SqlDataAdapter("select * from nex_wyp__sl_wzorceWydrukowTabele", polacz);
                tabeleWlasneDt = new System.Data.DataTable();
                adapterSzczegolTabele.Fill(tabeleWlasneDt);
            }
            catch { }
            #endregion "Towary"

            try // informacje dodatkowe 1
            {
                SqlDataAdapter adapterDodatkowa1 = new SqlDataAdapter(_sql3, polacz);
                adapterDodatkowa1.SelectCommand.Parameters.AddWithValue("@idWydruku", id ?? "");
                DataTable tabela = new DataTable();
                adapterDodatkowa1.Fill(tabela);
                dgvDodatkowa1.DataSource = tabela;
                foreach (DataGridViewColumn dge in dgvDodatkowa1.Columns)
                {
                    // Every column starts at width 104. The HTML builder below rewrites "104" as
                    // "4", so a column left at the default prints at 4% of the table width.
                    dge.Width = 104;
                }
                if (rodzajWydruku == "Wypłata pracownik"
                  || rodzajWydruku == "Wypłata pracownik godziny"
                  || rodzajWydruku == "Wypłata pracownik podsumowanie")
                {
                    try
                    {
                        // Payroll summary columns come from @ProductTotals. Widths 60 and 40 print
                        // as 60% and 40%, and the value column is formatted as currency.
                        dgvDodatkowa1.Columns["Opis"].Width = 60;
                        dgvDodatkowa1.Columns["Wartość"].Width = 40;
                        dgvDodatkowa1.Columns["Wartość"].DefaultCellStyle.Format = "c2";
                    }
                    catch { }
                }

                if (rodzajWydruku == "Rezerwacja"
                  || rodzajWydruku == "Umowa najmu"
                  || rodzajWydruku == "Użyczenie - zastępcze"
                    )
                {
                    try
                    {
                        // Column 1 is the name and column 2 the make/model or kind text. Widths 3,
                        // 57 and 40 print as 3%, 57% and 40%, so the columns not set here fall to
                        // the 4% default.
                        dgvDodatkowa1.Columns["Lp"].DefaultCellStyle.Format = "n0";
                        dgvDodatkowa1.Columns["Lp"].MinimumWidth = 2;
                        dgvDodatkowa1.Columns["Lp"].Width = 3;
                        dgvDodatkowa1.Columns[1].Width = 57;
                        dgvDodatkowa1.Columns[2].Width = 40;
                        dgvDodatkowa1.Columns["Czas"].DefaultCellStyle.Format = "n0";
                        dgvDodatkowa1.Columns["Ilość"].DefaultCellStyle.Format = "n3";
                    }
                    catch { }
                }

                // The HTML fragment is rebuilt only when the grid has rows. For an empty result,
                // tabelaDodatkowaHTML1 keeps its previous content.
                if (dgvDodatkowa1.Rows.Count > 0)
                {
                    dgvDodatkowa1.Refresh();
                    tabelaDodatkowaHTML1 = new System.Text.StringBuilder();
                    tabelaDodatkowaHTML1.AppendLine("<table TABLE borderColor=#666666 cellSpacing=0 cellPadding=4 width=\"100%\" style=\"border:1px solid black;border-collapse:collapse;\">");
                    tabelaDodatkowaHTML1.AppendLine("<THEAD><tr>");
                    foreach (DataGridViewColumn dc in dgvDodatkowa1.Columns)
                    {
                        if (dc.Visible == true)
                        {
                            // The header width attribute is the grid width taken as a percentage.
                            // For example, a width of 57 prints as "57%" and the default 104
                            // prints as "4%".
                            tabelaDodatkowaHTML1.AppendLine("<td  bgColor=#e6e6e6  width=\"" + dc.Width.ToString().Replace("104", "4") + "%\" style=\"border:1px solid black; \" ><P><FONT face=\"Arial Narrow, sans-serif\"><FONT size=2 >" + dc.HeaderText + "</P></td>");
                        }
                    }
                    tabelaDodatkowaHTML1.AppendLine("  </tr>");
                    tabelaDodatkowaHTML1.AppendLine("</THEAD>");

                    foreach (DataGridViewRow dataGridViewRow in dgvDodatkowa1.Rows)
                    {
                        tabelaDodatkowaHTML1.AppendLine("<tr style=\"page-break-inside:avoid\">");
                        foreach (DataGridViewCell dataGridViewColumn in dataGridViewRow.Cells)
                        {
                            if (dataGridViewColumn.Visible == true)
                            {
                                string cellValue = "";
                                // Empty cells get the white dash, and the number test below
                                // decides the alignment, as in the table printout.
                                if (dataGridViewColumn.FormattedValue.ToString().Replace(" ", "") == "")
                                {
                                    cellValue = "<FONT color=#ffffff>-</FONT>";
                                }
                                else
                                {
                                    cellValue = dataGridViewColumn.FormattedValue.ToString().Replace("\r\n", "<br>");
                                }
                                string align = "";
                                try
                                {
                                    Convert.ToDecimal(dataGridViewColumn.FormattedValue.ToString().Replace(" zł", "").Replace(" ", "").Replace(".", ","));
                                    align = " ALIGN=RIGHT";
                                }
                                catch
                                {
                                    align = " ALIGN=left";
                                }

                                // Body cells keep the grid height in pixels but no width, so
                                // column widths come from the header row's percentages.
                                tabelaDodatkowaHTML1.AppendLine("    <td valign=\"Top\" Height=\"" + dataGridViewColumn.Size.Height + "px\" style=\"border:1px solid black;\"><P" + align + "><FONT face=\"Arial Narrow, sans-serif\"><FONT size=2>" + cellValue + "</P></FONT></FONT></td>");
                            }
                        }
                        tabelaDodatkowaHTML1.AppendLine("  </tr>");
                    }
                    tabelaDodatkowaHTML1.AppendLine("</table>");
                }
            }
            catch { }
            try // informacje dodatkowe 2
            {
                // The second extra grid follows the same pattern as the first and writes
                // tabelaDodatkowaHTML2.
                SqlDataAdapter adapterDodatkowa2 = new SqlDataAdapter(_sql3a, polacz);
                adapterDodatkowa2.SelectCommand.Parameters.AddWithValue("@idWydruku", id ?? "");
                DataTable tabela = new DataTable();
                adapterDodatkowa2.Fill(tabela);
                dgvDodatkowa2.DataSource = tabela;
                foreach (DataGridViewColumn dge in dgvDodatkowa2.Columns)
                {
                    dge.Width = 104;
                }

                if (rodzajWydruku == "Wypłata pracownik"
                  || rodzajWydruku == "Wypłata pracownik godziny"
                  || rodzajWydruku == "Wypłata pracownik podsumowanie")
                {
                    try
                    {
                        // Formats follow the per-day query's column order: 1, 4 and 7 are hours
                        // (n2); 2–3, 5–6 and 8–9 are rates and values (c2); 10, the absence, is
                        // left unformatted; 11 and 12 are the absence rate and the day's sum (c2).
                        dgvDodatkowa2.Columns[1].DefaultCellStyle.Format = "n2";
                        dgvDodatkowa2.Columns[2].DefaultCellStyle.Format = "c2";
                        dgvDodatkowa2.Columns[3].DefaultCellStyle.Format = "c2";
                        dgvDodatkowa2.Columns[4].DefaultCellStyle.Format = "n2";
                        dgvDodatkowa2.Columns[5].DefaultCellStyle.Format = "c2";
                        dgvDodatkowa2.Columns[6].DefaultCellStyle.Format = "c2";
                        dgvDodatkowa2.Columns[7].DefaultCellStyle.Format = "n2";
                        dgvDodatkowa2.Columns[8].DefaultCellStyle.Format = "c2";
                        dgvDodatkowa2.Columns[9].DefaultCellStyle.Format = "c2";
                        dgvDodatkowa2.Columns[11].DefaultCellStyle.Format = "c2";
                        dgvDodatkowa2.Columns[12].DefaultCellStyle.Format = "c2";
                    }
                    catch { }
                }

                if (rodzajWydruku == "Rezerwacja"
                  || rodzajWydruku == "Umowa najmu"
                  || rodzajWydruku == "Użyczenie - zastępcze"
                    )
                {
                    try
                    {
                        // Price and value columns get two decimals, time none and quantity three.
                        // Widths 3, 42 and 40 print as percentages.
                        dgvDodatkowa2.Columns["Lp"].DefaultCellStyle.Format = "n0";
                        dgvDodatkowa2.Columns["Lp"].MinimumWidth = 2;
                        dgvDodatkowa2.Columns["Lp"].Width = 3;
                        dgvDodatkowa2.Columns[1].Width = 42;
                        dgvDodatkowa2.Columns[2].Width = 40;
                        dgvDodatkowa2.Columns["Cena brutto"].DefaultCellStyle.Format = "n2";
                        dgvDodatkowa2.Columns["Wartość brutto"].DefaultCellStyle.Format = "n2";
                        dgvDodatkowa2.Columns["Czas"].DefaultCellStyle.Format = "n0";
                        dgvDodatkowa2.Columns["Ilość"].DefaultCellStyle.Format = "n3";
                    }
                    catch { }
                }

                if (dgvDodatkowa2.Rows.Count > 0)
                {
                    dgvDodatkowa2.Refresh();
                    tabelaDodatkowaHTML2 = new System.Text.StringBuilder();
                    tabelaDodatkowaHTML2.AppendLine("<table TABLE borderColor=#666666 cellSpacing=0 cellPadding=4 width=\"100%\" style=\"border:1px solid black;border-collapse:collapse;\">");
                    tabelaDodatkowaHTML2.AppendLine("<THEAD><tr>");
                    foreach (DataGridViewColumn dc in dgvDodatkowa2.Columns)
                    {
                        if (dc.Visible == true)
                        {
                            tabelaDodatkowaHTML2.AppendLine("<td  bgColor=#e6e6e6 width=\"" + dc.Width.ToString().Replace("104", "4") + "%\" style=\"border:1px solid black; \" ><P><FONT face=\"Arial Narrow, sans-serif\"><FONT size=2 >" + dc.HeaderText + "</P></td>");
                        }
                    }
                    tabelaDodatkowaHTML2.AppendLine("  </tr></THEAD>");

                    foreach (DataGridViewRow dataGridViewRow in dgvDodatkowa2.Rows)
                    {
                        tabelaDodatkowaHTML2.AppendLine("  <tr style=\"page-break-inside:avoid\">");
                        foreach (DataGridViewCell dataGridViewColumn in dataGridViewRow.Cells)
                        {
                            if (dataGridViewColumn.Visible == true)
                            {
                                string cellValue = "";
                                if (dataGridViewColumn.FormattedValue.ToString().Replace(" ", "") == "")
                                {
                                    cellValue = "<FONT color=#ffffff>-</FONT>";
                                }
                                else
                                {
                                    cellValue = dataGridViewColumn.FormattedValue.ToString().Replace("\r\n", "<br>");
                                }
                                string align = "";
                                try
                                {
                                    Convert.ToDecimal(dataGridViewColumn.FormattedValue.ToString().Replace(" zł", "").Replace(" ", "").Replace(".", ","));
                                    align = " ALIGN=RIGHT";
                                }
                                catch
                                {
                                    align = " ALIGN=left";
                                }

                                // Same cell layout as the first extra table: grid height in
                                // pixels, numeric cells aligned right and empty cells shown as a
                                // white dash.
                                tabelaDodatkowaHTML2.AppendLine("    <td valign=\"Top\" Height=\"" + dataGridViewColumn.Size.Height + "px\" style=\"border:1px solid black;\"><P" + align + "><FONT face=\"Arial Narrow, sans-serif\"><FONT size=2>" + cellValue + "</P></FONT></FONT></td>");
                            }
                        }
                        tabelaDodatkowaHTML2.AppendLine("  </tr>");
                    }
                    tabelaDodatkowaHTML2.AppendLine("</table>");
                }
            }
            catch { }
            try // informacje dodatkowe 3
            {
                // The third extra grid follows the same pattern and writes tabelaDodatkowaHTML3.
                SqlDataAdapter adapterDodatkowa3 = new SqlDataAdapter(_sql3b, polacz);
                adapterDodatkowa3.SelectCommand.Parameters.AddWithValue("@idWydruku", id ?? "");
                DataTable tabela = new DataTable();
                adapterDodatkowa3.Fill(tabela);
                dgvDodatkowa3.DataSource = tabela;
                foreach (DataGridViewColumn dge in dgvDodatkowa3.Columns)
                {
                    dge.Width = 104;
                }

                if (rodzajWydruku == "Wypłata pracownik"
                  || rodzajWydruku == "Wypłata pracownik godziny"
                  || rodzajWydruku == "Wypłata pracownik podsumowanie")
                {
                    try
                    {
                        // Columns 3–5 of the piecework query are quantity (three decimals), rate
                        // and sum (currency); columns 0–2 are date, name and description.
                        dgvDodatkowa3.Columns[3].DefaultCellStyle.Format = "n3";
                        dgvDodatkowa3.Columns[4].DefaultCellStyle.Format = "c2";
                        dgvDodatkowa3.Columns[5].DefaultCellStyle.Format = "c2";
                    }
                    catch { }
                }

                if (dgvDodatkowa3.Rows.Count > 0)
                {
                    dgvDodatkowa3.Refresh();
                    tabelaDodatkowaHTML3 = new System.Text.StringBuilder();
                    tabelaDodatkowaHTML3.AppendLine("<table TABLE borderColor=#666666 cellSpacing=0 cellPadding=4 width=\"100%\" style=\"border:1px solid black;border-collapse:collapse;\">");
                    tabelaDodatkowaHTML3.AppendLine("<THEAD><tr>");
                    foreach (DataGridViewColumn dc in dgvDodatkowa3.Columns)
                    {
                        if (dc.Visible == true)
                        {
                            // Header cells use the same width-to-percentage rule as the other two
                            // extra tables.
                            tabelaDodatkowaHTML3.AppendLine("<td  bgColor=#e6e6e6  width=\"" + dc.Width.ToString().Replace("104", "4") + "%\" style=\"border:1px solid black; \" ><P><FONT face=\"Arial Narrow, sans-serif\"><FONT size=2 >" + dc.HeaderText + "</P></td>");
                        }
                    }
                    tabelaDodatkowaHTML3.AppendLine("</tr></THEAD>");

                    foreach (DataGridViewRow dataGridViewRow in dgvDodatkowa3.Rows)
                    {
                        tabelaDodatkowaHTML3.AppendLine("  <tr style=\"page-break-inside:avoid\">");
                        foreach (DataGridViewCell dataGridViewColumn in dataGridViewRow.Cells)
                        {
                            if (dataGridViewColumn.Visible == true)
                            {
                                string cellValue = "";
                                if (dataGridViewColumn.FormattedValue.ToString().Replace(" ", "") == "")
                                {
                                    cellValue = "<FONT color=#ffffff>-</FONT>";
                                }
                                else
                                {
                                    cellValue = dataGridViewColumn.FormattedValue.ToString().Replace("\r\n", "<br>");
                                }
                                string align = "";
                                try
                                {
                                    Convert.ToDecimal(dataGridViewColumn.FormattedValue.ToString().Replace(" zł", "").Replace(" ", "").Replace(".", ","));
                                    align = " ALIGN=RIGHT";
                                }
                                catch
                                {
                                    align = " ALIGN=left";
                                }

                                tabelaDodatkowaHTML3.AppendLine("    <td valign=\"Top\" Height=\"" + dataGridViewColumn.Size.Height + "px\"  style=\"border:1px solid black;\"><P" + align + "><FONT face=\"Arial Narrow, sans-serif\"><FONT size=2>" + cellValue + "</P></FONT></FONT></td>");
                            }
                        }
                        tabelaDodatkowaHTML3.AppendLine("  </tr>");
                    }
                    tabelaDodatkowaHTML3.AppendLine("</table>");
                }
            }
            catch { }

            // czas pracy
            try
            {
                // Payroll hour totals go to the czasPracy field. It is a new table on each
                // successful run and is left as it was if the query throws.
                SqlDataAdapter adapterCzasPracy = new SqlDataAdapter(_sql4, polacz);
                adapterCzasPracy.SelectCommand.Parameters.AddWithValue("@idWydruku", id ?? "");
                czasPracy = new DataTable();
                adapterCzasPracy.Fill(czasPracy);
            }
            catch { }

            try
            {
                // Reading dok_odNetto throws unless the header has a row with that column. In that
                // case the whole VAT step is skipped, so only sales-type headers fill dgvVat.
                if (dgvNaglowek.Rows[0].Cells["dok_odNetto"].Value.ToString() == "True")
                {
                    _sql6 = _sql5;
                }

                // Runs the VAT summary selected above. The blank text set for non-standalone sales
                // gives no rows.
                SqlDataAdapter adapterVat = new SqlDataAdapter(_sql6, polacz);
                adapterVat.SelectCommand.Parameters.AddWithValue("@idWydruku", id ?? "");
                DataTable tabela = new DataTable();
                adapterVat.Fill(tabela);
                dgvVat.DataSource = tabela;
                tabelaTowaryVat();
            }
            catch { }

            // Lists templates for this kind and purpose with rezw_domyslny descending first.
            // Binding selects the first row, so a template flagged as the default is preselected.
            // This query has no try around it, so a failure here ends the load.
            System.Data.SqlClient.SqlDataAdapter tabelaCB = new System.Data.SqlClient.SqlDataAdapter("SELECT [rezw_id] id,[rezw_nazwa] nazwa FROM [nex_wyp__sl_wzorceWydrukow] where [rezw_rodzaj] =@rodzaj and rezw_przeznaczenie =@przeznaczenie order  by  rezw_domyslny desc, rezw_nazwa", polacz);
            tabelaCB.SelectCommand.Parameters.AddWithValue("@rodzaj", rodzajWydruku ?? "");
            tabelaCB.SelectCommand.Parameters.AddWithValue("@przeznaczenie", Properties.Settings.Default.programWybranyPrzeznaczenie ?? "");
            System.Data.DataTable tabelaDt = new System.Data.DataTable();
            tabelaCB.Fill(tabelaDt);
            cbWzorceWydrukow.ValueMember = "id";
            cbWzorceWydrukow.DisplayMember = "nazwa";
            // ValueMember and DisplayMember are set before DataSource so the binding uses them
            // from the start. With no templates, SelectedValue stays null and the last-used
            // comparison below throws into its catch.
            cbWzorceWydrukow.DataSource = tabelaDt;
            try
            {
                // odczekaj na wszystkie wzorce
                timer1.Interval = 200;
                // MessageBox.Show runs a modal message loop, so timer1's Tick events keep firing
                // at 200 ms while the message is open.
                timer1.Enabled = true;
                MessageBox.Show("Generuję wydruk");

                // wymagany szablon domyślny
                /// stosownnie do Zlecenie serwisowe - klient


                if (wzorzecLewa != "")
                {
                    // A template passed in wzorzecLewa takes priority over the per-kind user
                    // setting. The per-customer lookup below still runs afterwards and can replace
                    // it.
                    cbWzorceWydrukow.SelectedValue = wzorzecLewa;
                }
                else
                {
                    try
                    {
                        // Per-kind default templates come from user settings, and only outside
                        // standard mode. The etykiety kind takes the same setting as the klient
                        // kind.
                        if (Properties.Settings.Default.programStandard == false)
                        {
                            if (rodzajWydruku == "Przechowalnia opon - klient")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecPrzechowalniaoponklient;
                            }
                            if (rodzajWydruku == "Przechowalnia opon - etykiety")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecPrzechowalniaoponklient;
                            }
                            else if (rodzajWydruku == "Rezerwacja")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecRezerwacja;
                            }
                            else if (rodzajWydruku == "Rozliczenie")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecRozliczenie;
                            }

                            else if (rodzajWydruku == "Sprzedaż - Faktura VAT")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecSprzedazFakturaVAT;
                            }
                            else if (rodzajWydruku == "Sprzedaż - Faktura VAT do paragonu")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecSprzedazFakturaVATparagon;
                            }

                            else if (rodzajWydruku == "Sprzedaż - Paragon")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecSprzedazParagon;
                            }
                            else if (rodzajWydruku == "Sprzedaż - Sprzedaż inna")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecSprzedazSprzedazinna;
                            }

                            else if (rodzajWydruku == "Magazyn - RW rozchód wewnętrzny")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecMagazynRW;
                            }
                            else if (rodzajWydruku == "Magazyn - PW przychód wewnętrzny")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecMagazynPW;
                            }

                            else if (rodzajWydruku == "Umowa najmu")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecUmowanajmu;
                            }
                            else if (rodzajWydruku == "Zakup - Faktura VAT")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecZakupFakturaVAT;
                            }

                            else if (rodzajWydruku == "Zamówienia - Zamówienie do dostawcy")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecZamowieniaZamowieniedodostawcy;
                            }
                            else if (rodzajWydruku == "Zamówienia - Zamówienie od klienta")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecZamowieniaZamowienieodklienta;
                            }

                            else if (rodzajWydruku == "Zlecenie serwisowe - klient")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecZlecenieserwisoweklient;
                            }
                            else if (rodzajWydruku == "Zlecenie serwisowe - serwis")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecZlecenieserwisoweserwis;
                            }

                            else if (rodzajWydruku == "Zlecenie optyk - klient")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecZlecenieoptykklient;
                            }
                            else if (rodzajWydruku == "Zlecenie optyk - produkcja")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecZlecenieoptykprodukcja;
                            }

                            else if (rodzajWydruku == "Zlecenie produkcja - klient")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecZlecenieoptykklient;
                            }
                            else if (rodzajWydruku == "Zlecenie produkcja - produkcja")
                            {
                                cbWzorceWydrukow.SelectedValue = Properties.Settings.Default.wzorzecZlecenieoptykprodukcja;
                            }
                            // The status text is set whenever standard mode is off, even when no
                            // kind above matched.
                            toolStripStatusLabel1.Text = "Wzorzec użytkownika Windows";
                        }
                    }
                    catch { }
                }
                // sprawdz czy jest przypisany indywidualny wzorzec
                /// dla tego rodzaju wydruku
                /// do danego kontrahenta
                /// i ustaw go
                try
                {
                    if (Properties.Settings.Default.programStandard == false)
                    {
                        // The per-customer lookup needs a kh_id column in the header. Without it,
                        // or when the customer has no template for this kind and purpose, the code
                        // throws into the catch, which tries the last-used template instead.
                        string idKontrahenta = dgvNaglowek.Rows[0].Cells["kh_id"].Value.ToString();
                        SqlDataAdapter tabela1 = new SqlDataAdapter("select * from nex_wyp__KantrahenciWydruki inner join nex_wyp__sl_wzorceWydrukow on khw_wydrukId=rezw_id \r\nwhere isnull( rezw_rodzaj,'')=@rodzaj and rezw_przeznaczenie=@przeznaczenie and isnull(rezw_del,0)=0 and khw_khid=@kontrahent", polacz);
                        tabela1.SelectCommand.Parameters.AddWithValue("@rodzaj", rodzajWydruku ?? "");
                        tabela1.SelectCommand.Parameters.AddWithValue("@przeznaczenie", Properties.Settings.Default.programWybranyPrzeznaczenie ?? "");
                        tabela1.SelectCommand.Parameters.AddWithValue("@kontrahent", idKontrahenta);
                        System.Data.DataTable tabelaDt1 = new System.Data.DataTable();
                        tabela1.Fill(tabelaDt1);
                        // A template found for the customer overrides both wzorzecLewa and the
                        // per-kind setting. Deleted templates are excluded by the rezw_del filter.
                        cbWzorceWydrukow.SelectedValue = tabelaDt1.Rows[0]["rezw_id"].ToString();
                        toolStripStatusLabel1.Text = "Wybrano wzorzec indywidualny";
                    }
                }
                catch {
                    // sprawdz czy jest zapisany ostatni wzorzec
                    // i ustaw go, jeżeli jest
                    try 
                    { 
                        // The last template used for this exact record, kind and purpose is
                        // restored only when saving is enabled and standard mode is off.
                        if (Properties.Settings.Default.programStandard == false && chZapisujWzorzec.Checked == true)
                        {
                        string idKontrahenta = dgvNaglowek.Rows[0].Cells["kh_id"].Value.ToString();
                        SqlDataAdapter tabela2 = new SqlDataAdapter("SELECT * FROM [nex_wyp__sl_wzorceWydrukowOstatnie] where ost_dokid=@dokId and ost_typ=@rodzaj  and ost_przeznaczenie=@przeznaczenie \r\n", polacz);
                        tabela2.SelectCommand.Parameters.AddWithValue("@dokId", id ?? "");
                        tabela2.SelectCommand.Parameters.AddWithValue("@rodzaj", rodzajWydruku ?? "");
                        tabela2.SelectCommand.Parameters.AddWithValue("@przeznaczenie", Properties.Settings.Default.programWybranyPrzeznaczenie ?? "");
                        System.Data.DataTable tabelaDt2 = new System.Data.DataTable();
                        tabela2.Fill(tabelaDt2);

                            // The selection changes, and the notice is shown, only when the stored
                            // template differs from the current one. This avoids an alert for a
                            // template that is already selected.
                            if (cbWzorceWydrukow.SelectedValue.ToString() != tabelaDt2.Rows[0]["ost_rezwId"].ToString())
                            {
                                cbWzorceWydrukow.SelectedValue = tabelaDt2.Rows[0]["ost_rezwId"].ToString();
                                toolStripStatusLabel1.Text = "Wybrano ostatni użyty wzorzec";
                                // Shows a DotNetBar desktop alert naming the restored template, so
                                // the user sees that it was picked automatically.
                                DevComponents.DotNetBar.Controls.DesktopAlert.Show("UWAGA:\r\n\r\nWybrano ostatni użyty wzorzec\r\n" + cbWzorceWydrukow.Text, "\uF016", DevComponents.DotNetBar.eSymbolSet.Awesome, Color.Empty, (DevComponents.DotNetBar.Controls.eDesktopAlertColor)10, (DevComponents.DotNetBar.Controls.eAlertPosition)1, 9, 0L, null);
                            }
                        }
                    }
                    catch { }
                }
            }
            catch { }

            // historia napraw zmienia automatycznie zawartość dokumentu
            if (rodzajWydruku == "Historia napraw")
            {
                // historiaNapraw runs after the data and template steps. Template choice and
                // saving are then hidden and switched off for this kind.
                this.historiaNapraw();
                btEdytujWzorzec.Visible = false;
                cbWzorceWydrukow.Visible = false;
                chZapisujWzorzec.Checked = false;
                chZapisujWzorzec.Visible = false;
            }
            // Table printouts use the HTML built earlier, so the template controls are hidden and
            // saving is switched off.
            if (rodzajWydruku.Contains("Tabela"))
            {
                btEdytujWzorzec.Visible = false;
                cbWzorceWydrukow.Visible = false;
                chZapisujWzorzec.Checked = false;
                chZapisujWzorzec.Visible = false;
            }

            // programy inne znajdują się w trybie standardowym
            if (Properties.Settings.Default.programStandard == true)
            {
                // Standard mode locks the template choice and turns saving off, after every
                // selection step above has run.
                cbWzorceWydrukow.Enabled = false;
                chZapisujWzorzec.Checked = false;
                chZapisujWzorzec.Enabled = false;
            }

            // sprzedaż w trybie samodzielnym - pokaż, jeżeli włączone jest ustawienie fiskalizacji

            if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == @"Tryb samodzielny ValraNex")
            {
                if (rodzajWydruku == "Sprzedaż - Paragon" && Properties.Settings.Default.DfFiskalizujPA == true)
                {
                    chFiskalizuj.Enabled = true;
                    // The fiscal checkbox is enabled for receipts only when fiscalizing receipts
                    // is on. It is ticked automatically only when the document's dok_DF value is
                    // "False" or "false" and the automatic option is on.
                    if ((dgvNaglowek.Rows[0].Cells["dok_DF"].Value.ToString() == "False" || dgvNaglowek.Rows[0].Cells["dok_DF"].Value.ToString() == "false") && Properties.Settings.Default.DfFiskalizujPAAutomat)
                    {
                        chFiskalizuj.Checked = true;
                    }
                }
                else if (rodzajWydruku == "Sprzedaż - Faktura VAT" && Properties.Settings.Default.DfFiskalizujFV == true)
                {
                    chFiskalizuj.Enabled = true;

                    // Invoices follow the same rule with their own pair of settings: enabled by
                    // DfFiskalizujFV, ticked only for a document whose dok_DF is false and when
                    // the automatic option is on.
                    if (dgvNaglowek.Rows[0].Cells["dok_DF"].Value.ToString() == "False" || dgvNaglowek.Rows[0].Cells["dok_DF"].Value.ToString() == "false")
                    {
                        if (Properties.Settings.Default.DfFiskalizujFVAutomat == true)
                        {
                            chFiskalizuj.Checked = true;
                        }
                    }
                }
            }
            // Only the reservation, service-order and sales branches set typKartoteki, so when it
            // is still empty the file button is disabled.
            if(typKartoteki == "")
            {
                btDoPlikow.Enabled = false;
            }

            //-------uprawnienia------------
            if (uprawnieniaOdczt("10400007") == false)
            {cbWzorceWydrukow.Enabled = false;
                // Without the permission checked above, the template choice is locked and saving
                // is switched off, after any template was already selected.
                chZapisujWzorzec.Checked = false;
                chZapisujWzorzec.Enabled = false;}
        }
    }
}
