/*
 * A modal dialog that takes a tax number (NIP), looks it up line by line in a pipe-separated text
 * file, and on the first match copies the columns into the public d_ fields and closes with OK.
 * The caller reads those fields only after ShowDialog returns OK. On Cancel, or when nothing
 * matches, the fields keep their earlier values, which start empty. The typed number and each
 * line's first column are both reduced to digits by cyfry before they are compared, so
 * "123-456-32-18" matches "1234563218".
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Dane firmy według NIP z rejestru GUS (REGON). Rejestru nie ma na tym komputerze: w jego miejscu odpowiada
    /// plik firm wskazany ustawieniem "gusPlik" w appSettings (Program.exe.config), domyślnie gus.txt obok programu.
    /// Jeden wiersz pliku to jedna firma, pola rozdzielone znakiem '|':
    /// NIP|nazwa|ulica|nr nieruchomości|nr lokalu|miejscowość|kod pocztowy (same cyfry)|e-mail|telefon;
    /// wiersze zaczynające się od '#' są pomijane. klientAdd ustawia textBox2 (NIP) i po OK czyta pola d_….
    /// </summary>
    public class GUS : Form
    {
        /// <summary>
        /// Public so the caller can prefill it; any non-digit characters typed here are dropped
        /// before the lookup.
        /// </summary>
        public TextBox textBox2;
        /// <summary>
        /// All d_ fields are written together, only when a matching line is found, just before
        /// DialogResult becomes OK.
        /// </summary>
        public string d_nazwa = "";
        public string d_NIP = "";
        public string d_adSiedzUlica_Nazwa = "";
        public string d_adSiedzNumerNieruchomosci = "";
        public string d_adSiedzNumerLokalu = "";
        public string d_adSiedzMiejscowosc_Nazwa = "";
        public string d_adSiedzKodPocztowy = "";
        public string d_adresEmail = "";
        public string d_numerTelefonu = "";

        Button btPobierz, btZamknij;

        public GUS()
        {
            Text = "Dane z rejestru GUS";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            textBox2 = new TextBox { Location = new Point(60, 20), Width = 180 };
            btPobierz = new Button { Text = "Pobierz dane", Location = new Point(250, 17), Size = new Size(98, 26) };
            btZamknij = new Button { Text = "Zamknij", Location = new Point(250, 70), Size = new Size(98, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(new Label { Text = "NIP:", Location = new Point(12, 23), AutoSize = true });
            Controls.AddRange(new Control[] { textBox2, btPobierz, btZamknij });
            // Enter runs the lookup; btPobierz has no DialogResult, so the dialog stays open after
            // a failed search.
            AcceptButton = btPobierz;
            CancelButton = btZamknij;
            btPobierz.Click += btPobierz_Click;
        }

        /// <summary>
        /// Keeps only characters that char.IsDigit accepts, e.g. "PL 123-456-32-18" gives
        /// "1234563218".
        /// </summary>
        private static string cyfry(string tekst)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in tekst)
            {
                if (char.IsDigit(c)) sb.Append(c);
            }
            return sb.ToString();
        }

        private void btPobierz_Click(object sender, EventArgs e)
        {
            string nip = cyfry(textBox2.Text);
            // Exactly 10 digits are required after stripping; letters such as a "PL" prefix do not
            // count.
            if (nip.Length != 10)
            {
                MessageBox.Show("Podaj poprawny numer NIP (10 cyfr).");
                return;
            }

            // An empty setting falls back to gus.txt in the program folder.
            string plik = AppSettingManager.GetApplicationSettingActual("gusPlik");
            if (plik == "")
            {
                plik = Path.Combine(Application.StartupPath, "gus.txt");
            }

            try
            {
                // Reads the whole file; a missing or unreadable file throws and ends in the catch
                // below.
                foreach (string wiersz in File.ReadAllLines(plik, Encoding.UTF8))
                {
                    // A '#' counts only in the first column; an indented "#" line is parsed as
                    // data.
                    if (wiersz.Trim() == "" || wiersz.StartsWith("#")) continue;
                    // The nine appended pipes make sure pola has at least ten items, so
                    // "1234563218|Firma" gives the name "Firma" and empty strings for the other
                    // columns.
                    string[] pola = (wiersz + "|||||||||").Split('|');
                    if (cyfry(pola[0]) != nip) continue;

                    // Stores the normalised typed number, not the file's spelling of it.
                    d_NIP = nip;
                    d_nazwa = pola[1].Trim();
                    d_adSiedzUlica_Nazwa = pola[2].Trim();
                    d_adSiedzNumerNieruchomosci = pola[3].Trim();
                    d_adSiedzNumerLokalu = pola[4].Trim();
                    d_adSiedzMiejscowosc_Nazwa = pola[5].Trim();
                    // The postal code keeps digits only, e.g. "00-950" becomes "00950".
                    d_adSiedzKodPocztowy = cyfry(pola[6]);
                    d_adresEmail = pola[7].Trim();
                    d_numerTelefonu = pola[8].Trim();
                    // The return ends the search, so if several lines share a NIP only the first
                    // one is used.
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
                // Reached only when no line matched; the dialog stays open for another attempt.
                MessageBox.Show("Nie znaleziono podmiotu o numerze NIP: " + nip);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd połączenia z rejestrem GUS: " + ex.Message);
            }
        }
    }
}
