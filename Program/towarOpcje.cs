/*
 * Loads one product's extra options from a product-parameters table joined with a per-warehouse
 * min/max table, shows them on two tabs, and writes them back in one SQL transaction when the save
 * button is clicked. The caller sets twId before the form is shown, because the Load handler reads
 * with it. Both the Load handler and btZapisz_Click use the connection string and the warehouse
 * symbol ProgramSymbolZlec from the settings, so one product and symbol pair is read and written.
 * Settings also decide which controls stay enabled and what their labels read.
 */
namespace Program
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Edits one product's extra options, identified by twId, for the warehouse symbol taken from
    /// the settings.
    /// </summary>
    public class towarOpcje : Form
    {
        /// <summary>
        /// Only Dispose uses this field, and InitializeComponent never assigns it, so it stays null
        /// unless other code sets it.
        /// </summary>
        private IContainer components;
        private GroupBox gbDodatkowe;
        /// <summary>
        /// These four flags are saved as the digits 1 or 0 and are checked on load only when the
        /// column text is exactly "1".
        /// </summary>
        private CheckBox chHaldlowiecProwizja;
        private CheckBox chMechanikProwizja;
        private CheckBox chWymuszajOpisUkryty;
        private CheckBox chWymuszajOpis;
        /// <summary>
        /// InitializeComponent wires its Click event to btZapisz_Click.
        /// </summary>
        public Button btZapisz;
        private Label label3;
        /// <summary>
        /// In non-standard mode the six laTwPole labels take their captions from settings, and the
        /// designer's caption is only a placeholder.
        /// </summary>
        private Label laTwPole1;
        private TextBox textTwPole1;
        private Label laTwPole2;
        private TextBox textTwPole2;
        private Label laTwPole6;
        private TextBox textTwPole6;
        private Label laTwPole5;
        private TextBox textTwPole5;
        private Label laTwPole4;
        private TextBox textTwPole4;
        private Label laTwPole3;
        private TextBox textTwPole3;
        private Label label20;
        /// <summary>
        /// Both boxes show three decimals and are saved to the per-warehouse table under the
        /// current symbol, not to the product row.
        /// </summary>
        private NumericUpDown nrMax;
        private Label label19;
        private NumericUpDown nrMin;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        public TextBox textUwagi;
        private Label label22;
        public TextBox textKodyInne;
        private Label label21;
        /// <summary>
        /// The designer sets this box to DropDownList with three items, and its Text is saved as
        /// shown, without trimming.
        /// </summary>
        private ComboBox cbBazar;
        private Label label15;
        public TextBox textKomunikat;
        private Label label25;
        private CheckBox chKomunikatOkno;
        private CheckBox chLiczCzasRezerwacji;
        private Label label1;
        /// <summary>
        /// It shows one decimal place, and the save handler formats it with "0.0" to match.
        /// </summary>
        private NumericUpDown nrPodatekRyczalt;
        /// <summary>
        /// Set by the caller before the form is shown; null is treated as an empty id.
        /// </summary>
        public string twId = "";

        /// <summary>
        /// Only builds the controls; the database is read later, when the Load event fires.
        /// </summary>
        public towarOpcje()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds one T-SQL batch that opens a transaction, deletes the old rows, inserts new ones
        /// and commits. Checkbox states and numbers are written into the SQL text, while ids and
        /// free text go in as parameters. It then runs the batch, closes the connection and closes
        /// the form. For example, a checked chWymuszajOpis gives "True", which is written as 1.
        /// </summary>
        private void btZapisz_Click(object sender, EventArgs e)
        {
            string cmdText = " begin transaction begin try  ";
            // All parameter rows of the product are removed first, so the insert below leaves
            // exactly one row per product.
            cmdText = cmdText + " delete from nex_wyp__towaryParametry where twp_twid =@twId";
            // Only this warehouse's min/max row is replaced; rows for other warehouse symbols of
            // the same product stay.
            cmdText = cmdText + " delete from nex_wyp__towaryParametryMag where twpm_magSymb=@magSymb and twpm_twid =@twId";
            // The column list and the values list each hold 18 entries in the same order, so
            // adding a column means adding its value at the same position. The tax rate shows the
            // culture fix: 8.5 formats as "8,5" under a comma-decimal culture and is written as
            // 8.5.
            cmdText = cmdText + " insert into nex_wyp__towaryParametry (twp_twid,twp_opis,twp_opisukryty,twp_prowMechanik,twp_prowHandlowiec, twp_pole1, twp_pole2, twp_pole3, twp_pole4, twp_pole5,twp_pole6,twp_kodyInne,twp_uwagi,twp_bazar,twp_komunikat,twp_komunikatOkno,twp_liczCzas,twp_podatekRyczalt) \r\nvalues (@twId," +
                this.chWymuszajOpis.Checked.ToString().Replace("True", "1").Replace("False", "0") +
                "," + this.chWymuszajOpisUkryty.Checked.ToString().Replace("True", "1").Replace("False", "0") +
                "," + this.chMechanikProwizja.Checked.ToString().Replace("True", "1").Replace("False", "0") +
                "," + this.chHaldlowiecProwizja.Checked.ToString().Replace("True", "1").Replace("False", "0") +
                ",@pole1,@pole2,@pole3,@pole4,@pole5,@pole6,@kodyInne,@uwagi,@bazar,@komunikat," +
                this.chKomunikatOkno.Checked.ToString().Replace("True", "1").Replace("False", "0") +
                "," + this.chLiczCzasRezerwacji.Checked.ToString().Replace("True", "1").Replace("False", "0") +
                "," + this.nrPodatekRyczalt.Value.ToString("0.0").Replace(",", ".").Replace(" ", "") +
                ")   ";

            // Same culture fix as the tax rate: 12.5 gives "12,500", which is written as 12.500.
            cmdText = cmdText + " insert into nex_wyp__towaryParametryMag (twpm_twid,twpm_magSymb,twpm_min,twpm_max) values (@twId,@magSymb," + this.nrMin.Value.ToString("0.000").Replace(",", ".").Replace(" ", "") + "," + this.nrMax.Value.ToString("0.000").Replace(",", ".").Replace(" ", "") + ")";
            // Errors raised inside the TRY block are handled by the CATCH, which rolls back and
            // returns, so both tables keep their earlier rows and the form still closes without a
            // message.
            cmdText += " end try     begin catch     rollback transaction    return     end catch  commit transaction ";
            // If ExecuteNonQuery throws, the exception leaves this handler before either Close
            // call, so the form stays open.
            SqlConnection selectConnection = new SqlConnection(global::Program.Properties.Settings.Default.connectString);
            selectConnection.Open();
            SqlCommand command = new SqlCommand(cmdText, selectConnection);
            command.Parameters.AddWithValue("@twId", twId ?? "");
            // A null symbol is stored as an empty string, which the load query matches through
            // isnull(twpm_magSymb,'').
            command.Parameters.AddWithValue("@magSymb", global::Program.Properties.Settings.Default.ProgramSymbolZlec ?? "");
            // Text fields are trimmed before saving, so a value of only spaces is stored as an
            // empty string.
            command.Parameters.AddWithValue("@pole1", this.textTwPole1.Text.Trim());
            command.Parameters.AddWithValue("@pole2", this.textTwPole2.Text.Trim());
            command.Parameters.AddWithValue("@pole3", this.textTwPole3.Text.Trim());
            command.Parameters.AddWithValue("@pole4", this.textTwPole4.Text.Trim());
            command.Parameters.AddWithValue("@pole5", this.textTwPole5.Text.Trim());
            command.Parameters.AddWithValue("@pole6", this.textTwPole6.Text.Trim());
            command.Parameters.AddWithValue("@kodyInne", this.textKodyInne.Text.Trim());
            command.Parameters.AddWithValue("@uwagi", this.textUwagi.Text.Trim());
            // Not trimmed, because the value comes from the fixed item list.
            command.Parameters.AddWithValue("@bazar", this.cbBazar.Text);
            command.Parameters.AddWithValue("@komunikat", this.textKomunikat.Text.Trim());
            command.ExecuteNonQuery();
            selectConnection.Close();
            base.Close();
        }

        /// <summary>
        /// Disposes the container when present, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls. The first tab holds the flags, the six custom fields,
        /// min/max and the tax rate, and the second tab holds related codes, notes and the message.
        /// It also wires the save button and the Load event. label3 starts hidden and is shown only
        /// in standard mode.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::Program.towarOpcje));
            this.gbDodatkowe = new GroupBox();
            this.chLiczCzasRezerwacji = new CheckBox();
            this.cbBazar = new ComboBox();
            this.label15 = new Label();
            this.label20 = new Label();
            this.nrMax = new NumericUpDown();
            this.label19 = new Label();
            this.nrMin = new NumericUpDown();
            this.laTwPole1 = new Label();
            this.textTwPole1 = new TextBox();
            this.laTwPole2 = new Label();
            this.chWymuszajOpis = new CheckBox();
            this.chWymuszajOpisUkryty = new CheckBox();
            this.textTwPole2 = new TextBox();
            this.chMechanikProwizja = new CheckBox();
            this.laTwPole6 = new Label();
            this.chHaldlowiecProwizja = new CheckBox();
            this.textTwPole6 = new TextBox();
            this.laTwPole5 = new Label();
            this.textTwPole5 = new TextBox();
            this.laTwPole4 = new Label();
            this.textTwPole4 = new TextBox();
            this.laTwPole3 = new Label();
            this.textTwPole3 = new TextBox();
            this.btZapisz = new Button();
            this.label3 = new Label();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.textKomunikat = new TextBox();
            this.label25 = new Label();
            this.chKomunikatOkno = new CheckBox();
            this.textUwagi = new TextBox();
            this.label22 = new Label();
            this.textKodyInne = new TextBox();
            this.label21 = new Label();
            this.nrPodatekRyczalt = new NumericUpDown();
            this.label1 = new Label();
            this.gbDodatkowe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMin)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrPodatekRyczalt)).BeginInit();
            this.SuspendLayout();
            // 
            // gbDodatkowe
            // 
            this.gbDodatkowe.Controls.Add(this.label1);
            this.gbDodatkowe.Controls.Add(this.nrPodatekRyczalt);
            this.gbDodatkowe.Controls.Add(this.chLiczCzasRezerwacji);
            this.gbDodatkowe.Controls.Add(this.cbBazar);
            this.gbDodatkowe.Controls.Add(this.label15);
            this.gbDodatkowe.Controls.Add(this.label20);
            this.gbDodatkowe.Controls.Add(this.nrMax);
            this.gbDodatkowe.Controls.Add(this.label19);
            this.gbDodatkowe.Controls.Add(this.nrMin);
            this.gbDodatkowe.Controls.Add(this.laTwPole1);
            this.gbDodatkowe.Controls.Add(this.textTwPole1);
            this.gbDodatkowe.Controls.Add(this.laTwPole2);
            this.gbDodatkowe.Controls.Add(this.chWymuszajOpis);
            this.gbDodatkowe.Controls.Add(this.chWymuszajOpisUkryty);
            this.gbDodatkowe.Controls.Add(this.textTwPole2);
            this.gbDodatkowe.Controls.Add(this.chMechanikProwizja);
            this.gbDodatkowe.Controls.Add(this.laTwPole6);
            this.gbDodatkowe.Controls.Add(this.chHaldlowiecProwizja);
            this.gbDodatkowe.Controls.Add(this.textTwPole6);
            this.gbDodatkowe.Controls.Add(this.laTwPole5);
            this.gbDodatkowe.Controls.Add(this.textTwPole5);
            this.gbDodatkowe.Controls.Add(this.laTwPole4);
            this.gbDodatkowe.Controls.Add(this.textTwPole4);
            this.gbDodatkowe.Controls.Add(this.laTwPole3);
            this.gbDodatkowe.Controls.Add(this.textTwPole3);
            this.gbDodatkowe.Location = new System.Drawing.Point(6, 6);
            this.gbDodatkowe.Name = "gbDodatkowe";
            this.gbDodatkowe.Size = new System.Drawing.Size(387, 434);
            this.gbDodatkowe.TabIndex = 15;
            this.gbDodatkowe.TabStop = false;
            this.gbDodatkowe.Text = "Dodatkowe";
            // 
            // chLiczCzasRezerwacji
            // 
            this.chLiczCzasRezerwacji.AutoSize = true;
            this.chLiczCzasRezerwacji.ForeColor = System.Drawing.Color.Navy;
            this.chLiczCzasRezerwacji.Location = new System.Drawing.Point(237, 362);
            this.chLiczCzasRezerwacji.Name = "chLiczCzasRezerwacji";
            this.chLiczCzasRezerwacji.Size = new Size(147, 17);
            this.chLiczCzasRezerwacji.TabIndex = 229;
            this.chLiczCzasRezerwacji.Text = "Licz czas w rezerwacjach";
            this.chLiczCzasRezerwacji.UseVisualStyleBackColor = true;
            // 
            // cbBazar
            // 
            this.cbBazar.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBazar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbBazar.ForeColor = System.Drawing.Color.Navy;
            this.cbBazar.FormattingEnabled = true;
            this.cbBazar.Items.AddRange(new object[] { "Nie", "Grupa", "Wszyscy" });
            this.cbBazar.Location = new System.Drawing.Point(299, 337);
            this.cbBazar.Name = "cbBazar";
            this.cbBazar.Size = new Size(82, 21);
            this.cbBazar.TabIndex = 228;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label15.ForeColor = System.Drawing.Color.Navy;
            this.label15.Location = new System.Drawing.Point(234, 340);
            this.label15.Name = "label15";
            this.label15.Size = new Size(59, 13);
            this.label15.TabIndex = 227;
            this.label15.Text = "BazarNEX:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Green;
            this.label20.Location = new System.Drawing.Point(6, 314);
            this.label20.Name = "label20";
            this.label20.Size = new Size(160, 13);
            this.label20.TabIndex = 225;
            this.label20.Text = "Stan maksymalny dla magazynu:";
            // 
            // nrMax
            // 
            this.nrMax.DecimalPlaces = 3;
            this.nrMax.ForeColor = System.Drawing.Color.Green;
            this.nrMax.Location = new System.Drawing.Point(299, 312);
            this.nrMax.Maximum = new decimal(new int[] { 1215752191, 23, 0, 131072 });
            this.nrMax.Name = "nrMax";
            this.nrMax.Size = new Size(82, 20);
            this.nrMax.TabIndex = 226;
            this.nrMax.TextAlign = HorizontalAlignment.Right;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Red;
            this.label19.Location = new System.Drawing.Point(6, 289);
            this.label19.Name = "label19";
            this.label19.Size = new Size(148, 13);
            this.label19.TabIndex = 223;
            this.label19.Text = "Stan minimalny dla magazynu:";
            // 
            // nrMin
            // 
            this.nrMin.DecimalPlaces = 3;
            this.nrMin.ForeColor = System.Drawing.Color.Red;
            this.nrMin.Location = new System.Drawing.Point(299, 287);
            this.nrMin.Maximum = new decimal(new int[] { 1215752191, 23, 0, 131072 });
            this.nrMin.Name = "nrMin";
            this.nrMin.Size = new Size(82, 20);
            this.nrMin.TabIndex = 224;
            this.nrMin.TextAlign = HorizontalAlignment.Right;
            // 
            // laTwPole1
            // 
            this.laTwPole1.AutoSize = true;
            this.laTwPole1.ForeColor = System.Drawing.Color.Navy;
            this.laTwPole1.Location = new System.Drawing.Point(6, 0x10);
            this.laTwPole1.Name = "laTwPole1";
            this.laTwPole1.Size = new System.Drawing.Size(0x4d, 13);
            this.laTwPole1.TabIndex = 0xde;
            this.laTwPole1.Text = "Kod kreskowy:";
            // 
            // textTwPole1
            // 
            this.textTwPole1.BackColor = System.Drawing.Color.Azure;
            this.textTwPole1.Location = new System.Drawing.Point(0x1c, 0x20);
            this.textTwPole1.MaxLength = 100;
            this.textTwPole1.Name = "textTwPole1";
            this.textTwPole1.Size = new Size(0x161, 20);
            this.textTwPole1.TabIndex = 0xdd;
            // 
            // laTwPole2
            // 
            this.laTwPole2.AutoSize = true;
            this.laTwPole2.ForeColor = System.Drawing.Color.Navy;
            this.laTwPole2.Location = new System.Drawing.Point(6, 0x37);
            this.laTwPole2.Name = "laTwPole2";
            this.laTwPole2.Size = new System.Drawing.Size(0x4d, 13);
            this.laTwPole2.TabIndex = 220;
            this.laTwPole2.Text = "Kod kreskowy:";
            // 
            // chWymuszajOpis
            // 
            this.chWymuszajOpis.AutoSize = true;
            this.chWymuszajOpis.ForeColor = System.Drawing.Color.Navy;
            this.chWymuszajOpis.Location = new System.Drawing.Point(9, 339);
            this.chWymuszajOpis.Name = "chWymuszajOpis";
            this.chWymuszajOpis.Size = new Size(0xb7, 17);
            this.chWymuszajOpis.TabIndex = 199;
            this.chWymuszajOpis.Text = "Wymuszaj \"Opis nasz\" do pozycji";
            this.chWymuszajOpis.UseVisualStyleBackColor = true;
            // 
            // chWymuszajOpisUkryty
            // 
            this.chWymuszajOpisUkryty.AutoSize = true;
            this.chWymuszajOpisUkryty.ForeColor = System.Drawing.Color.Navy;
            this.chWymuszajOpisUkryty.Location = new System.Drawing.Point(9, 0x16a);
            this.chWymuszajOpisUkryty.Name = "chWymuszajOpisUkryty";
            this.chWymuszajOpisUkryty.Size = new Size(0xbd, 17);
            this.chWymuszajOpisUkryty.TabIndex = 200;
            this.chWymuszajOpisUkryty.Text = "Wymuszaj \"Opis ukryty\" do pozycji";
            this.chWymuszajOpisUkryty.UseVisualStyleBackColor = true;
            // 
            // textTwPole2
            // 
            this.textTwPole2.BackColor = System.Drawing.Color.Azure;
            this.textTwPole2.Location = new System.Drawing.Point(0x1c, 0x47);
            this.textTwPole2.MaxLength = 100;
            this.textTwPole2.Name = "textTwPole2";
            this.textTwPole2.Size = new Size(0x161, 20);
            this.textTwPole2.TabIndex = 0xdb;
            // 
            // chMechanikProwizja
            // 
            this.chMechanikProwizja.AutoSize = true;
            this.chMechanikProwizja.ForeColor = System.Drawing.Color.Navy;
            this.chMechanikProwizja.Location = new System.Drawing.Point(9, 0x181);
            this.chMechanikProwizja.Name = "chMechanikProwizja";
            this.chMechanikProwizja.Size = new Size(182, 17);
            this.chMechanikProwizja.TabIndex = 0xc9;
            this.chMechanikProwizja.Text = "Nie naliczaj prowizji mechanikowi";
            this.chMechanikProwizja.UseVisualStyleBackColor = true;
            // 
            // laTwPole6
            // 
            this.laTwPole6.AutoSize = true;
            this.laTwPole6.ForeColor = System.Drawing.Color.Navy;
            this.laTwPole6.Location = new System.Drawing.Point(6, 0xd3);
            this.laTwPole6.Name = "laTwPole6";
            this.laTwPole6.Size = new System.Drawing.Size(0x4d, 13);
            this.laTwPole6.TabIndex = 0xda;
            this.laTwPole6.Text = "Kod kreskowy:";
            // 
            // chHaldlowiecProwizja
            // 
            this.chHaldlowiecProwizja.AutoSize = true;
            this.chHaldlowiecProwizja.ForeColor = System.Drawing.Color.Navy;
            this.chHaldlowiecProwizja.Location = new System.Drawing.Point(9, 0x198);
            this.chHaldlowiecProwizja.Name = "chHaldlowiecProwizja";
            this.chHaldlowiecProwizja.Size = new Size(0xb6, 17);
            this.chHaldlowiecProwizja.TabIndex = 0xca;
            this.chHaldlowiecProwizja.Text = "Nie naliczaj prowizji handlowcowi";
            this.chHaldlowiecProwizja.UseVisualStyleBackColor = true;
            // 
            // textTwPole6
            // 
            this.textTwPole6.BackColor = System.Drawing.Color.Azure;
            this.textTwPole6.Location = new System.Drawing.Point(0x1c, 0xe3);
            this.textTwPole6.MaxLength = 100;
            this.textTwPole6.Name = "textTwPole6";
            this.textTwPole6.Size = new Size(0x161, 20);
            this.textTwPole6.TabIndex = 0xd9;
            // 
            // laTwPole5
            // 
            this.laTwPole5.AutoSize = true;
            this.laTwPole5.ForeColor = System.Drawing.Color.Navy;
            this.laTwPole5.Location = new System.Drawing.Point(6, 0xac);
            this.laTwPole5.Name = "laTwPole5";
            this.laTwPole5.Size = new System.Drawing.Size(0x4d, 13);
            this.laTwPole5.TabIndex = 0xd8;
            this.laTwPole5.Text = "Kod kreskowy:";
            // 
            // textTwPole5
            // 
            this.textTwPole5.BackColor = System.Drawing.Color.Azure;
            this.textTwPole5.Location = new System.Drawing.Point(0x1c, 0xbc);
            this.textTwPole5.MaxLength = 100;
            this.textTwPole5.Name = "textTwPole5";
            this.textTwPole5.Size = new Size(0x161, 20);
            this.textTwPole5.TabIndex = 0xd7;
            // 
            // laTwPole4
            // 
            this.laTwPole4.AutoSize = true;
            this.laTwPole4.ForeColor = System.Drawing.Color.Navy;
            this.laTwPole4.Location = new System.Drawing.Point(6, 0x85);
            this.laTwPole4.Name = "laTwPole4";
            this.laTwPole4.Size = new System.Drawing.Size(0x4d, 13);
            this.laTwPole4.TabIndex = 0xd6;
            this.laTwPole4.Text = "Kod kreskowy:";
            // 
            // textTwPole4
            // 
            this.textTwPole4.BackColor = System.Drawing.Color.Azure;
            this.textTwPole4.Location = new System.Drawing.Point(0x1c, 0x95);
            this.textTwPole4.MaxLength = 100;
            this.textTwPole4.Name = "textTwPole4";
            this.textTwPole4.Size = new Size(0x161, 20);
            this.textTwPole4.TabIndex = 0xd5;
            // 
            // laTwPole3
            // 
            this.laTwPole3.AutoSize = true;
            this.laTwPole3.ForeColor = System.Drawing.Color.Navy;
            this.laTwPole3.Location = new System.Drawing.Point(6, 0x5e);
            this.laTwPole3.Name = "laTwPole3";
            this.laTwPole3.Size = new System.Drawing.Size(0x4d, 13);
            this.laTwPole3.TabIndex = 0xd4;
            this.laTwPole3.Text = "Kod kreskowy:";
            // 
            // textTwPole3
            // 
            this.textTwPole3.BackColor = System.Drawing.Color.Azure;
            this.textTwPole3.Location = new System.Drawing.Point(0x1c, 110);
            this.textTwPole3.MaxLength = 100;
            this.textTwPole3.Name = "textTwPole3";
            this.textTwPole3.Size = new Size(0x161, 20);
            this.textTwPole3.TabIndex = 0xd3;
            // 
            // btZapisz
            // 
            this.btZapisz.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btZapisz.FlatStyle = FlatStyle.Flat;
            this.btZapisz.Location = new System.Drawing.Point(334, 0x1de);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new Size(0x4b, 0x17);
            this.btZapisz.TabIndex = 0x10;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = false;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(7, 0x1e3);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x94, 13);
            this.label3.TabIndex = 0x11;
            this.label3.Text = "Opcja dostępna w wersji PRO";
            this.label3.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(6, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(0x197, 0x1d5);
            this.tabControl1.TabIndex = 0x12;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gbDodatkowe);
            this.tabPage1.Location = new System.Drawing.Point(4, 0x16);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(0x187, 0x1bb);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Dodatkowe";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.textKomunikat);
            this.tabPage2.Controls.Add(this.label25);
            this.tabPage2.Controls.Add(this.chKomunikatOkno);
            this.tabPage2.Controls.Add(this.textUwagi);
            this.tabPage2.Controls.Add(this.label22);
            this.tabPage2.Controls.Add(this.textKodyInne);
            this.tabPage2.Controls.Add(this.label21);
            this.tabPage2.Location = new System.Drawing.Point(4, 0x16);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(0x187, 0x19d);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Inne";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // textKomunikat
            // 
            this.textKomunikat.BackColor = System.Drawing.Color.Azure;
            this.textKomunikat.Location = new System.Drawing.Point(3, 0x107);
            this.textKomunikat.MaxLength = 0x456;
            this.textKomunikat.Multiline = true;
            this.textKomunikat.Name = "textKomunikat";
            this.textKomunikat.ScrollBars = ScrollBars.Both;
            this.textKomunikat.Size = new Size(0x185, 0x48);
            this.textKomunikat.TabIndex = 0xd5;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.ForeColor = System.Drawing.Color.Navy;
            this.label25.Location = new System.Drawing.Point(4, 0xf7);
            this.label25.Name = "label25";
            this.label25.Size = new Size(0x75, 13);
            this.label25.TabIndex = 0xd6;
            this.label25.Text = "Komunikat po wyborze:";
            // 
            // chKomunikatOkno
            // 
            this.chKomunikatOkno.AutoSize = true;
            this.chKomunikatOkno.CheckAlign = ContentAlignment.MiddleRight;
            this.chKomunikatOkno.ForeColor = System.Drawing.Color.Navy;
            this.chKomunikatOkno.Location = new System.Drawing.Point(0x8a, 0xf5);
            this.chKomunikatOkno.Name = "chKomunikatOkno";
            this.chKomunikatOkno.Size = new Size(0x102, 0x11);
            this.chKomunikatOkno.TabIndex = 0xd7;
            this.chKomunikatOkno.Text = "Wyświetl okno z komunikatem (domyślnie dymek)\r\n";
            this.chKomunikatOkno.UseVisualStyleBackColor = true;
            // 
            // textUwagi
            // 
            this.textUwagi.BackColor = System.Drawing.Color.Azure;
            this.textUwagi.Location = new System.Drawing.Point(3, 0x8e);
            this.textUwagi.MaxLength = 0x456;
            this.textUwagi.Multiline = true;
            this.textUwagi.Name = "textUwagi";
            this.textUwagi.ScrollBars = ScrollBars.Both;
            this.textUwagi.Size = new Size(0x185, 0x58);
            this.textUwagi.TabIndex = 15;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Navy;
            this.label22.Location = new System.Drawing.Point(4, 0x7e);
            this.label22.Name = "label22";
            this.label22.Size = new Size(40, 13);
            this.label22.TabIndex = 0x10;
            this.label22.Text = "Uwagi:";
            // 
            // textKodyInne
            // 
            this.textKodyInne.BackColor = System.Drawing.Color.Azure;
            this.textKodyInne.Location = new System.Drawing.Point(3, 0x19);
            this.textKodyInne.MaxLength = 0x456;
            this.textKodyInne.Multiline = true;
            this.textKodyInne.Name = "textKodyInne";
            this.textKodyInne.ScrollBars = ScrollBars.Both;
            this.textKodyInne.Size = new Size(0x185, 0x58);
            this.textKodyInne.TabIndex = 13;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = System.Drawing.Color.Navy;
            this.label21.Location = new System.Drawing.Point(4, 9);
            this.label21.Name = "label21";
            this.label21.Size = new Size(0x58, 13);
            this.label21.TabIndex = 14;
            this.label21.Text = "Kody powiązane:";
            // 
            // nrPodatekRyczalt
            // 
            this.nrPodatekRyczalt.DecimalPlaces = 1;
            this.nrPodatekRyczalt.ForeColor = System.Drawing.Color.Black;
            this.nrPodatekRyczalt.Location = new System.Drawing.Point(299, 0x105);
            this.nrPodatekRyczalt.Maximum = new decimal(new int[] { 0x270f, 0, 0, 131072 });
            this.nrPodatekRyczalt.Name = "nrPodatekRyczalt";
            this.nrPodatekRyczalt.Size = new Size(82, 20);
            this.nrPodatekRyczalt.TabIndex = 230;
            this.nrPodatekRyczalt.TextAlign = HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(6, 0x107);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0xa0, 13);
            this.label1.TabIndex = 0xe7;
            this.label1.Text = "Stawka podatku Ryczałtowego:";
            // 
            // towarOpcje
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(0xd9, 0xe7, 0xf7);
            this.ClientSize = new Size(0x1a2, 0x1fc);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btZapisz);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "towarOpcje";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Opcje dodatkowe - Towar";
            this.Load += new System.EventHandler(this.towarOpcje_Load);
            this.gbDodatkowe.ResumeLayout(false);
            this.gbDodatkowe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMin)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrPodatekRyczalt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Sets defaults, adjusts a checkbox caption, reads one joined row, fills each control in
        /// its own try block, and then enables or disables controls according to the settings.
        /// </summary>
        private void towarOpcje_Load(object sender, EventArgs e)
        {
            // Default shown before the query; the read-back value replaces it when present.
            cbBazar.Text = "Nie";
            // For example, "Nie naliczaj prowizji mechanikowi" becomes "...serwisantowi" here, and
            // then "...prowadzączemu" unless programWybrany is "SerwisGT".
            if (global::Program.Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia")
            {
                // Order matters: the second replace only finds "serwisantowi" after this first one
                // has inserted it.
                chMechanikProwizja.Text = chMechanikProwizja.Text.Replace("mechanikowi", "serwisantowi");
                if (global::Program.Properties.Settings.Default.programWybrany != "SerwisGT")
                { chMechanikProwizja.Text = chMechanikProwizja.Text.Replace("serwisantowi", "prowadzączemu"); }
            }

            SqlConnection connection = new SqlConnection(global::Program.Properties.Settings.Default.connectString);
            connection.Open();
            // The left join still returns the product row when this warehouse has no min/max row;
            // twpm_min and twpm_max are then DBNull.
            SqlDataAdapter adapter = new SqlDataAdapter("select * from  [nex_wyp__towaryParametry] left join nex_wyp__towaryParametryMag on twp_twid= twpm_twid and isnull(twpm_magSymb,'')=@magSymb where twp_twid=@twId ", connection);
            adapter.SelectCommand.Parameters.AddWithValue("@magSymb", global::Program.Properties.Settings.Default.ProgramSymbolZlec ?? "");
            adapter.SelectCommand.Parameters.AddWithValue("@twId", twId ?? "");
            DataTable dataSet = new DataTable();
            // Only Rows[0] is read below, so any further rows returned by the join are ignored.
            adapter.Fill(dataSet);
            connection.Close();

            // With no product row, Rows[0] throws, and every block below falls back to its
            // default.
            try
            {
                // Each column is read in its own try, so a failure on one column leaves the others
                // filled; a DBNull gives "", which is not "1", so the box stays unchecked.
                if (dataSet.Rows[0]["twp_opis"].ToString() == "1")
                { chWymuszajOpis.Checked = true; }
                else
                { chWymuszajOpis.Checked = false; }
            }
            catch { chWymuszajOpis.Checked = false; }
            // Whatever twp_bazar holds is assigned as Text; the catch only handles a missing row
            // or column.
            try { cbBazar.Text = dataSet.Rows[0]["twp_bazar"].ToString(); } catch { cbBazar.Text = "Nie"; }
            try
            {
                if (dataSet.Rows[0]["twp_opisukryty"].ToString() == "1")
                { chWymuszajOpisUkryty.Checked = true; }
                else
                { chWymuszajOpisUkryty.Checked = false; }
            }
            catch { chWymuszajOpisUkryty.Checked = false; }
            try
            {
                if (dataSet.Rows[0]["twp_prowMechanik"].ToString() == "1")
                { chMechanikProwizja.Checked = true; }
                else
                { chMechanikProwizja.Checked = false; }
            }
            catch { chMechanikProwizja.Checked = false; }
            try
            {
                if (dataSet.Rows[0]["twp_prowHandlowiec"].ToString() == "1")
                { chHaldlowiecProwizja.Checked = true; }
                else
                { chHaldlowiecProwizja.Checked = false; }
            }
            catch { chHaldlowiecProwizja.Checked = false; }
            // All six fields share one try, so a failure on an earlier field stops the later ones
            // from loading, and those keep their designer text, which is empty.
            try
            {
                textTwPole1.Text = dataSet.Rows[0]["twp_pole1"].ToString();
                textTwPole2.Text = dataSet.Rows[0]["twp_pole2"].ToString();
                textTwPole3.Text = dataSet.Rows[0]["twp_pole3"].ToString();
                textTwPole4.Text = dataSet.Rows[0]["twp_pole4"].ToString();
                textTwPole5.Text = dataSet.Rows[0]["twp_pole5"].ToString();
                textTwPole6.Text = dataSet.Rows[0]["twp_pole6"].ToString();
            }
            catch { }

            try { textKodyInne.Text = dataSet.Rows[0]["twp_kodyInne"].ToString(); textUwagi.Text = dataSet.Rows[0]["twp_uwagi"].ToString(); } catch { }
            try { textKomunikat.Text = dataSet.Rows[0]["twp_komunikat"].ToString(); } catch { }
            // These two flags are compared with "True", the text a bool column gives; the flags
            // above are compared with "1".
            try { if (dataSet.Rows[0]["twp_komunikatOkno"].ToString() == "True") { chKomunikatOkno.Checked = true; } else { chKomunikatOkno.Checked = false; } } catch { }
            try { if (dataSet.Rows[0]["twp_liczCzas"].ToString() == "True") { chLiczCzasRezerwacji.Checked = true; } else { chLiczCzasRezerwacji.Checked = false; } } catch { }
            // An empty or non-numeric value, or one above Maximum (99.99 here, 999999999.99 for
            // min/max), throws and resets the field to 0.
            try { nrPodatekRyczalt.Value = Convert.ToDecimal(dataSet.Rows[0]["twp_podatekRyczalt"].ToString()); } catch { nrPodatekRyczalt.Value = 0; }
            try { nrMin.Value = Convert.ToDecimal(dataSet.Rows[0]["twpm_min"].ToString()); } catch { nrMin.Value = 0; }
            try { nrMax.Value = Convert.ToDecimal(dataSet.Rows[0]["twpm_max"].ToString()); } catch { nrMax.Value = 0; }

            // Disabled controls keep their loaded values, and the save handler still writes them.
            if (global::Program.Properties.Settings.Default.programStandard == true)
            {
                // Standard mode locks only the flags, the six fields and min/max. The tax rate,
                // the bazar box and everything on the second tab stay editable.
                chWymuszajOpis.Enabled = false;
                chWymuszajOpisUkryty.Enabled = false;
                chMechanikProwizja.Enabled = false;
                chHaldlowiecProwizja.Enabled = false;
                textTwPole1.Enabled = false;
                textTwPole2.Enabled = false;
                textTwPole3.Enabled = false;
                textTwPole4.Enabled = false;
                textTwPole5.Enabled = false;
                textTwPole6.Enabled = false;
                nrMax.Enabled = false;
                nrMin.Enabled = false;
                label3.Visible = true;


            }
            else
            {
                // Each of the six labels is handled the same way, with its caption taken from the
                // matching setting, twPole1 to twPole6.
                laTwPole1.Text = global::Program.Properties.Settings.Default.twPole1;
                // An empty label setting disables the field; any text it already holds is still
                // saved.
                if (laTwPole1.Text == "")
                {
                    textTwPole1.Enabled = false;
                    laTwPole1.Text = "Pole 1 nieużywane";
                }
                laTwPole2.Text = global::Program.Properties.Settings.Default.twPole2;
                if (laTwPole2.Text == "")
                {
                    textTwPole2.Enabled = false;
                    laTwPole2.Text = "Pole 2 nieużywane";
                }
                laTwPole3.Text = global::Program.Properties.Settings.Default.twPole3;
                if (laTwPole3.Text == "")
                {
                    textTwPole3.Enabled = false;
                    laTwPole3.Text = "Pole 3 nieużywane";
                }
                laTwPole4.Text = global::Program.Properties.Settings.Default.twPole4;
                if (laTwPole4.Text == "")
                {
                    textTwPole4.Enabled = false;
                    laTwPole4.Text = "Pole 4 nieużywane";
                }
                laTwPole5.Text = global::Program.Properties.Settings.Default.twPole5;
                if (laTwPole5.Text == "")
                {
                    textTwPole5.Enabled = false;
                    laTwPole5.Text = "Pole 5 nieużywane";
                }
                laTwPole6.Text = global::Program.Properties.Settings.Default.twPole6;
                if (laTwPole6.Text == "")
                {
                    textTwPole6.Enabled = false;
                    laTwPole6.Text = "Pole 6 nieużywane";
                }
            }

        }
    }
}
