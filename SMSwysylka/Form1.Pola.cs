/*
 * Holds the main form's shared state: the constructor, connection and filter settings, running
 * totals, two SQL batches for warehouse stock and the control fields that the form's other parts
 * read and write. Field initializers, including the SMS client, run before the constructor body,
 * and InitializeComponent then builds the window. The stock batches share one work table: the
 * first creates and fills it and the second reads and then drops it, so they must run in that
 * order. RestoreApplication brings a hidden or minimised window back into view.
 */
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;

namespace program
{
    public partial class Form1 : Form
    {

        string haslo = "";
        /// <summary>
        /// Field initializers such as _client have already run when this body starts, so the SMS
        /// client exists before any control is created.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }

        #region DOTPAY

        string ilosc_s = "";

        #endregion

        #region SMSAPI https://github.com/smsapicom/smsapi-csharp-client/
        /// <summary>
        /// One client is created for each form instance and lives as long as the form.
        /// </summary>
        SmsApiClient _client = new SmsApiClient();
        #endregion

        #region emailOptima
        string nip = "";
        long nipliczba = 12345;
        int nr = 2360;
        int nrp = 2;
        string demo = "nie";
        string idadr = "";

        string tabelaDokumentow = "";
        string dotPayLink = "";
        /// <summary>
        /// Email and SMS lists keep separate filter fields with the same starting value, so
        /// changing one list's filter leaves the other alone.
        /// </summary>
        string WiadomosciFiltr = "nowe";
        string WiadomosciFiltrSMS = "nowe";
        string trybAuto = "";
        /// <summary>
        /// These three have no initializer, so they start as 0, null and 0 until the form assigns
        /// them.
        /// </summary>
        int nro;
        string nipbaza;
        long nipbazaliczba;
        /// <summary>
        /// Starts true, so it is set as soon as the form is constructed.
        /// </summary>
        bool uruchamiam = true;

        /// <summary>
        /// Builds nex_towary_aktualizacja with one row per item that appears on at least one
        /// document with mm_Status 0 and an mm_NumerPrzychod matching 'mm%'. Each row's suma is the
        /// item's current stock plus all expected quantities on those documents. For example, stock
        /// 10 with pending lines of 3 and 4 gives suma 17. SELECT INTO creates the table, so this
        /// fails if a table of that name already exists.
        /// </summary>
        string insert = @" SELECT    twr_id,twr_nazwa, (sum (mmp_iloscspodziewana)+twr_StanMagazynowy)as suma into nex_towary_aktualizacja FROM         mag_Pozycje INNER JOIN twr__Towary ON mag_Pozycje.mmp_TowarId = twr__Towary.twr_Id where mmp_MMId in ( SELECT mm_Id FROM mag_Dokumenty where mm_Status =0 and mm_NumerPrzychod like 'mm%') group by twr_Id,twr_nazwa,twr_StanMagazynowy";
        /// <summary>
        /// Runs after the insert batch and needs its table. Stock is overwritten with suma only for
        /// items in the table; items with no pending lines keep their stock. The matching documents
        /// then move from status 0 to 2, so a later run does not count them again. Dropping the
        /// table last lets the insert batch create it again next time.
        /// </summary>
        string update = " update twr__Towary set twr_StanMagazynowy = suma from nex_towary_aktualizacja where nex_towary_aktualizacja.twr_id = twr__Towary.twr_Id update mag_Dokumenty  set mm_Status = 2 where  mm_NumerPrzychod like 'mm%' and mm_Status=0 drop table nex_towary_aktualizacja";
        /// <summary>
        /// Has no initializer, so it stays null until it is assigned.
        /// </summary>
        string select;
        private decimal tabelaDokumentowSumaPierwotna;
        private decimal tabelaDokumentowSumaAktualna;
        private string tabelaDokumentowSumaAktualnaWieleWalut;
        private decimal tabelaDokumentowSumaAktualnaPlusProwizja;
        private decimal tabelaDokumentowDotpayProwizjaKwota;
        /// <summary>
        /// A bool field with no initializer starts false.
        /// </summary>
        private bool tabelaDokumentowRecznie;
        private DataTable naglowkiTabela;
        private DataTable pozycjeTabela;
        /// <summary>
        /// Starts false; wynikBledu below starts as an empty string.
        /// </summary>
        private bool wykrytoBlad;
        #endregion

        private string wynikBledu = "";


        private void RestoreApplication()
        {
            // Show comes first so a hidden form becomes visible again; it then opens on screen in
            // its normal state.
            Show();
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Every field from here to the end of the class is a control reference with no
        /// initializer, so each one is null until InitializeComponent assigns it.
        /// </summary>
        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TextBox txtUser;
        private TextBox txtPassword;
        private TextBox txtbaza;
        private TextBox txtserver1;
        private CheckBox checkBox1;
        private Button buttonZapisz;
        private Button txtPolacz;
        private Label label16;
        private Label label4;
        private Label label3;
        private Label label2;
        private TabPage tabPage3;
        private Label label14;
        private Label label13;
        private Label label11;
        private Label label10;
        private Label label1;
        private CheckBox checkedwymaga;
        private TextBox txthaslo;
        private TextBox txtemail;
        private TextBox txtlogin;
        private TextBox txtserwer;
        private CheckBox checkssl;
        private TextBox txtport;
        /// <summary>
        /// Resolves to the System.Windows.Forms Timer, so its Tick events run on the UI thread and
        /// can touch these controls directly.
        /// </summary>
        private Timer timer1;
        private Label label21;
        private Label label20;
        private Label label19;
        private Label label18;
        private Label label17;
        private Label label23;
        private CheckBox checktest;
        private Label label26;
        private Label label27;
        private NumericUpDown liczbadni;
        private Button btZapiszLic;
        /// <summary>
        /// Unlike the other controls this one is public, so code outside the form can read or
        /// change the licence text box.
        /// </summary>
        public TextBox licencja;
        private Label label29;
        private Label label28;
        private Label label30;
        private Button btLista;
        private DataGridView dgvPozycje;
        private DataGridView dgvNaglowki;
        private DataGridView dgvWiadomosci;
        private Button button1;
        private Label label31;
        private Button btWyslij;
        private Button button2;
        private Button bt_usun;
        private Button button3;
        private LinkLabel liOdznacz;
        private LinkLabel liZaznacz;
        private LinkLabel liOdznaczWiad;
        private LinkLabel liZaznaczWiad;
        private Button button4;
        private Button button5;
        private Button btNowe;
        private Button button6;
        private CheckBox chKopiaWiadomosci;
        private Button btWyslijWybrane;
        private TabControl tabControl2;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private Button btWyslijSMS;
        private Label label36;
        private Label label35;
        private TextBox textTelSMS;
        private Button btTestSMS;
        private Label label34;
        private Label label32;
        private Label label33;
        private TextBox textHasloSMS;
        private TextBox textLoginSMS;
        private Button btUtworzSMSjeden;
        private Button btUtworzSMSzaznaczone;
        private Label label12;
        private ComboBox cbSzablony;
        private Label label39;
        private ComboBox cbSzablonySMS;
        private Label label40;
        private Button btWyslijSMSWybrane;
        private DataGridView dgvWiadomosciSMS;
        private LinkLabel linkLabel1;
        private Button button9;
        private LinkLabel linkLabel2;
        private Button button10;
        private CheckBox chTestSMS;
        private Button button11;
        private Button button12;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label label37;
        private Button btSzukajNAL;
        private TextBox textSzukajNAL;
        private Button btSzukajEmail;
        private TextBox textSzukajEmail;
        private Button btSzukajSMS;
        private TextBox textSzukajSMS;
        private Label label5;
        private NumericUpDown liczbadniDo;
        private CheckBox chKFS;
        private CheckBox chSkype;
        private Label label7;
        private ComboBox cbWspolpraca;
        private RichTextBox richNaglowki;
        private RichTextBox richPozycje;
        private Label lbNipPodmiotu;
        private GroupBox groupBox6;
        private GroupBox groupBox5;
        private GroupBox groupBox4;
        private Label label22;
        private GroupBox groupBox1;
        private Button btNowaWiadomosc;
        private Label label6;
        private TextBox textIdWiadomosci;
        private CheckBox chMojeEmail;
        private CheckBox chMojeSMS;
        private LinkLabel liKupSMS;
        private LinkLabel liStanSMS;
        private LinkLabel liKupSMS2;
        private Label lbIloscEmail;
        private Label lbIloscSMS;
        private LinkLabel liWypiszZaznaczonym;
        private LinkLabel liOdznaczPozycje;
        private LinkLabel liZaznaczPozycje;
        private RichTextBox richPozycjeWfmag;
        private RichTextBox richNaglowkiWfmag;
        private ComboBox cbFirmaWfmag;
        private Label label8;
        private RichTextBox richNaglowkiOptima;
        private RichTextBox richPozycjeOptima;
        private CheckBox chZlyTel;
        private CheckBox chZlyEmail;
        private Label label9;
        private CheckBox chEmailHandlowy;
        private TextBox textBlad;
        private Label label24;
        private TextBox textECOsms;
        private Label label15;
        private Button button7;
        private Label label25;
        private TextBox txtNazwa;
        private RichTextBox richNaglowkiValraNex;
        private RichTextBox richPozycjeValraNex;
        private TabPage tabPage4;
        private RichTextBox rBlad;
        private Label label38;
        private ComboBox cbCentrumSMS;
        private ToolTip toolTip1;
        private CheckBox chZam;
        private GroupBox groupBox7;
        private TextBox textIdDotpay;
        private Label label45;
        private Label label41;
        private NumericUpDown nrDotpayProwizja;
        private DataGridView dgvWieleWalut;
        /// <summary>
        /// Declared as a CheckBox, so code reads the TLS choice from its Checked state, separately
        /// from checkssl above.
        /// </summary>
        private CheckBox checkTLS;

    }
}
