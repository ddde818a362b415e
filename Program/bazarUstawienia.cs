/*
 * A modal dialog that reads one settings row on Load, shows it in four text boxes and a number
 * box, and on save replaces that row with the edited values. The warehouse key is fixed in the
 * constructor, before Load runs. Loading, deleting and inserting all get their key parameters from
 * polecenie, so they always address the same row. A database error only shows a message box, and
 * the form stays open.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Program.Properties;

namespace Program
{
    /// <summary>
    /// Ustawienia BazarNEX (stopka ofert): firma, sprzedawca, telefon, e-mail i branża, zapisane w nex_wyp__BazarNex
    /// dla przeznaczenia programu, NIP-u i magazynu, tych samych, według których czyta je Towary. Po zapisie
    /// DialogResult = OK.
    /// </summary>
    public class bazarUstawienia : Form
    {
        TextBox textKomp, textSprzedawca, textTel, textEmail;
        NumericUpDown nrBranza;
        Button btZapisz, btAnuluj;
        string magazyn = Settings.Default.ProgramSymbolZlec;

        public bazarUstawienia()
        {
            Text = "BazarNEX ustawienia";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 210);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            BackColor = Color.FromArgb(217, 231, 247);

            textKomp = new TextBox { Location = new Point(110, 12), Width = 298 };
            textSprzedawca = new TextBox { Location = new Point(110, 42), Width = 298 };
            textTel = new TextBox { Location = new Point(110, 72), Width = 298 };
            textEmail = new TextBox { Location = new Point(110, 102), Width = 298 };
            // Minimum stays at the default 0, so the range is 0 to 9999. A stored branch number
            // outside that range makes the Value assignment in Load throw, and the catch there
            // reports it.
            nrBranza = new NumericUpDown { Location = new Point(110, 132), Width = 80, Maximum = 9999 };
            btZapisz = new Button { Text = "Zapisz", Location = new Point(222, 170), Size = new Size(90, 28) };
            btAnuluj = new Button { Text = "Anuluj", Location = new Point(318, 170), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            string[] etykiety = { "Firma:", "Sprzedawca:", "Telefon:", "E-mail:", "Branża:" };
            for (int i = 0; i < etykiety.Length; i++)
            {
                // Each label sits 3 px below its input row, which keeps the text aligned. For
                // example, i = 4 gives y = 135 against the number box at 132.
                Controls.Add(new Label { Text = etykiety[i], Location = new Point(12, 15 + 30 * i), AutoSize = true });
            }
            Controls.AddRange(new Control[] { textKomp, textSprzedawca, textTel, textEmail, nrBranza, btZapisz, btAnuluj });
            CancelButton = btAnuluj;
            // This is an exact, case-sensitive match against these two setting strings. Any other
            // value keeps the default warehouse symbol.
            if (Settings.Default.programWspolpraca == "Subiekt NEXO lub Rewizor NEXO" || Settings.Default.programWspolpraca == "Subiekt GT lub Rewizor GT")
            {
                magazyn = Settings.Default.SubiektMagazynSymbol;
            }

            Load += bazarUstawienia_Load;
            btZapisz.Click += btZapisz_Click;
        }

        /// <summary>
        /// Null settings are turned into empty strings, so the same key values are sent to the
        /// select, the delete and the insert. Callers add any further parameters to the returned
        /// command.
        /// </summary>
        private SqlCommand polecenie(string sql, SqlConnection polaczenie)
        {
            SqlCommand cmd = new SqlCommand(sql, polaczenie);
            cmd.Parameters.AddWithValue("@przeznaczenie", Settings.Default.programWybranyPrzeznaczenie ?? "");
            cmd.Parameters.AddWithValue("@nip", Settings.Default.SubiektNIP ?? "");
            cmd.Parameters.AddWithValue("@mag", magazyn ?? "");
            return cmd;
        }

        private void bazarUstawienia_Load(object sender, EventArgs e)
        {
            try
            {
                using (SqlConnection polaczenie = new SqlConnection(Settings.Default.connectString))
                {
                    polaczenie.Open();
                    DataTable dt = new DataTable();
                    // Only the first matching row is read. If nothing matches, the fields keep
                    // their empty defaults.
                    new SqlDataAdapter(polecenie("select * from [nex_wyp__BazarNex] where baz_przeznaczenie=@przeznaczenie and baz_nip=@nip and baz_mag=@mag", polaczenie)).Fill(dt);
                    if (dt.Rows.Count > 0)
                    {
                        textKomp.Text = dt.Rows[0]["baz_komp"].ToString();
                        textSprzedawca.Text = dt.Rows[0]["baz_sprzedawca"].ToString();
                        textTel.Text = dt.Rows[0]["baz_tel"].ToString();
                        textEmail.Text = dt.Rows[0]["baz_email"].ToString();
                        // A NULL branch number is shown as 0.
                        nrBranza.Value = Convert.ToDecimal(dt.Rows[0]["baz_branza"] == DBNull.Value ? 0 : dt.Rows[0]["baz_branza"]);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("BazarNEX ustawienia: " + ex.Message);
            }
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            try
            {
                using (SqlConnection polaczenie = new SqlConnection(Settings.Default.connectString))
                {
                    polaczenie.Open();
                    // Deleting and then inserting replaces the row whether or not it existed, and
                    // it leaves one row per key.
                    polecenie("delete from [nex_wyp__BazarNex] where baz_przeznaczenie=@przeznaczenie and baz_nip=@nip and baz_mag=@mag", polaczenie).ExecuteNonQuery();
                    SqlCommand cmd = polecenie("insert into [nex_wyp__BazarNex] (baz_przeznaczenie, baz_nip, baz_mag, baz_komp, baz_sprzedawca, baz_tel, baz_email, baz_branza) values (@przeznaczenie, @nip, @mag, @komp, @sprzedawca, @tel, @email, @branza)", polaczenie);
                    cmd.Parameters.AddWithValue("@komp", textKomp.Text.Trim());
                    cmd.Parameters.AddWithValue("@sprzedawca", textSprzedawca.Text.Trim());
                    cmd.Parameters.AddWithValue("@tel", textTel.Text.Trim());
                    cmd.Parameters.AddWithValue("@email", textEmail.Text.Trim());
                    // The cast is lossless because the number box has no decimal places by
                    // default.
                    cmd.Parameters.AddWithValue("@branza", (int)nrBranza.Value);
                    cmd.ExecuteNonQuery();
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open with the user's input intact, so saving can be
                // retried.
                MessageBox.Show("BazarNEX ustawienia: " + ex.Message);
            }
        }
    }
}
