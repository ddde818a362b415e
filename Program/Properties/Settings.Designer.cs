//------------------------------------------------------------------------------
// The main program's settings (Settings.settings): every key that a file of namespace Program reads or saves,
// with plain defaults pointing at the SQL Server stand-in.
//------------------------------------------------------------------------------

namespace Program.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=127.0.0.1,1433;Initial Catalog=valranex;User ID=sa;Password=valranex;Encrypt=False")]
        public global::System.String connectString {
            get {
                return ((global::System.String)(this["connectString"]));
            }
            set {
                this["connectString"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SerwisGT")]
        public global::System.String programWybrany {
            get {
                return ((global::System.String)(this["programWybrany"]));
            }
            set {
                this["programWybrany"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Samochody")]
        public global::System.String programWybranyPrzeznaczenie {
            get {
                return ((global::System.String)(this["programWybranyPrzeznaczenie"]));
            }
            set {
                this["programWybranyPrzeznaczenie"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tryb samodzielny ValraNex")]
        public global::System.String programWspolpraca {
            get {
                return ((global::System.String)(this["programWspolpraca"]));
            }
            set {
                this["programWspolpraca"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean programStandard {
            get {
                return ((global::System.Boolean)(this["programStandard"]));
            }
            set {
                this["programStandard"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20000101")]
        public global::System.Int64 programAbonamentData {
            get {
                return ((global::System.Int64)(this["programAbonamentData"]));
            }
            set {
                this["programAbonamentData"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String programFreeWersja {
            get {
                return ((global::System.String)(this["programFreeWersja"]));
            }
            set {
                this["programFreeWersja"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean Demo {
            get {
                return ((global::System.Boolean)(this["Demo"]));
            }
            set {
                this["Demo"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public global::System.String programUzytkownikId {
            get {
                return ((global::System.String)(this["programUzytkownikId"]));
            }
            set {
                this["programUzytkownikId"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Kowalski Jan")]
        public global::System.String programUzytkownikNazwiskoImie {
            get {
                return ((global::System.String)(this["programUzytkownikNazwiskoImie"]));
            }
            set {
                this["programUzytkownikNazwiskoImie"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String programUzytkownikHaslo {
            get {
                return ((global::System.String)(this["programUzytkownikHaslo"]));
            }
            set {
                this["programUzytkownikHaslo"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String programUzytkownikEmail {
            get {
                return ((global::System.String)(this["programUzytkownikEmail"]));
            }
            set {
                this["programUzytkownikEmail"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String programUzytkownikTelefon {
            get {
                return ((global::System.String)(this["programUzytkownikTelefon"]));
            }
            set {
                this["programUzytkownikTelefon"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataTable programUprawnieniaTabela {
            get {
                return ((global::System.Data.DataTable)(this["programUprawnieniaTabela"]));
            }
            set {
                this["programUprawnieniaTabela"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("!KLIENT TYMCZASOWY")]
        public global::System.String programKlientTymczasowy {
            get {
                return ((global::System.String)(this["programKlientTymczasowy"]));
            }
            set {
                this["programKlientTymczasowy"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String ProgramSymbolZlec {
            get {
                return ((global::System.String)(this["ProgramSymbolZlec"]));
            }
            set {
                this["ProgramSymbolZlec"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String ProgramPodmiotNazwa {
            get {
                return ((global::System.String)(this["ProgramPodmiotNazwa"]));
            }
            set {
                this["ProgramPodmiotNazwa"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String ProgramPodmiotNip {
            get {
                return ((global::System.String)(this["ProgramPodmiotNip"]));
            }
            set {
                this["ProgramPodmiotNip"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String ProgramPodmiotUlica {
            get {
                return ((global::System.String)(this["ProgramPodmiotUlica"]));
            }
            set {
                this["ProgramPodmiotUlica"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String ProgramPodmiotMiasto {
            get {
                return ((global::System.String)(this["ProgramPodmiotMiasto"]));
            }
            set {
                this["ProgramPodmiotMiasto"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String ProgramPodmiotMiastoiKod {
            get {
                return ((global::System.String)(this["ProgramPodmiotMiastoiKod"]));
            }
            set {
                this["ProgramPodmiotMiastoiKod"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String ProgramPodmiotNaglowek1 {
            get {
                return ((global::System.String)(this["ProgramPodmiotNaglowek1"]));
            }
            set {
                this["ProgramPodmiotNaglowek1"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String ProgramPodmiotNaglowek2 {
            get {
                return ((global::System.String)(this["ProgramPodmiotNaglowek2"]));
            }
            set {
                this["ProgramPodmiotNaglowek2"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String SubiektNIP {
            get {
                return ((global::System.String)(this["SubiektNIP"]));
            }
            set {
                this["SubiektNIP"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String SubiektCeny {
            get {
                return ((global::System.String)(this["SubiektCeny"]));
            }
            set {
                this["SubiektCeny"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String SubiektMagazynSymbol {
            get {
                return ((global::System.String)(this["SubiektMagazynSymbol"]));
            }
            set {
                this["SubiektMagazynSymbol"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String SubiektMiejsceWystawianiaDokumentow {
            get {
                return ((global::System.String)(this["SubiektMiejsceWystawianiaDokumentow"]));
            }
            set {
                this["SubiektMiejsceWystawianiaDokumentow"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String SMShaslo {
            get {
                return ((global::System.String)(this["SMShaslo"]));
            }
            set {
                this["SMShaslo"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String SMSwysylajacy {
            get {
                return ((global::System.String)(this["SMSwysylajacy"]));
            }
            set {
                this["SMSwysylajacy"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public global::System.String SMScentrum {
            get {
                return ((global::System.String)(this["SMScentrum"]));
            }
            set {
                this["SMScentrum"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Wybierz drukarkę fiskalną")]
        public global::System.String DfDrukarka {
            get {
                return ((global::System.String)(this["DfDrukarka"]));
            }
            set {
                this["DfDrukarka"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public global::System.Int32 DfCom {
            get {
                return ((global::System.Int32)(this["DfCom"]));
            }
            set {
                this["DfCom"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public global::System.Int32 DfCzasOpoznienia {
            get {
                return ((global::System.Int32)(this["DfCzasOpoznienia"]));
            }
            set {
                this["DfCzasOpoznienia"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String DfKodowanie {
            get {
                return ((global::System.String)(this["DfKodowanie"]));
            }
            set {
                this["DfKodowanie"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean DfBezPolskichZnakow {
            get {
                return ((global::System.Boolean)(this["DfBezPolskichZnakow"]));
            }
            set {
                this["DfBezPolskichZnakow"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean DfNipNaParagon {
            get {
                return ((global::System.Boolean)(this["DfNipNaParagon"]));
            }
            set {
                this["DfNipNaParagon"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean DfSzuflada {
            get {
                return ((global::System.Boolean)(this["DfSzuflada"]));
            }
            set {
                this["DfSzuflada"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean DfFiskalizujFV {
            get {
                return ((global::System.Boolean)(this["DfFiskalizujFV"]));
            }
            set {
                this["DfFiskalizujFV"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean DfFiskalizujFVAutomat {
            get {
                return ((global::System.Boolean)(this["DfFiskalizujFVAutomat"]));
            }
            set {
                this["DfFiskalizujFVAutomat"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean DfFiskalizujPA {
            get {
                return ((global::System.Boolean)(this["DfFiskalizujPA"]));
            }
            set {
                this["DfFiskalizujPA"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean DfFiskalizujPAAutomat {
            get {
                return ((global::System.Boolean)(this["DfFiskalizujPAAutomat"]));
            }
            set {
                this["DfFiskalizujPAAutomat"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String DfVatA {
            get {
                return ((global::System.String)(this["DfVatA"]));
            }
            set {
                this["DfVatA"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String DfVatB {
            get {
                return ((global::System.String)(this["DfVatB"]));
            }
            set {
                this["DfVatB"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String DfVatC {
            get {
                return ((global::System.String)(this["DfVatC"]));
            }
            set {
                this["DfVatC"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String DfVatD {
            get {
                return ((global::System.String)(this["DfVatD"]));
            }
            set {
                this["DfVatD"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String DfVatE {
            get {
                return ((global::System.String)(this["DfVatE"]));
            }
            set {
                this["DfVatE"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String DfVatF {
            get {
                return ((global::System.String)(this["DfVatF"]));
            }
            set {
                this["DfVatF"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String DfVatG {
            get {
                return ((global::System.String)(this["DfVatG"]));
            }
            set {
                this["DfVatG"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String QRkodNazwaPodmiotu {
            get {
                return ((global::System.String)(this["QRkodNazwaPodmiotu"]));
            }
            set {
                this["QRkodNazwaPodmiotu"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String QRkodNrRachunku {
            get {
                return ((global::System.String)(this["QRkodNrRachunku"]));
            }
            set {
                this["QRkodNrRachunku"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String Przelewy24id_dotPay {
            get {
                return ((global::System.String)(this["Przelewy24id_dotPay"]));
            }
            set {
                this["Przelewy24id_dotPay"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String Przelewy24CRC {
            get {
                return ((global::System.String)(this["Przelewy24CRC"]));
            }
            set {
                this["Przelewy24CRC"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String enovaBaza {
            get {
                return ((global::System.String)(this["enovaBaza"]));
            }
            set {
                this["enovaBaza"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String enovaOperator {
            get {
                return ((global::System.String)(this["enovaOperator"]));
            }
            set {
                this["enovaOperator"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public global::System.Int32 enovaMagazynId {
            get {
                return ((global::System.Int32)(this["enovaMagazynId"]));
            }
            set {
                this["enovaMagazynId"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String optimaPodmiot {
            get {
                return ((global::System.String)(this["optimaPodmiot"]));
            }
            set {
                this["optimaPodmiot"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public global::System.Int32 optimaMagazynId {
            get {
                return ((global::System.Int32)(this["optimaMagazynId"]));
            }
            set {
                this["optimaMagazynId"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String optimaMagazynSymbol {
            get {
                return ((global::System.String)(this["optimaMagazynSymbol"]));
            }
            set {
                this["optimaMagazynSymbol"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public global::System.Int32 wfmagPodmiot {
            get {
                return ((global::System.Int32)(this["wfmagPodmiot"]));
            }
            set {
                this["wfmagPodmiot"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wfmagMagazyn {
            get {
                return ((global::System.String)(this["wfmagMagazyn"]));
            }
            set {
                this["wfmagMagazyn"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean kontrahentGusNipDoSymbolu {
            get {
                return ((global::System.Boolean)(this["kontrahentGusNipDoSymbolu"]));
            }
            set {
                this["kontrahentGusNipDoSymbolu"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String twPole1 {
            get {
                return ((global::System.String)(this["twPole1"]));
            }
            set {
                this["twPole1"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String twPole2 {
            get {
                return ((global::System.String)(this["twPole2"]));
            }
            set {
                this["twPole2"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String twPole3 {
            get {
                return ((global::System.String)(this["twPole3"]));
            }
            set {
                this["twPole3"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String twPole4 {
            get {
                return ((global::System.String)(this["twPole4"]));
            }
            set {
                this["twPole4"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String twPole5 {
            get {
                return ((global::System.String)(this["twPole5"]));
            }
            set {
                this["twPole5"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String twPole6 {
            get {
                return ((global::System.String)(this["twPole6"]));
            }
            set {
                this["twPole6"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public global::System.Int32 trybPocztyDoPDF {
            get {
                return ((global::System.Int32)(this["trybPocztyDoPDF"]));
            }
            set {
                this["trybPocztyDoPDF"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean oknoDrukujDrukarkaDomyslna {
            get {
                return ((global::System.Boolean)(this["oknoDrukujDrukarkaDomyslna"]));
            }
            set {
                this["oknoDrukujDrukarkaDomyslna"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean oknoDrukujHistoriaPoNrVin {
            get {
                return ((global::System.Boolean)(this["oknoDrukujHistoriaPoNrVin"]));
            }
            set {
                this["oknoDrukujHistoriaPoNrVin"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean oknoDrukujZapisujWzorzecOstatni {
            get {
                return ((global::System.Boolean)(this["oknoDrukujZapisujWzorzecOstatni"]));
            }
            set {
                this["oknoDrukujZapisujWzorzecOstatni"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean oknoZlecenieSerwisZlecenieWwwFtp {
            get {
                return ((global::System.Boolean)(this["oknoZlecenieSerwisZlecenieWwwFtp"]));
            }
            set {
                this["oknoZlecenieSerwisZlecenieWwwFtp"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1100, 750")]
        public global::System.Drawing.Size OknoZlecenieSerwis {
            get {
                return ((global::System.Drawing.Size)(this["OknoZlecenieSerwis"]));
            }
            set {
                this["OknoZlecenieSerwis"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000, 700")]
        public global::System.Drawing.Size OknoKlient {
            get {
                return ((global::System.Drawing.Size)(this["OknoKlient"]));
            }
            set {
                this["OknoKlient"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("900, 600")]
        public global::System.Drawing.Size OknoPojazdy {
            get {
                return ((global::System.Drawing.Size)(this["OknoPojazdy"]));
            }
            set {
                this["OknoPojazdy"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1100, 700")]
        public global::System.Drawing.Size OknoUmowy {
            get {
                return ((global::System.Drawing.Size)(this["OknoUmowy"]));
            }
            set {
                this["OknoUmowy"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean OknoKlientInformatory {
            get {
                return ((global::System.Boolean)(this["OknoKlientInformatory"]));
            }
            set {
                this["OknoKlientInformatory"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean OknoKlientUzupelnijNazwe {
            get {
                return ((global::System.Boolean)(this["OknoKlientUzupelnijNazwe"]));
            }
            set {
                this["OknoKlientUzupelnijNazwe"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean OknoKlientUzupelnijSymbol {
            get {
                return ((global::System.Boolean)(this["OknoKlientUzupelnijSymbol"]));
            }
            set {
                this["OknoKlientUzupelnijSymbol"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String OknoKlientTabelaFoto {
            get {
                return ((global::System.String)(this["OknoKlientTabelaFoto"]));
            }
            set {
                this["OknoKlientTabelaFoto"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100, 100")]
        public global::System.Drawing.Point autoFiltrNexLokalizacja {
            get {
                return ((global::System.Drawing.Point)(this["autoFiltrNexLokalizacja"]));
            }
            set {
                this["autoFiltrNexLokalizacja"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String TabelaUmowy1 {
            get {
                return ((global::System.String)(this["TabelaUmowy1"]));
            }
            set {
                this["TabelaUmowy1"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 8.25pt")]
        public global::System.Drawing.Font TabelaUmowy1Czczonka {
            get {
                return ((global::System.Drawing.Font)(this["TabelaUmowy1Czczonka"]));
            }
            set {
                this["TabelaUmowy1Czczonka"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String TabelaUmowy1KolumnaSort {
            get {
                return ((global::System.String)(this["TabelaUmowy1KolumnaSort"]));
            }
            set {
                this["TabelaUmowy1KolumnaSort"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ascending")]
        public global::System.ComponentModel.ListSortDirection TabelaUmowy1KolumnaSortKierunek {
            get {
                return ((global::System.ComponentModel.ListSortDirection)(this["TabelaUmowy1KolumnaSortKierunek"]));
            }
            set {
                this["TabelaUmowy1KolumnaSortKierunek"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wzorzecMagazynPW {
            get {
                return ((global::System.String)(this["wzorzecMagazynPW"]));
            }
            set {
                this["wzorzecMagazynPW"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wzorzecMagazynRW {
            get {
                return ((global::System.String)(this["wzorzecMagazynRW"]));
            }
            set {
                this["wzorzecMagazynRW"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wzorzecPrzechowalniaoponklient {
            get {
                return ((global::System.String)(this["wzorzecPrzechowalniaoponklient"]));
            }
            set {
                this["wzorzecPrzechowalniaoponklient"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wzorzecRezerwacja {
            get {
                return ((global::System.String)(this["wzorzecRezerwacja"]));
            }
            set {
                this["wzorzecRezerwacja"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wzorzecRozliczenie {
            get {
                return ((global::System.String)(this["wzorzecRozliczenie"]));
            }
            set {
                this["wzorzecRozliczenie"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wzorzecSprzedazFakturaVAT {
            get {
                return ((global::System.String)(this["wzorzecSprzedazFakturaVAT"]));
            }
            set {
                this["wzorzecSprzedazFakturaVAT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wzorzecSprzedazFakturaVATparagon {
            get {
                return ((global::System.String)(this["wzorzecSprzedazFakturaVATparagon"]));
            }
            set {
                this["wzorzecSprzedazFakturaVATparagon"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wzorzecSprzedazParagon {
            get {
                return ((global::System.String)(this["wzorzecSprzedazParagon"]));
            }
            set {
                this["wzorzecSprzedazParagon"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wzorzecSprzedazSprzedazinna {
            get {
                return ((global::System.String)(this["wzorzecSprzedazSprzedazinna"]));
            }
            set {
                this["wzorzecSprzedazSprzedazinna"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wzorzecUmowanajmu {
            get {
                return ((global::System.String)(this["wzorzecUmowanajmu"]));
            }
            set {
                this["wzorzecUmowanajmu"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wzorzecZakupFakturaVAT {
            get {
                return ((global::System.String)(this["wzorzecZakupFakturaVAT"]));
            }
            set {
                this["wzorzecZakupFakturaVAT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wzorzecZamowieniaZamowieniedodostawcy {
            get {
                return ((global::System.String)(this["wzorzecZamowieniaZamowieniedodostawcy"]));
            }
            set {
                this["wzorzecZamowieniaZamowieniedodostawcy"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wzorzecZamowieniaZamowienieodklienta {
            get {
                return ((global::System.String)(this["wzorzecZamowieniaZamowienieodklienta"]));
            }
            set {
                this["wzorzecZamowieniaZamowienieodklienta"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wzorzecZlecenieoptykklient {
            get {
                return ((global::System.String)(this["wzorzecZlecenieoptykklient"]));
            }
            set {
                this["wzorzecZlecenieoptykklient"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wzorzecZlecenieoptykprodukcja {
            get {
                return ((global::System.String)(this["wzorzecZlecenieoptykprodukcja"]));
            }
            set {
                this["wzorzecZlecenieoptykprodukcja"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wzorzecZlecenieserwisoweklient {
            get {
                return ((global::System.String)(this["wzorzecZlecenieserwisoweklient"]));
            }
            set {
                this["wzorzecZlecenieserwisoweklient"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String wzorzecZlecenieserwisoweserwis {
            get {
                return ((global::System.String)(this["wzorzecZlecenieserwisoweserwis"]));
            }
            set {
                this["wzorzecZlecenieserwisoweserwis"] = value;
            }
        }
    }
}
