/*
 * Lists products from SQL Server in a grid with search, group and BazarNEX filters, applies bulk
 * changes to the selected rows and exports stocked goods to a remote MySQL table. tabela builds
 * the list query from the search box, the combos and the selected tab, and most handlers end with
 * button3_Click so the grid reloads with the current product still selected. The bulk handlers run
 * one update per selected row on nex_wyp__towaryParametry and insert a row of defaults when the
 * update touched nothing. The export starts on the UI thread in tBtBazarSynch_Click, which checks
 * the footer settings and the remote paid-until record before starting backgroundWorker1. DoWork
 * then fills the b* footer fields, replaces the remote rows for that NIP, warehouse and purpose
 * with one multi-row INSERT, and restores the button through Invoke. The shared polaczenie is
 * opened and closed around each UI-thread operation, while the worker opens its own connections.
 */
using MySql.Data.MySqlClient;
using Program.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
namespace Program {
    public partial class Towary : Form {
        /// <summary>
        /// Shared SQL Server connection for the UI-thread handlers. Each handler opens it and
        /// closes it again, so it is expected to be closed between operations. The background
        /// worker does not touch it and builds its own connection from the same connection string.
        /// </summary>
        SqlConnection polaczenie = new SqlConnection(Settings.Default.connectString);
        // Set while the combos are filled, so their handlers do not reload the list.
        bool odczyt = true;
        //BazarNEX web stopka, read by backgroundWorker1_DoWork from nex_wyp__BazarNex
        string bNip, bMag, bKom, bSprzedawca, bTel, bEmail, bBranza;

        public Towary() {
            // Only the designer setup runs here. Towary_Load fills the combos and performs the
            // first grid load.
            InitializeComponent();
        }

        //BazarNEX
        private void tBtBazarSynch_Click(object sender, EventArgs e) {
             
            // Runs on the UI thread. It first confirms that a footer row exists for the current
            // purpose, NIP and warehouse, then checks the remote subscription, and only then
            // starts the worker. Any exception here, including a failed remote connection, is
            // swallowed, so the button keeps its state and no message appears.
            try {
                polaczenie.Open();
                // The footer row is keyed by purpose, NIP and warehouse symbol. By default the
                // warehouse comes from ProgramSymbolZlec.
                string sqlBazarStopka = "select * from [nex_wyp__BazarNex] where baz_przeznaczenie=@przeznaczenie and baz_nip=@nip and baz_mag=@mag";
                string magazynStopka = Settings.Default.ProgramSymbolZlec;
                // In the two cooperation modes tested here, the warehouse symbol is taken from
                // SubiektMagazynSymbol instead. DoWork repeats this same choice, so both places
                // must stay in step or the worker will look for a different footer row.
                if (Settings.Default.programWspolpraca == "Subiekt NEXO lub Rewizor NEXO" || Settings.Default.programWspolpraca == "Subiekt GT lub Rewizor GT") {
                    sqlBazarStopka = "select * from [nex_wyp__BazarNex] where baz_przeznaczenie=@przeznaczenie and  baz_nip=@nip and [baz_mag] =@mag";
                    magazynStopka = Settings.Default.SubiektMagazynSymbol;
                }
                
                SqlDataAdapter da1 = new SqlDataAdapter(sqlBazarStopka, polaczenie);
                // Null settings are passed as empty strings. AddWithValue with null would leave
                // the parameter without a value and the query would fail.
                da1.SelectCommand.Parameters.AddWithValue("@przeznaczenie", Settings.Default.programWybranyPrzeznaczenie ?? "");
                da1.SelectCommand.Parameters.AddWithValue("@nip", Settings.Default.SubiektNIP ?? "");
                da1.SelectCommand.Parameters.AddWithValue("@mag", magazynStopka ?? "");
                DataTable dt1 = new DataTable();
                da1.Fill(dt1);
                // The connection is released before the branches below, none of which use it
                // again.
                polaczenie.Close();
                // With no footer row, the user is sent to the settings form and the export is
                // abandoned. The click has to be repeated after saving.
                if (dt1.Rows.Count == 0) {
                    MessageBox.Show("Wypełnij ustawienia dla BazarNEX", "BazarNEX ustawienia");
                    bazarUstawienia f = new bazarUstawienia();
                    f.ShowDialog();
                    return;
                }
                // Demo and standard licences do not contact the remote server at all; they only
                // get the balloon in the else branch.
                if (!Settings.Default.Demo && !Settings.Default.programStandard) {
                    string ConnString1 = "server=bazar.example;database=bazar_db;uid=bazar_user;password=PASSWORD_PLACEHOLDER; connectiontimeout = 50";
                    MySqlConnection conn1 = new MySqlConnection(ConnString1);
                    // A row is returned only when the remote client record for this NIP is paid up
                    // to today or later. CURDATE() is evaluated by the MySQL server, so the
                    // server's date decides.
                    MySqlDataAdapter da = new MySqlDataAdapter("SELECT * FROM `zl_bazarKlient` where  bak_oplaconeDo>=CURDATE() and bak_nip =@nip", conn1);
                    da.SelectCommand.Parameters.AddWithValue("@nip", Settings.Default.SubiektNIP ?? "");
                    DataTable dt = new DataTable();
                    // Fill opens the closed MySQL connection itself for the query and closes it
                    // again afterwards.
                    da.Fill(dt);
                    conn1.Close();
                    // No paid record: a balloon on label2 is shown for 10000 ms, that is 10
                    // seconds, and nothing is sent.
                    if (dt.Rows.Count == 0) {
                        System.Windows.Forms.ToolTip tt = new System.Windows.Forms.ToolTip();
                        tt.ToolTipTitle = "BazarNEX";
                        tt.IsBalloon = true;
                        tt.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
                        tt.Show("Wygasła opłata za usługę BazarNEX", label2, label2.Location.X, label2.Location.Y, 10000);
                        return;
                    }
                    else {
                        // The button is disabled and relabelled until DoWork restores it through
                        // Invoke. This keeps a second RunWorkerAsync from being called while the
                        // worker is busy, which BackgroundWorker rejects with an exception.
                        tBtBazarSynch.Enabled = false;
                        tBtBazarSynch.Text = "Wysyłam";
                        // Progress reporting is enabled, but DoWork reports nothing and the
                        // ProgressChanged handler is empty.
                        backgroundWorker1.WorkerReportsProgress = true;
                        backgroundWorker1.RunWorkerAsync();
                    }
                }
                else {
                    // Same balloon as above, with the message meant for licences that lack this
                    // option.
                    System.Windows.Forms.ToolTip tt = new System.Windows.Forms.ToolTip();
                    tt.ToolTipTitle = "BazarNEX";
                    tt.IsBalloon = true;
                    tt.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
                    tt.Show("BazarNEX jest opcją dla wykupionych licencji w wersji PRO. ", label2, label2.Location.X, label2.Location.Y, 10000);
                    return;
                }

            }
            catch {

            }

        }
        /// <summary>
        /// The three menu items differ only in the value written to twp_bazar: 'Nie', 'Grupa' or
        /// 'Wszyscy'. In the grid, tabela shows 'Grupa' as the value stored in nex_wyp_ustawienia,
        /// or 'Wszyscy' when that value is empty.
        /// </summary>
        private void nieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bazarNexZmiana("Nie");
        }

        private void grupaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bazarNexZmiana("Grupa");

        }

        private void wszyscyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bazarNexZmiana("Wszyscy");

        }

        /// <summary>
        /// Writes odpowiedz to twp_bazar for every selected grid row as an upsert. It updates
        /// first, and inserts only when no row was touched.
        /// </summary>
        private void bazarNexZmiana(string odpowiedz)
        {
            try
            {
                // The default button is No, so pressing Enter cancels without changing anything.
                if (MessageBox.Show("Dokonać zmian na wybranych towarach?", "BazarNEX", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Open errors are ignored here, for example when the connection is already
                    // open. A connection that truly cannot be used then fails at ExecuteNonQuery,
                    // and the outer catch reports it.
                    try {
                        polaczenie.Open();
                    }
                    catch { }
                    foreach (DataGridViewRow dr in dgvKH.SelectedRows)
                    {
                        // A new command is built per row. The same command object is reused for
                        // the insert below, so its @bazar and @twid parameters carry over
                        // unchanged.
                        SqlCommand cmd = new SqlCommand("update [nex_wyp__towaryParametry] set twp_bazar = @bazar where twp_twid=@twid", polaczenie);
                        cmd.Parameters.AddWithValue("@bazar", odpowiedz ?? "");
                        cmd.Parameters.AddWithValue("@twid", dr.Cells["tw_id"].Value);

                        // Zero affected rows means the product has no parameters row yet.
                        if (cmd.ExecuteNonQuery() == 0)
                        {
                            // Placeholders become literal defaults: 0 for the four numeric flags
                            // and '' for the text fields. Only twid and bazar come from
                            // parameters, so the new row is blank apart from the BazarNEX value.
                            cmd.CommandText = ("INSERT INTO [nex_wyp__towaryParametry]\r\n" +
                                "           ([twp_twid]\r\n" +
                                "           ,[twp_opis]\r\n" +
                                "           ,[twp_opisukryty]\r\n" +
                                "           ,[twp_prowMechanik]\r\n" +
                                "           ,[twp_prowHandlowiec]\r\n" +
                                "           ,[twp_pole1]\r\n" +
                                "           ,[twp_pole2]\r\n" +
                                "           ,[twp_pole3]\r\n" +
                                "           ,[twp_pole4]\r\n" +
                                "           ,[twp_pole5]\r\n" +
                                "           ,[twp_pole6]\r\n" +
                                "           ,[twp_kodyInne]\r\n" +
                                "           ,[twp_uwagi]\r\n" +
                                "           ,[twp_bazar])\r\n" +
                                "     VALUES\r\n" +
                                "           (<twp_twid>\r\n" +
                                "           ,<twp_opis>\r\n" +
                                "           ,<twp_opisukryty>\r\n" +
                                "           ,<twp_prowMechanik>\r\n" +
                                "           ,<twp_prowHandlowiec>\r\n" +
                                "           ,<twp_pole1>\r\n" +
                                "           ,<twp_pole2>\r\n" +
                                "           ,<twp_pole3>\r\n" +
                                "           ,<twp_pole4>\r\n" +
                                "           ,<twp_pole5>\r\n" +
                                "           ,<twp_pole6>\r\n" +
                                "           ,<twp_kodyInne>\r\n" +
                                "           ,<twp_uwagi>\r\n" +
                                "           ,<twp_bazar>)")
                                .Replace("<twp_twid>", "@twid")
                                .Replace("<twp_opis>", "0")
                                .Replace("<twp_opisukryty>", "0")
                                .Replace("<twp_prowMechanik>", "0")
                                .Replace("<twp_prowHandlowiec>", "0")
                                .Replace("<twp_pole1>", "''")
                                .Replace("<twp_pole2>", "''")
                                .Replace("<twp_pole3>", "''")
                                .Replace("<twp_pole4>", "''")
                                .Replace("<twp_pole5>", "''")
                                .Replace("<twp_pole6>", "''")
                                .Replace("<twp_kodyInne>", "''")
                                .Replace("<twp_uwagi>", "''")
                                .Replace("<twp_bazar>", "@bazar");
                            cmd.ExecuteNonQuery();

                        }
                    }
                    // Reached only after every selected row succeeded. The grid is then reloaded
                    // and the current product stays selected.
                    polaczenie.Close();
                    button3_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("zbiorcze grupa: " + ex.Message);
            }
        }

        /// <summary>
        /// Empty; DoWork never calls ReportProgress.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            
        }

        /// <summary>
        /// Runs on the worker thread. It therefore opens its own SQL Server connection instead of
        /// polaczenie and touches controls only through tMenu.Invoke.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) {
            try {
                SqlConnection polaczenieSql = new SqlConnection(Settings.Default.connectString);
                polaczenieSql.Open();
                // Same footer lookup and warehouse choice as in tBtBazarSynch_Click. The row is
                // read again here because the worker does not receive the earlier result.
                string sqlBazarStopka = "select * from [nex_wyp__BazarNex] where baz_przeznaczenie=@przeznaczenie and baz_nip=@nip and baz_mag=@mag";
                string magazynStopka = Settings.Default.ProgramSymbolZlec;
                if (Settings.Default.programWspolpraca == "Subiekt NEXO lub Rewizor NEXO" || Settings.Default.programWspolpraca == "Subiekt GT lub Rewizor GT") {
                    sqlBazarStopka = "select * from [nex_wyp__BazarNex] where baz_przeznaczenie=@przeznaczenie and  baz_nip=@nip and [baz_mag] =@mag";
                    magazynStopka = Settings.Default.SubiektMagazynSymbol;
                }
                SqlDataAdapter da1 = new SqlDataAdapter(sqlBazarStopka, polaczenieSql);
                da1.SelectCommand.Parameters.AddWithValue("@przeznaczenie", Settings.Default.programWybranyPrzeznaczenie ?? "");
                da1.SelectCommand.Parameters.AddWithValue("@nip", Settings.Default.SubiektNIP ?? "");
                da1.SelectCommand.Parameters.AddWithValue("@mag", magazynStopka ?? "");
                DataTable dt1 = new DataTable();
                da1.Fill(dt1);
                // When no footer row exists, Rows[0] throws and the worker returns at once without
                // sending anything.
                try {
                    // These fields are copied into every exported VALUES tuple below.
                    bNip = dt1.Rows[0]["baz_nip"].ToString();//bazarNEX web stopka
                    bMag = dt1.Rows[0]["baz_mag"].ToString();  //bazarNEX web stopka
                    bKom = dt1.Rows[0]["baz_komp"].ToString();  //bazarNEX web stopka
                    bSprzedawca = dt1.Rows[0]["baz_sprzedawca"].ToString();  //bazarNEX web stopka
                    bTel = dt1.Rows[0]["baz_tel"].ToString();  //bazarNEX web stopka
                    bEmail = dt1.Rows[0]["baz_email"].ToString();  //bazarNEX web stopka
                    bBranza = dt1.Rows[0]["baz_branza"].ToString();  //bazarNEX web stopka
                }
                catch {
                    return;
                }
                // Default branch: the program's own product tables are used, with stock taken from
                // v_stan for warehouse ProgramSymbolZlec.
                string magazyn = Settings.Default.ProgramSymbolZlec;
                // The stock column is text of the form 'stock /(available)', built with
                // str(...,10,3), so both numbers have three decimals. For example, stock 5 gives '
                // 5.000 /(5.000)'. The export loop filters on this text, not on a number. Rows
                // without a twp_bazar value are excluded by the where clause.
                string sqlBazar = "select distinct  case when tw_rodzaj=2 then 'U' else 'T' end R , tw_symbol Symbol, tw_nazwa Nazwa,tw_opis Opis, tw_id\r\n" +
     "--,ISNULL( stan,999.999) [Stan/(Dostępne)]\r\n" +
    ", str(ISNULL( stan,0.000) , 10, 3) +' /('+Replace(str(ISNULL( stan,0.000) - case when 0 is null then 0 else 0 end , 10, 3),' ','')+')' [Stan/(Dostępne)]\r\n\r\n"
    + ",tw_jm JM, tw_cenaNetto as [Netto], tw_cenaBrutto as [Brutto] ,tw_cenaNettoEwidencyjna Kalkulacyjna ,(vat_Stawka+100)/100 vat  \r\n" +

        ",tw_vatid,vat_symbol [VAT ]" +

        "\r\n,twp_pole1 [{p1}],twp_pole2 [{p2}],twp_pole3 [{p3}],twp_pole4 [{p4}],twp_pole5 [{p5}],twp_pole6 [{p6}]" +

        "\r\n,tw_marza [VAT marża] " +
        "\r\n,twp_kodyInne [Kody inne]" +
        "\r\n,twp_uwagi [Uwagi]" +
        "\r\n,case when isnull(twp_bazar,'Nie') ='Grupa' then (select case when us_wartosc1='' then 'Wszyscy' else us_wartosc1 end from [nex_wyp_ustawienia] where us_id=8912) else isnull(twp_bazar,'Nie') end BazarNEX" +
        "\r\n from nex_wyp__towary inner join nex_wyp__sl_vat on tw_vatid=vat_Id " +

"\r\nleft join " +

"\r\n(" +

"\r\nselect st_twId id, st_stan stan, st_mag from v_stan" +
"\r\nwhere isnull(st_mag,'') =@magazyn\r\n" +

"\r\n) as stan on tw_id=id" +

"\r\ninner join nex_wyp__towaryParametry on tw_id=twp_twid " +
"\r\nwhere   tw_del = 0 and twp_bazar is not null " +
"\r\norder by tw_symbol";
                // In this cooperation mode the external program's product, VAT, price and stock
                // tables are read for warehouse SubiektMagazynSymbol. Available stock is st_Stan
                // minus st_StanRez, with a null reservation counted as 0. For example, stock 10
                // with 3 reserved gives '    10.000 /(7.000)'. The --cenaB-- marker is replaced by
                // the SubiektCeny setting, which is inserted as the expression aliased Brutto.
                if (Settings.Default.programWspolpraca == "Subiekt GT lub Rewizor GT") {
                    magazyn = Settings.Default.SubiektMagazynSymbol;
                    sqlBazar = ("\r\nselect distinct  case when tw_rodzaj=2 then 'U' else 'T' end R , tw_symbol Symbol, tw_nazwa Nazwa,tw_opis Opis, tw_id"
                    + ",  str([st_Stan] , 10, 3) +' /('+Replace(str([st_Stan] - case when [st_StanRez] is null then 0 else [st_StanRez] end , 10, 3),' ','')+')' [Stan/(Dostępne)]"
                    + ",tw__Towar.tw_JednMiary JM,  --cenaB-- as [Brutto]"
                    + " \r\n,vat_Symbol  [VAT ] "
                + "\r\n,twp_kodyInne [Kody inne] " +
        "\r\n,twp_uwagi [Uwagi]" +
        "\r\n,case when isnull(twp_bazar,'Nie') ='Grupa' then (select case when us_wartosc1='' then 'Wszyscy' else us_wartosc1 end from [nex_wyp_ustawienia] where us_id=8912) else isnull(twp_bazar,'Nie') end BazarNEX"    +
                    "\r\nfrom tw__towar inner join sl_StawkaVAT on tw_IdVatSp=vat_Id " + " inner join tw_cena on tw_id=tc_idtowar left join tw_CechaTw on cht_IdTowar=tw_id left join sl_CechaTw on cht_IdCecha=ctw_Id left join sl_grupatw on tw_idgrupa=grt_id "

                            + " inner join tw_stan on tw_id=st_towid inner join sl_magazyn on mag_id=st_magid " +

    "\r\ninner join nex_wyp__towaryParametry on tw_Id=twp_twid " +

    "\r\nwhere  tw_Zablokowany = 0 " +
    "\r\nand mag_symbol= @magazyn " +
    "\r\norder by tw_symbol").Replace("--cenaB--", Settings.Default.SubiektCeny)

;
                }
                else if (Settings.Default.programWspolpraca == "Subiekt NEXO lub Rewizor NEXO") {
                    sqlBazar = "";
                }
                SqlDataAdapter da = new SqlDataAdapter(sqlBazar
                , polaczenieSql);
                // @magazyn is the only parameter, and both query texts above refer to it.
                da.SelectCommand.Parameters.AddWithValue("@magazyn", magazyn ?? "");
                DataTable dt = new DataTable();
                da.Fill(dt);
                // All source rows are in memory before the remote connection is opened.
                polaczenieSql.Close();
                // Unlike the check in tBtBazarSynch_Click, this connection is opened explicitly
                // because several commands run on it in turn.
                string ConnString = "server=bazar.example;database=bazar_db;uid=bazar_user;password=PASSWORD_PLACEHOLDER; connectiontimeout = 50";
                MySqlConnection conn = new MySqlConnection(ConnString);
                conn.Open();
                string insert = "";
                // Removes the remote rows for this footer's NIP, warehouse and purpose before the
                // new batch is built. The remote set therefore mirrors only this export. The
                // delete and the later insert are separate statements with no transaction between
                // them.
                MySqlCommand cmd1 = new MySqlCommand("delete from zl_bazar where baz_nip=@nip and baz_mag=@mag and baz_przeznaczenie=@przeznaczenie ", conn);
                cmd1.Parameters.AddWithValue("@nip", bNip);
                cmd1.Parameters.AddWithValue("@mag", bMag);
                cmd1.Parameters.AddWithValue("@przeznaczenie", Settings.Default.programWybranyPrzeznaczenie ?? "");
                cmd1.ExecuteNonQuery();
                // Only tells whether the first tuple has been written. At 0 the INSERT header is
                // built; after that, each tuple is appended after a comma.
                int iIleWierszy = 0;
                foreach (DataRow dr in dt.Rows) { 

                    // Only goods are sent. Services ('U') are skipped, as are rows whose available
                    // part starts with '(0.000' and rows whose stock text contains a minus sign
                    // anywhere. For example, '    10.000 /(7.000)' passes, while '     5.000
                    // /(0.000)' and '    -2.000 /(-2.000)' do not.
                    if (dr["R"].ToString() != "U" && (!dr["Stan/(Dostępne)"].ToString().Contains("(0.000")) && (!dr["Stan/(Dostępne)"].ToString().Contains("-"))) {
                        try {
                            if (iIleWierszy == 0) {
                                iIleWierszy++;
                                // Text values are quoted and have their single quotes doubled.
                                // branza, the date, tw_id and the price are placed unquoted, and
                                // the price's decimal comma becomes a point so MySQL reads it as a
                                // number. baz_data is the local time formatted yyyyMMddHHmm, which
                                // gives a 12-digit number.
                                insert = "\r\nINSERT INTO `zl_bazar`\r\n(`baz_nip`, `baz_mag`, `baz_branza`, `baz_komp`, `baz_sprzedawca`, `baz_tel`, `baz_email`, `baz_przeznaczenie`, `baz_data`, `baz_twBazarGrupa`, `baz_twId`, `baz_twRodzaj`, `baz_twSymbol`, `baz_twNazwa`, `baz_twOpis`, `baz_twStan`, `baz_twJm`, `baz_twCenaBrutto`, `baz_twVat`) \r\nVALUES\r\n ('<baz_nip>', '<baz_mag>', <baz_branza>, '<baz_komp>', '<baz_sprzedawca>', '<baz_tel>', '<baz_email>', '<baz_przeznaczenie>', <baz_data>, '<baz_twBazarGrupa>', <baz_twId>, \r\n'<baz_twRodzaj>', '<baz_twSymbol>', '<baz_twNazwa>', '<baz_twOpis>', '<baz_twStan>', '<baz_twJm>', <baz_twCenaBrutto>, '<baz_twVat>') "
                                          .Replace("<baz_nip>", bNip.Replace("'", "''"))
                                          .Replace("<baz_mag>", bMag.Replace("'", "''"))
                                          .Replace("<baz_branza>", bBranza.Replace("'", "''"))
                                          .Replace("<baz_komp>", bKom.Replace("'", "''"))
                                          .Replace("<baz_sprzedawca>", bSprzedawca.Replace("'", "''"))
                                          .Replace("<baz_tel>", bTel.Replace("'", "''"))
                                          .Replace("<baz_email>", bEmail.Replace("'", "''"))
                                          .Replace("<baz_przeznaczenie>", Settings.Default.programWybranyPrzeznaczenie)
                                          .Replace("<baz_data>", DateTime.Now.ToString("yyyyMMddHHmm"))


                                          .Replace("<baz_twBazarGrupa>", dr["BazarNEX"].ToString().Replace("'", "''"))
                                          .Replace("<baz_twId>", dr["tw_id"].ToString())
                                          .Replace("<baz_twRodzaj>", dr["R"].ToString())
                                          .Replace("<baz_twSymbol>", dr["Symbol"].ToString().Replace("'", "''"))
                                          .Replace("<baz_twNazwa>", dr["Nazwa"].ToString().Replace("'", "''"))
                                          .Replace("<baz_twOpis>", dr["Opis"].ToString().Replace("'", "''"))
                                          .Replace("<baz_twStan>", dr["Stan/(Dostępne)"].ToString())
                                          .Replace("<baz_twJm>", dr["JM"].ToString().Replace("'", "''"))
                                          .Replace("<baz_twCenaBrutto>", dr["Brutto"].ToString().Replace(",", "."))
                                          .Replace("<baz_twVat>", dr["VAT "].ToString().Replace("'", "''"))
                                          .Replace("<>", "")
                                          .Replace("dsds", "");

                            }
                            else {
                                // The same tuple as the first one, preceded by a comma, so all
                                // rows reach the server as one multi-row INSERT statement.
                                insert = insert + "\r\n,\r\n ('<baz_nip>', '<baz_mag>', <baz_branza>, '<baz_komp>', '<baz_sprzedawca>', '<baz_tel>', '<baz_email>', '<baz_przeznaczenie>', <baz_data>, '<baz_twBazarGrupa>', <baz_twId>, \r\n'<baz_twRodzaj>', '<baz_twSymbol>', '<baz_twNazwa>', '<baz_twOpis>', '<baz_twStan>', '<baz_twJm>', <baz_twCenaBrutto>, '<baz_twVat>')"
                                          .Replace("<baz_nip>", bNip.Replace("'", "''"))
                                          .Replace("<baz_mag>", bMag.Replace("'", "''"))
                                          .Replace("<baz_branza>", bBranza.Replace("'", "''"))
                                          .Replace("<baz_komp>", bKom.Replace("'", "''"))
                                          .Replace("<baz_sprzedawca>", bSprzedawca.Replace("'", "''"))
                                          .Replace("<baz_tel>", bTel.Replace("'", "''"))
                                          .Replace("<baz_email>", bEmail.Replace("'", "''"))
                                          .Replace("<baz_przeznaczenie>", Settings.Default.programWybranyPrzeznaczenie)
                                          .Replace("<baz_data>", DateTime.Now.ToString("yyyyMMddHHmm"))

                                          .Replace("<baz_twBazarGrupa>", dr["BazarNEX"].ToString().Replace("'", "''"))
                                          .Replace("<baz_twId>", dr["tw_id"].ToString())
                                          .Replace("<baz_twRodzaj>", dr["R"].ToString())
                                          .Replace("<baz_twSymbol>", dr["Symbol"].ToString().Replace("'", "''"))
                                          .Replace("<baz_twNazwa>", dr["Nazwa"].ToString().Replace("'", "''"))
                                          .Replace("<baz_twOpis>", dr["Opis"].ToString().Replace("'", "''"))
                                          .Replace("<baz_twStan>", dr["Stan/(Dostępne)"].ToString())
                                          .Replace("<baz_twJm>", dr["JM"].ToString().Replace("'", "''"))
                                          .Replace("<baz_twCenaBrutto>", dr["Brutto"].ToString().Replace(",", "."))
                                          .Replace("<baz_twVat>", dr["VAT "].ToString().Replace("'", "''"))
                                          .Replace("<>", "")
                                          .Replace("dsds","");
                            }
                        }
                        catch {

                        }

                    }

                }
                // insert is still empty when no row passed the filter. Any failure in this block
                // is swallowed, so the button is still restored below.
                try {
                    MySqlCommand cmdMy = new MySqlCommand(insert, conn);
                    cmdMy.ExecuteNonQuery();
                    conn.Close();
                }
                catch {

                }

                try {
                    // The button belongs to the UI thread, so it is restored through Invoke. If
                    // the form has been closed in the meantime, Invoke throws, and that exception
                    // is ignored.
                    tMenu.Invoke(new MethodInvoker(() => {
                        tBtBazarSynch.Enabled = true;
                        tBtBazarSynch.Text = "BazarNEX";

                    }));
                }
                catch {

                }
                return;
            }
            catch (Exception ex) {
                // Failures before the insert, such as in the SQL Server queries or the remote
                // delete, restore the button and show the error. Both happen on the UI thread.
                try {
                    tMenu.Invoke(new MethodInvoker(() => {
                        tBtBazarSynch.Enabled = true;
                        tBtBazarSynch.Text = "BazarNEX";
                        MessageBox.Show("BazarNEX: " + ex.Message, "BazarNEX");
                    }));
                }
                catch {

                }
            }
        }

        /// <summary>
        /// Empty; DoWork restores the button itself.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            
        }

        /// <summary>
        /// Both tabs reload the same grid. tabela reads SelectedIndex to list active products on
        /// tab 0 and inactive ones on tab 1.
        /// </summary>
        private void tabTowary_SelectedIndexChanged(object sender, EventArgs e) {
            if (tabTowary.SelectedIndex == 0) {
                button3_Click(null, null);
            }
            else if(tabTowary.SelectedIndex == 1) {
                button3_Click(null, null);
            }
        }

        /// <summary>
        /// Ignored while Towary_Load fills the combos. Afterwards it reloads the list, but with an
        /// empty twId, so no previous row is made current again.
        /// </summary>
        private void cbBazarGrupa_SelectedIndexChanged(object sender, EventArgs e) {
            if(odczyt) {
                return;
            }
            tabela("");
        }

        /// <summary>
        /// Same guard and reload as cbBazarGrupa.
        /// </summary>
        private void cbBranza_SelectedIndexChanged(object sender, EventArgs e) {
            if (odczyt) {
                return;
            }
            tabela("");
        }

        /// <summary>
        /// Saving the settings closes this form. The next time it opens, the combos and grid are
        /// built with the new settings.
        /// </summary>
        private void btBazarUstawienia_Click(object sender, EventArgs e) {
            bazarUstawienia f = new bazarUstawienia();
            f.ShowDialog();
            if (f.DialogResult == DialogResult.OK) {
                MessageBox.Show("Wejdź ponownie do towarów i usług");
                this.Close();
            }
        }

        /// <summary>
        /// Asks for a message text and window flag, then writes them to twp_komunikat and
        /// twp_komunikatOkno of every selected product. Where no parameters row exists, a row of
        /// defaults is inserted.
        /// </summary>
        private void zmieńKomunikatToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                towaryZbiorczeText f = new towaryZbiorczeText();
                f.ShowDialog();
                if(f.DialogResult == DialogResult.OK) {
                    if (MessageBox.Show("Dokonać zmian na wybranych towarach?", "Zmiana komunikatu", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                        try {
                            polaczenie.Open();
                        }
                        catch { }
                        int iIleZmian = 0;
                        foreach (DataGridViewRow dr in dgvKH.SelectedRows) {
                            SqlCommand cmd = new SqlCommand("update [nex_wyp__towaryParametry] set twp_komunikat = @komunikat,twp_komunikatOkno = @okno where twp_twid=@twid", polaczenie);
                            cmd.Parameters.AddWithValue("@komunikat", f.textKomunikat.Text ?? "");
                            // The checkbox is stored as 1 or 0.
                            cmd.Parameters.AddWithValue("@okno", f.chKomunikatOkno.Checked ? 1 : 0);
                            cmd.Parameters.AddWithValue("@twid", dr.Cells["tw_id"].Value);

                            if (cmd.ExecuteNonQuery() == 0) {
                                // The inserted row has the usual blank defaults, 'Nie' for
                                // BazarNEX, and the message and flag parameters that the failed
                                // update already carried.
                                cmd.CommandText = ("INSERT INTO [nex_wyp__towaryParametry]\r\n" +
                                    "           ([twp_twid]\r\n" +
                                    "           ,[twp_opis]\r\n" +
                                    "           ,[twp_opisukryty]\r\n" +
                                    "           ,[twp_prowMechanik]\r\n" +
                                    "           ,[twp_prowHandlowiec]\r\n" +
                                    "           ,[twp_pole1]\r\n" +
                                    "           ,[twp_pole2]\r\n" +
                                    "           ,[twp_pole3]\r\n" +
                                    "           ,[twp_pole4]\r\n" +
                                    "           ,[twp_pole5]\r\n" +
                                    "           ,[twp_pole6]\r\n" +
                                    "           ,[twp_kodyInne]\r\n" +
                                    "           ,[twp_uwagi]\r\n" +
                                    "           ,[twp_bazar]\r\n" +
                                    "           ,[twp_komunikat]\r\n" +
                                    "           ,[twp_komunikatOkno])\r\n" +
                                    "     VALUES\r\n" +
                                    "           (<twp_twid>\r\n" +
                                    "           ,<twp_opis>\r\n" +
                                    "           ,<twp_opisukryty>\r\n" +
                                    "           ,<twp_prowMechanik>\r\n" +
                                    "           ,<twp_prowHandlowiec>\r\n" +
                                    "           ,<twp_pole1>\r\n" +
                                    "           ,<twp_pole2>\r\n" +
                                    "           ,<twp_pole3>\r\n" +
                                    "           ,<twp_pole4>\r\n" +
                                    "           ,<twp_pole5>\r\n" +
                                    "           ,<twp_pole6>\r\n" +
                                    "           ,<twp_kodyInne>\r\n" +
                                    "           ,<twp_uwagi>\r\n" +
                                    "           ,<twp_bazar>\r\n" +
                                    "           ,<twp_komunikat>\r\n" +
                                    "           ,<twp_komunikatOkno>\r\n" +
                                    ")")
                                    .Replace("<twp_twid>", "@twid")
                                    .Replace("<twp_opis>", "0")
                                    .Replace("<twp_opisukryty>", "0")
                                    .Replace("<twp_prowMechanik>", "0")
                                    .Replace("<twp_prowHandlowiec>", "0")
                                    .Replace("<twp_pole1>", "''")
                                    .Replace("<twp_pole2>", "''")
                                    .Replace("<twp_pole3>", "''")
                                    .Replace("<twp_pole4>", "''")
                                    .Replace("<twp_pole5>", "''")
                                    .Replace("<twp_pole6>", "''")
                                    .Replace("<twp_kodyInne>", "''")
                                    .Replace("<twp_uwagi>", "''")
                                    .Replace("<twp_bazar>", "'Nie'")
                                    .Replace("<twp_komunikat>", "@komunikat")
                                    .Replace("<twp_komunikatOkno>", "@okno") 
                                    ;
                                cmd.ExecuteNonQuery();
                            }
                            // Counts every selected row, whether it was updated or inserted.
                            iIleZmian++;
                        }
                        polaczenie.Close();
                        MessageBox.Show("Zmieniono w " + iIleZmian.ToString() + " rekordach.");
                        button3_Click(null, null);
                    }
                }


            }
            catch (Exception ex) {
                MessageBox.Show("zbiorcze komunikat błędu: " + ex.Message);
            }
        }

        /// <summary>
        /// Opens the file library for the current product. With no current row, CurrentRow is null,
        /// the exception is swallowed, and nothing opens.
        /// </summary>
        private void tBtPliki_Click(object sender, EventArgs e) {
            try {
                bibliotekaPliki f = new bibliotekaPliki();
                f.rodzajKartoteki = "towary";
                f.idKartoteki = dgvKH.CurrentRow.Cells["tw_id"].Value.ToString();
                f.ShowDialog();
            }
            catch {

            }
        }

        private void pictureBox1_Click(object sender, EventArgs e) {
            // The leading space is part of the value: tabela compares against ' Dowolna' exactly
            // to mean "no group filter".
            cbgrupa.Text = " Dowolna";
        }

        /// <summary>
        /// Same upsert pattern as the message change, but for twp_podatekRyczalt, using the value
        /// entered in the Rabat dialog.
        /// </summary>
        private void zmieńPodatekRyczałtowyToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                Rabat f = new Rabat();
                // Places the dialog 160 px to the left of and 110 px above the mouse cursor.
                f.Location = new Point(System.Windows.Forms.Cursor.Position.X - 160, System.Windows.Forms.Cursor.Position.Y - 110);
                f.rodzaj = "podatek ryczałt";
                f.ShowDialog();
                if (f.DialogResult == DialogResult.OK) {
                    if (MessageBox.Show("Dokonać zmian na wybranych towarach?", "Zmiana podatku ryczałtowego", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                        try {
                            polaczenie.Open();
                        }
                        catch { }
                        int iIleZmian = 0;
                        foreach (DataGridViewRow dr in dgvKH.SelectedRows) {
                            SqlCommand cmd = new SqlCommand("update [nex_wyp__towaryParametry] set twp_podatekRyczalt = @podatek where twp_twid=@twid", polaczenie);
                            // The value is formatted with one decimal and any comma becomes a
                            // point. For example, 8.5 in a comma culture gives '8,5' and then
                            // '8.5', and 3 gives '3.0'.
                            cmd.Parameters.AddWithValue("@podatek", f.nrRabat.Value.ToString("0.0").Replace(",", ".").Replace(" ", ""));
                            cmd.Parameters.AddWithValue("@twid", dr.Cells["tw_id"].Value);


                            if (cmd.ExecuteNonQuery() == 0) {
                                // The inserted row gets the blank defaults, 'Nie' for BazarNEX, an
                                // empty message with window flag 0, and the tax value taken from
                                // @podatek.
                                cmd.CommandText = ("INSERT INTO [nex_wyp__towaryParametry]\r\n" +
                                    "           ([twp_twid]\r\n" +
                                    "           ,[twp_opis]\r\n" +
                                    "           ,[twp_opisukryty]\r\n" +
                                    "           ,[twp_prowMechanik]\r\n" +
                                    "           ,[twp_prowHandlowiec]\r\n" +
                                    "           ,[twp_pole1]\r\n" +
                                    "           ,[twp_pole2]\r\n" +
                                    "           ,[twp_pole3]\r\n" +
                                    "           ,[twp_pole4]\r\n" +
                                    "           ,[twp_pole5]\r\n" +
                                    "           ,[twp_pole6]\r\n" +
                                    "           ,[twp_kodyInne]\r\n" +
                                    "           ,[twp_uwagi]\r\n" +
                                    "           ,[twp_bazar]\r\n" +
                                    "           ,[twp_komunikat]\r\n" +
                                    "           ,[twp_komunikatOkno]\r\n" +
                                    "           ,[twp_podatekRyczalt])\r\n" +
                                    "     VALUES\r\n" +
                                    "           (<twp_twid>\r\n" +
                                    "           ,<twp_opis>\r\n" +
                                    "           ,<twp_opisukryty>\r\n" +
                                    "           ,<twp_prowMechanik>\r\n" +
                                    "           ,<twp_prowHandlowiec>\r\n" +
                                    "           ,<twp_pole1>\r\n" +
                                    "           ,<twp_pole2>\r\n" +
                                    "           ,<twp_pole3>\r\n" +
                                    "           ,<twp_pole4>\r\n" +
                                    "           ,<twp_pole5>\r\n" +
                                    "           ,<twp_pole6>\r\n" +
                                    "           ,<twp_kodyInne>\r\n" +
                                    "           ,<twp_uwagi>\r\n" +
                                    "           ,<twp_bazar>\r\n" +
                                    "           ,<twp_komunikat>\r\n" +
                                    "           ,<twp_komunikatOkno>\r\n" +
                                    "           ,<twp_podatekRyczalt>\r\n" +
                                    ")")
                                    .Replace("<twp_twid>", "@twid")
                                    .Replace("<twp_opis>", "0")
                                    .Replace("<twp_opisukryty>", "0")
                                    .Replace("<twp_prowMechanik>", "0")
                                    .Replace("<twp_prowHandlowiec>", "0")
                                    .Replace("<twp_pole1>", "''")
                                    .Replace("<twp_pole2>", "''")
                                    .Replace("<twp_pole3>", "''")
                                    .Replace("<twp_pole4>", "''")
                                    .Replace("<twp_pole5>", "''")
                                    .Replace("<twp_pole6>", "''")
                                    .Replace("<twp_kodyInne>", "''")
                                    .Replace("<twp_uwagi>", "''")
                                    .Replace("<twp_bazar>", "'Nie'")
                                    .Replace("<twp_komunikat>", "''")
                                    .Replace("<twp_komunikatOkno>", "0")
                                    .Replace("<twp_podatekRyczalt>", "@podatek")
                                    ;
                                cmd.ExecuteNonQuery();
                            }
                            iIleZmian++;
                        }
                        polaczenie.Close();
                        MessageBox.Show("Zmieniono w " + iIleZmian.ToString() + " rekordach.");
                        button3_Click(null, null);
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show("zbiorcze komunikat błędu: " + ex.Message);
            }
        }

        /// <summary>
        /// Only shows the dialog with this rodzaj. Nothing here reads its result or changes the
        /// selected rows.
        /// </summary>
        private void zmieńPodatekRyczałtowyDlaUsługJednorazowychToolStripMenuItem_Click(object sender, EventArgs e) {
            Rabat f = new Rabat();
            f.Location = new Point(System.Windows.Forms.Cursor.Position.X - 160, System.Windows.Forms.Cursor.Position.Y - 110);
            f.rodzaj = "podatek ryczałt Usługa Jednorazowa";
            f.ShowDialog();
        }

        private void ustawJakoNieaktywnyToolStripMenuItem_Click(object sender, EventArgs e) {
            // Allowed only in the standalone mode, and only while btSynchronizuj is hidden.
            // Towary_Load ties that button's visibility to this same mode.
            if(Settings.Default.programWspolpraca != "Tryb samodzielny ValraNex" || btSynchronizuj.Visible != false) {
                MessageBox.Show("Operacje zbiorcze dostępne dla: Tryb samodzielny ValraNex.");
                return;
            }
            try {
                if (MessageBox.Show("Czy zmienić wybrane towary jako nieaktywne?", "Deaktywacja towaru", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                    int iIleRekordow = 0;
                    polaczenie.Open();
                    foreach (DataGridViewRow dr in dgvKH.SelectedRows) {
                        // Any nonzero stock in any warehouse blocks deactivation of that product.
                        SqlDataAdapter da2 = new SqlDataAdapter("select * from v_stan where st_twId = @twid and st_stan <> 0", polaczenie);
                        da2.SelectCommand.Parameters.AddWithValue("@twid", dr.Cells["tw_id"].Value);
                        DataTable dt2 = new DataTable();
                        da2.Fill(dt2);
                        if(dt2.Rows.Count > 0) {
                            // With a single selection, the user is told which warehouse holds
                            // stock and nothing is changed. With several selected, such products
                            // are skipped silently and show up as the gap in the final count.
                            if (dgvKH.SelectedRows.Count == 1) {
                                polaczenie.Close();
                                MessageBox.Show("Towar " + dr.Cells["symbol"].Value.ToString() + " posiada stan na magazynie: " + dt2.Rows[0]["st_mag"].ToString() + "\r\nNie można go deaktywować.");
                                return;
                            }
                            else {
                                continue;
                            }
                        }
                        SqlCommand cmd = new SqlCommand("update nex_wyp__towary set tw_aktywny = 0 where tw_id=@twid", polaczenie);
                        cmd.Parameters.AddWithValue("@twid", dr.Cells["tw_id"].Value);
                        cmd.ExecuteNonQuery();
                        iIleRekordow++;
                    }
                    polaczenie.Close();
                    // For example, 'Deaktywowano: 3 z 5' when two of the five selected products
                    // had stock.
                    MessageBox.Show("Deaktywowano: " + iIleRekordow + " z " + dgvKH.SelectedRows.Count);
                    button3_Click(null, null);
                }
            }
            catch (Exception ex) {
                MessageBox.Show("Deaktywacja towarów: " + ex.Message);
            }
        }

        /// <summary>
        /// odczyt blocks the combo handlers while items and texts are set, so the grid is loaded
        /// only once, at the end.
        /// </summary>
        private void Towary_Load(object sender, EventArgs e) {
            odczyt = true;
            // The sync button is shown in every cooperation mode except the standalone one.
            btSynchronizuj.Visible = Settings.Default.programWspolpraca != "Tryb samodzielny ValraNex";
            // ' Dowolna' stands for "no filter"; tabela turns it into an empty parameter.
            cbgrupa.Items.Add(" Dowolna");
            try {
                SqlDataAdapter da = new SqlDataAdapter("select distinct tw_grupa from nex_wyp__towary where tw_del = 0 and isnull(tw_grupa,'') <> '' order by tw_grupa", polaczenie);
                DataTable dt = new DataTable();
                da.Fill(dt);
                foreach (DataRow dr in dt.Rows) {
                    cbgrupa.Items.Add(dr["tw_grupa"].ToString());
                }
            }
            catch (Exception ex) {
                MessageBox.Show("Grupy towarów: " + ex.Message);
            }
            cbgrupa.Text = " Dowolna";
            // cbBazarGrupa receives only its text here; no items are added to it in this method.
            cbBazarGrupa.Text = " Dowolna";
            cbBranza.Items.Add(" Dowolna");
            cbBranza.Text = " Dowolna";
            // The handlers are re-enabled before the first load.
            odczyt = false;
            tabela("");
        }

        /// <summary>
        /// A reload that keeps the current product selected. Other handlers call it with null
        /// arguments.
        /// </summary>
        private void button3_Click(object sender, EventArgs e) {
            // Without a current row, an empty id is passed, so no row is re-selected.
            tabela(dgvKH.CurrentRow == null ? "" : dgvKH.CurrentRow.Cells["tw_id"].Value.ToString());
        }

        // Loads the list of the active (first tab) or inactive (second tab) products matching the search text and
        // the group and BazarNEX filters; the row of product twId is made current again.
        private void tabela(string twId) {
            // Stock is summed per product over the v_stan rows of warehouse ProgramSymbolZlec.
            // Products with no such rows show 0. The left joins keep products that lack a VAT or
            // parameters row.
            try {
                string sql = "select tw_id, case when tw_rodzaj=2 then 'U' else 'T' end R, tw_symbol Symbol, tw_nazwa Nazwa, tw_opis Opis" +
                    ", isnull(stan,0) Stan, tw_jm JM, tw_cenaNetto Netto, tw_cenaBrutto Brutto, vat_symbol [VAT ], tw_grupa Grupa" +
                    ", twp_kodyInne [Kody inne], twp_uwagi Uwagi, twp_komunikat Komunikat, twp_podatekRyczalt [Podatek ryczałt]" +
                    ", case when isnull(twp_bazar,'Nie') ='Grupa' then (select case when us_wartosc1='' then 'Wszyscy' else us_wartosc1 end from [nex_wyp_ustawienia] where us_id=8912) else isnull(twp_bazar,'Nie') end BazarNEX" +
                    " from nex_wyp__towary left join nex_wyp__sl_vat on tw_vatid=vat_Id" +
                    " left join (select st_twId id, sum(st_stan) stan from v_stan where isnull(st_mag,'') =@magazyn group by st_twId) as stan on tw_id=id" +
                    " left join nex_wyp__towaryParametry on tw_id=twp_twid" +
                    " where tw_del = 0 and tw_aktywny = " + (tabTowary.SelectedIndex == 1 ? "0" : "1") +
                    " and (tw_symbol like @szukaj or tw_nazwa like @szukaj or tw_opis like @szukaj or isnull(twp_kodyInne,'') like @szukaj)" +
                    " and (@grupa = '' or tw_grupa = @grupa) and (@bazar = '' or isnull(twp_bazar,'Nie') = @bazar)" +
                    " order by tw_symbol";
                SqlDataAdapter da = new SqlDataAdapter(sql, polaczenie);
                da.SelectCommand.Parameters.AddWithValue("@magazyn", Settings.Default.ProgramSymbolZlec ?? "");
                // The search text is trimmed and wrapped in %. An empty box gives '%%', which
                // every row matches through the isnull on twp_kodyInne, even when other columns
                // are null.
                da.SelectCommand.Parameters.AddWithValue("@szukaj", "%" + textSzukaj.Text.Trim() + "%");
                // ' Dowolna' becomes '', which the query treats as no filter through @grupa = ''.
                // The BazarNEX filter below works the same way with @bazar.
                da.SelectCommand.Parameters.AddWithValue("@grupa", cbgrupa.Text == " Dowolna" ? "" : cbgrupa.Text);
                da.SelectCommand.Parameters.AddWithValue("@bazar", cbBazarGrupa.Text == " Dowolna" ? "" : cbBazarGrupa.Text);
                DataTable dt = new DataTable();
                da.Fill(dt);
                dgvKH.DataSource = dt;
                // tw_id stays in the data for the handlers to read but is hidden from the user.
                dgvKH.Columns["tw_id"].Visible = false;
                // Makes the row with twId current again. With no match, for example an empty twId,
                // the grid keeps its default current cell.
                foreach (DataGridViewRow dr in dgvKH.Rows) {
                    if (dr.Cells["tw_id"].Value.ToString() == twId) {
                        dgvKH.CurrentCell = dr.Cells["Symbol"];
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show("Towary: " + ex.Message);
            }
        }

        /// <summary>
        /// Opens the options of the current product and then reloads the grid.
        /// </summary>
        private void tBtOpcje_Click(object sender, EventArgs e) {
            if (dgvKH.CurrentRow == null) {
                return;
            }
            towarOpcje f = new towarOpcje();
            f.twId = dgvKH.CurrentRow.Cells["tw_id"].Value.ToString();
            f.ShowDialog();
            button3_Click(null, null);
        }

        private void dgvKH_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // Header clicks arrive with row index -1 and are ignored.
            if (e.RowIndex >= 0) {
                tBtOpcje_Click(null, null);
            }
        }
    }
}
