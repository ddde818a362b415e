/*
 * A dialog that works in one of two modes, chosen when Zapisz is clicked by whether idZdjecia is
 * empty. With no idZdjecia it checks that the path in textfotosciezka exists and hands it to
 * biblioteka.dodajPlik, which inserts a new row. With idZdjecia set it updates the name and
 * description of that row on its own connection. It replaces the stored content only when the path
 * box no longer matches laPlik. The caller sets the public fields between construction and
 * ShowDialog, and reads the result from DialogResult.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Dodanie pliku (zdjęcia, dokumentu) do biblioteki kartoteki albo poprawienie opisu pliku już zapisanego
    /// w nex_wyp_pojazdyFoto. Nowy plik: idKartoteki i typKartoteki (np. "kontrahent"), zapis przez biblioteka.dodajPlik.
    /// Poprawa: idZdjecia (pojf_id), a textfotosciezka i laPlik z nazwą zapisanego pliku; inna ścieżka w
    /// textfotosciezka podmienia też zawartość pliku. Po zapisie DialogResult = OK.
    /// </summary>
    public class bibliotekaDodaj : Form
    {
        /// <summary>
        /// Passed unchanged to dodajPlik as the card id and kind (pojf_idpoj, pojf_rodzaj); they
        /// are read only in add mode.
        /// </summary>
        public string idKartoteki = "0";
        public string typKartoteki = "";
        /// <summary>
        /// Null or empty selects add mode; any other value is the pojf_id that both updates target.
        /// </summary>
        public string idZdjecia = "";
        /// <summary>
        /// Public so the caller can prefill the boxes for edit mode; laPlik's text is what the path
        /// box is compared against to detect a newly chosen file.
        /// </summary>
        public TextBox textfotosciezka, textFotonazwa, textFotoopis;
        public Label laPlik;

        string polacz = Properties.Settings.Default.connectString;
        Button btWybierz, btZapisz, btZamknij;

        public bibliotekaDodaj()
        {
            Text = "Biblioteka - plik";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 250);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            BackColor = Color.FromArgb(217, 231, 247);

            textfotosciezka = new TextBox { Location = new Point(80, 12), Width = 330 };
            btWybierz = new Button { Text = "Wybierz...", Location = new Point(418, 10), Size = new Size(90, 25) };
            laPlik = new Label { Location = new Point(80, 40), Size = new Size(428, 18) };
            textFotonazwa = new TextBox { Location = new Point(80, 64), Width = 428 };
            textFotoopis = new TextBox { Location = new Point(80, 94), Size = new Size(428, 100), Multiline = true, ScrollBars = ScrollBars.Vertical };
            btZapisz = new Button { Text = "Zapisz", Location = new Point(322, 208), Size = new Size(90, 30) };
            // Together with CancelButton this makes both Zamknij and Escape return Cancel, which
            // callers such as bibliotekaPliki treat as nothing saved.
            btZamknij = new Button { Text = "Zamknij", Location = new Point(418, 208), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            Controls.Add(new Label { Text = "Plik:", Location = new Point(12, 15), AutoSize = true });
            Controls.Add(new Label { Text = "Nazwa:", Location = new Point(12, 67), AutoSize = true });
            Controls.Add(new Label { Text = "Opis:", Location = new Point(12, 97), AutoSize = true });
            Controls.AddRange(new Control[] { textfotosciezka, btWybierz, laPlik, textFotonazwa, textFotoopis, btZapisz, btZamknij });
            CancelButton = btZamknij;

            btWybierz.Click += btWybierz_Click;
            btZapisz.Click += btZapisz_Click;
        }

        private void btWybierz_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            if (fd.ShowDialog() == DialogResult.OK)
            {
                textfotosciezka.Text = fd.FileName;
                // A name the user has already typed is kept; only a blank name is filled, e.g.
                // "C:\skany\faktura.pdf" gives "faktura".
                if (textFotonazwa.Text.Trim() == "")
                {
                    textFotonazwa.Text = Path.GetFileNameWithoutExtension(fd.FileName);
                }
            }
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(idZdjecia))
            {
                if (!File.Exists(textfotosciezka.Text))
                {
                    MessageBox.Show("Wybierz plik.");
                    return;
                }
                // dodajPlik reads only FileName from the dialog it receives, so a dialog that is
                // never shown is enough to carry the path.
                OpenFileDialog fd = new OpenFileDialog { FileName = textfotosciezka.Text };
                biblioteka b = new biblioteka();
                // The empty file name makes dodajPlik store the path's own file name, and "0"
                // skips deleting a same-named file. On false, dodajPlik has already shown its
                // message and this dialog stays open.
                if (b.dodajPlik(idKartoteki, typKartoteki, fd, textFotonazwa.Text.Trim(), textFotoopis.Text.Trim(), "", "0"))
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                return;
            }

            try
            {
                SqlConnection conn = new SqlConnection(polacz);
                conn.Open();
                SqlCommand comm = new SqlCommand("update nex_wyp_pojazdyFoto set pojf_nazwa=@nazwa, pojf_opis=@opis where pojf_id=@id", conn);
                comm.Parameters.AddWithValue("@nazwa", textFotonazwa.Text.Trim());
                comm.Parameters.AddWithValue("@opis", textFotoopis.Text.Trim());
                comm.Parameters.AddWithValue("@id", idZdjecia);
                comm.ExecuteNonQuery();
                // Content is replaced only when the box differs from laPlik and names an existing
                // file. For example, an unchanged "skan.jpg" skips this step, and a path to a
                // missing file keeps the old content without a message.
                if (textfotosciezka.Text != laPlik.Text && File.Exists(textfotosciezka.Text))
                {
                    // The stored file name becomes just the last segment of the new path, not the
                    // full path.
                    SqlCommand plik = new SqlCommand("update nex_wyp_pojazdyFoto set pojf_plik=@plik, pojf_image=@zawartosc where pojf_id=@id", conn);
                    plik.Parameters.AddWithValue("@plik", Path.GetFileName(textfotosciezka.Text));
                    plik.Parameters.Add("@zawartosc", System.Data.SqlDbType.VarBinary, -1).Value = File.ReadAllBytes(textfotosciezka.Text);
                    plik.Parameters.AddWithValue("@id", idZdjecia);
                    plik.ExecuteNonQuery();
                }
                conn.Close();
                // Reached only if both updates ran without an exception; otherwise the catch shows
                // the error and the dialog stays open.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd zapisu pliku: " + ex.Message);
            }
        }
    }
}
