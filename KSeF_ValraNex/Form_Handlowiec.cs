/*
 * Edits a salesperson's two KSeF certificate slots: online at index 0 and offline at index 1.
 * Their controls and any file picked in this session sit in parallel two-element arrays. On Load,
 * Odczytaj fills the id boxes and file labels from the table. A file picked with WczytajPlik stays
 * in memory until Zapisz writes it. Zapisz first makes sure the salesperson's row exists, then
 * sets in each slot only the columns that have something new, while Wyczysc nulls all six columns.
 * Both end with Odczytaj, so the form shows what the table now holds.
 */
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

namespace KSeF_ValraNex
{
    /// <summary>
    /// The KSeF certificates of one salesperson (nex_wyp__sl_handlowcyCertyfikaty): an online and an offline
    /// certificate file (.pfx) with its id and password are loaded into the salesperson's row, or cleared.
    /// The passwords are stored the way Form1.DecryptString reads them back.
    /// </summary>
    public class Form_Handlowiec : Form
    {
        /// <summary>
        /// Owned by the caller: each method opens it only when it is not already open, and none of
        /// them closes it.
        /// </summary>
        private readonly SqlConnection polaczenie;
        private readonly string idHandlowca;
        /// <summary>
        /// Index 0 is the online slot and 1 the offline slot throughout, matching rodzaje, rodzaj
        /// and the column order of the select in Odczytaj.
        /// </summary>
        private readonly TextBox[] textId = new TextBox[2];
        private readonly TextBox[] textHaslo = new TextBox[2];
        private readonly Label[] lbPlik = new Label[2];
        /// <summary>
        /// Bytes of a .pfx picked in this session; null means no new file, so Zapisz leaves the
        /// stored certificate as it is.
        /// </summary>
        private readonly byte[][] certyfikat = new byte[2][];

        public Form_Handlowiec(SqlConnection polaczenie, string idHandlowca)
        {
            this.polaczenie = polaczenie;
            this.idHandlowca = idHandlowca;
            Text = "Certyfikaty KSeF handlowca " + idHandlowca;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            ClientSize = new Size(460, 300);
            string[] rodzaje = { "Certyfikat online", "Certyfikat offline" };
            for (int i = 0; i < 2; i++)
            {
                // A copy for each pass: otherwise the lambda would capture the loop variable
                // itself, which is 2 when a button is clicked after the loop, past the end of the
                // arrays.
                int nr = i;
                GroupBox grupa = new GroupBox { Text = rodzaje[i], Location = new Point(12, 12 + i * 125), Size = new Size(436, 115) };
                grupa.Controls.Add(new Label { Text = "Identyfikator:", Location = new Point(10, 25), AutoSize = true });
                grupa.Controls.Add(textId[i] = new TextBox { Location = new Point(110, 22), Width = 310 });
                grupa.Controls.Add(new Label { Text = "Hasło:", Location = new Point(10, 53), AutoSize = true });
                grupa.Controls.Add(textHaslo[i] = new TextBox { Location = new Point(110, 50), Width = 310, UseSystemPasswordChar = true });
                Button btPlik = new Button { Text = "Wczytaj plik .pfx", Location = new Point(10, 80), Width = 130 };
                btPlik.Click += (s, e) => WczytajPlik(nr);
                grupa.Controls.Add(btPlik);
                grupa.Controls.Add(lbPlik[i] = new Label { Location = new Point(150, 85), AutoSize = true });
                Controls.Add(grupa);
            }
            Button btZapisz = new Button { Text = "Zapisz", Location = new Point(192, 265), Width = 80 };
            Button btWyczysc = new Button { Text = "Wyczyść", Location = new Point(280, 265), Width = 80 };
            Button btZamknij = new Button { Text = "Zamknij", Location = new Point(368, 265), Width = 80, DialogResult = DialogResult.Cancel };
            btZapisz.Click += (s, e) => Zapisz();
            btWyczysc.Click += (s, e) => Wyczysc();
            Controls.AddRange(new Control[] { btZapisz, btWyczysc, btZamknij });
            CancelButton = btZamknij;
            Load += (s, e) => Odczytaj();
        }

        private void Odczytaj()
        {
            if (polaczenie.State != ConnectionState.Open) polaczenie.Open();
            SqlCommand zapytanie = new SqlCommand("select rezhc_idCertOnline,rezhc_idCertOffline,rezhc_CertOnline,rezhc_CertOffline from nex_wyp__sl_handlowcyCertyfikaty where rezhc_IdHandlowca=@IdHandlowca", polaczenie);
            zapytanie.Parameters.AddWithValue("@IdHandlowca", idHandlowca);
            using (SqlDataReader czytnik = zapytanie.ExecuteReader())
            {
                // With no row for this salesperson the loop does not run, and the boxes and labels
                // keep their text.
                while (czytnik.Read())
                {
                    for (int i = 0; i < 2; i++)
                    {
                        // Columns 0 and 1 are the ids and 2 and 3 the certificates, so slot i
                        // reads i and i + 2; a null id shows as "" because DBNull prints as an
                        // empty string.
                        textId[i].Text = czytnik[i].ToString();
                        // Only the size is shown, e.g. a 2456-byte certificate gives "certyfikat w
                        // bazie (2456 B)"; passwords are never read back, so the password boxes
                        // stay empty.
                        lbPlik[i].Text = czytnik.IsDBNull(i + 2) ? "brak certyfikatu" : "certyfikat w bazie (" + ((byte[])czytnik[i + 2]).Length + " B)";
                    }
                }
            }
        }

        private void WczytajPlik(int nr)
        {
            using (OpenFileDialog okno = new OpenFileDialog { Filter = "Certyfikat (*.pfx;*.p12)|*.pfx;*.p12|Wszystkie pliki|*.*" })
            {
                if (okno.ShowDialog(this) == DialogResult.OK)
                {
                    // The whole file is held in memory until Zapisz; picking again replaces it,
                    // and the label switches from the stored size to the file name.
                    certyfikat[nr] = File.ReadAllBytes(okno.FileName);
                    lbPlik[nr].Text = Path.GetFileName(okno.FileName);
                }
            }
        }

        /// <summary>Writes the loaded certificates, ids and passwords into the salesperson's row (update, else insert).</summary>
        private void Zapisz()
        {
            if (polaczenie.State != ConnectionState.Open) polaczenie.Open();
            // Creates a bare row when none exists, so the updates below always have a row to
            // change; an existing row is left untouched here.
            SqlCommand zapytanie = new SqlCommand("if not exists (select 1 from nex_wyp__sl_handlowcyCertyfikaty where rezhc_IdHandlowca=@IdHandlowca) " +
                "insert into nex_wyp__sl_handlowcyCertyfikaty(rezhc_IdHandlowca) values(@IdHandlowca)", polaczenie);
            zapytanie.Parameters.AddWithValue("@IdHandlowca", idHandlowca);
            zapytanie.ExecuteNonQuery();
            string[] rodzaj = { "Online", "Offline" };
            for (int i = 0; i < 2; i++)
            {
                // A slot is skipped only when it has no file, no password and an empty id box;
                // because Odczytaj fills the id box, a slot with a stored id is always rewritten.
                if (certyfikat[i] == null && textHaslo[i].Text == "" && textId[i].Text == "") continue;
                // The id is always set, the password only when one was typed and the certificate
                // only when a file was loaded, so empty fields keep their stored values.
                SqlCommand zmiana = new SqlCommand("update nex_wyp__sl_handlowcyCertyfikaty set rezhc_idCert" + rodzaj[i] + "=@id" +
                    (textHaslo[i].Text != "" ? ",rezhc_Haslo" + rodzaj[i] + "=@haslo" : "") +
                    (certyfikat[i] != null ? ",rezhc_Cert" + rodzaj[i] + "=@cert" : "") + " where rezhc_IdHandlowca=@IdHandlowca", polaczenie);
                zmiana.Parameters.AddWithValue("@IdHandlowca", idHandlowca);
                zmiana.Parameters.AddWithValue("@id", textId[i].Text);
                // The id in the box at save time is the passphrase, so only that same id rebuilds
                // the key; the parameter is added even when the statement does not use it.
                zmiana.Parameters.AddWithValue("@haslo", SzyfrujHaslo(textHaslo[i].Text, textId[i].Text));
                // Size -1 makes it varbinary(max), so a file of any length goes whole.
                zmiana.Parameters.Add("@cert", SqlDbType.VarBinary, -1).Value = (object)certyfikat[i] ?? DBNull.Value;
                zmiana.ExecuteNonQuery();
            }
            MessageBox.Show("Zapisano certyfikaty handlowca.");
            // Reloads, so the labels show the stored sizes instead of the file names.
            Odczytaj();
        }

        private void Wyczysc()
        {
            if (polaczenie.State != ConnectionState.Open) polaczenie.Open();
            SqlCommand zapytanie = new SqlCommand("update nex_wyp__sl_handlowcyCertyfikaty set rezhc_CertOnline=null,rezhc_HasloOnline=null,rezhc_idCertOnline=null," +
                "rezhc_CertOffline=null,rezhc_HasloOffline=null,rezhc_idCertOffline=null where rezhc_IdHandlowca=@IdHandlowca", polaczenie);
            zapytanie.Parameters.AddWithValue("@IdHandlowca", idHandlowca);
            zapytanie.ExecuteNonQuery();
            // Dropping the loaded files keeps a later Zapisz from writing them back; the ids are
            // reset by Odczytaj from the columns that are now null.
            for (int i = 0; i < 2; i++) { certyfikat[i] = null; textHaslo[i].Text = ""; }
            Odczytaj();
        }

        /// <summary>The counterpart of Form1.DecryptString: the same key derivation from the certificate id and the same IV.</summary>
        private static string SzyfrujHaslo(string haslo, string passPhrase)
        {
            // Rijndael's default block is 128 bits, so this IV must be exactly 16 bytes.
            byte[] iv = Encoding.UTF8.GetBytes("IV_PLACEHOLDER16");
            // With no salt the key depends on the passphrase alone, so the same id always yields
            // the same 32-byte key.
            using (PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, null))
            using (RijndaelManaged symmetricKey = new RijndaelManaged { Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7 })
            using (ICryptoTransform encryptor = symmetricKey.CreateEncryptor(password.GetBytes(256 / 8), iv))
            {
                byte[] tekst = Encoding.UTF8.GetBytes(haslo);
                // PKCS7 always pads up to the next 16-byte block: a 10-byte password becomes 16
                // bytes (24 Base64 characters), a 16-byte one 32 bytes (44 characters), and an
                // empty one still gives one full block.
                return Convert.ToBase64String(encryptor.TransformFinalBlock(tekst, 0, tekst.Length));
            }
        }
    }
}
