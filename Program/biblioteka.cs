using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// The file library of a card (customer, order, document, reservation): files kept in nex_wyp_pojazdyFoto, with
    /// pojf_rodzaj the kind of card, pojf_idpoj its id, pojf_plik the file name and pojf_image the file's content.
    /// </summary>
    class biblioteka
    {
        private string polacz = Properties.Settings.Default.connectString;

        /// <summary>
        /// Adds the file chosen in plik to the card idKartoteki of kind typKartoteki under the name nazwa and the file
        /// name nazwaPliku. With zastap "1" a file of the same name already kept for that card is replaced.
        /// </summary>
        public bool dodajPlik(string idKartoteki, string typKartoteki, OpenFileDialog plik, string nazwa, string opis, string nazwaPliku, string zastap)
        {
            try
            {
                byte[] zawartosc = File.ReadAllBytes(plik.FileName);
                if (nazwaPliku == "") nazwaPliku = Path.GetFileName(plik.FileName);

                SqlConnection conn = new SqlConnection(polacz);
                conn.Open();
                if (zastap == "1")
                {
                    SqlCommand usun = new SqlCommand("delete from nex_wyp_pojazdyFoto where pojf_rodzaj=@rodzaj and pojf_idpoj=@id and pojf_plik=@plik", conn);
                    usun.Parameters.AddWithValue("@rodzaj", typKartoteki);
                    usun.Parameters.AddWithValue("@id", idKartoteki);
                    usun.Parameters.AddWithValue("@plik", nazwaPliku);
                    usun.ExecuteNonQuery();
                }
                SqlCommand comm = new SqlCommand("insert into nex_wyp_pojazdyFoto (pojf_id, pojf_idpoj, pojf_rodzaj, pojf_nazwa, pojf_opis, pojf_plik, pojf_image, pojf_dodano) " +
                    "values ((select isnull(max(pojf_id),0)+1 from nex_wyp_pojazdyFoto), @id, @rodzaj, @nazwa, @opis, @plik, @zawartosc, getdate())", conn);
                comm.Parameters.AddWithValue("@id", idKartoteki);
                comm.Parameters.AddWithValue("@rodzaj", typKartoteki);
                comm.Parameters.AddWithValue("@nazwa", nazwa);
                comm.Parameters.AddWithValue("@opis", opis);
                comm.Parameters.AddWithValue("@plik", nazwaPliku);
                comm.Parameters.Add("@zawartosc", System.Data.SqlDbType.VarBinary, -1).Value = zawartosc;
                comm.ExecuteNonQuery();
                conn.Close();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd dodania pliku: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the kept file pojf_id to the temp folder under its own name and opens it with the program the
        /// system has for that kind of file.
        /// </summary>
        public void odczytajPlik(string idPliku)
        {
            try
            {
                SqlConnection conn = new SqlConnection(polacz);
                conn.Open();
                SqlCommand comm = new SqlCommand("select pojf_plik, pojf_nazwa, pojf_image from nex_wyp_pojazdyFoto where pojf_id=@id", conn);
                comm.Parameters.AddWithValue("@id", idPliku);
                SqlDataReader dr = comm.ExecuteReader();
                if (!dr.Read())
                {
                    dr.Close();
                    conn.Close();
                    MessageBox.Show("Nie znaleziono pliku.");
                    return;
                }
                string nazwaPliku = dr["pojf_plik"].ToString();
                if (nazwaPliku == "") nazwaPliku = dr["pojf_nazwa"].ToString();
                if (nazwaPliku == "") nazwaPliku = idPliku;
                byte[] zawartosc = dr["pojf_image"] as byte[] ?? new byte[0];
                dr.Close();
                conn.Close();

                foreach (char z in Path.GetInvalidFileNameChars()) nazwaPliku = nazwaPliku.Replace(z, '_');
                string sciezka = Path.Combine(Path.GetTempPath(), nazwaPliku);
                File.WriteAllBytes(sciezka, zawartosc);
                System.Diagnostics.Process.Start(sciezka);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd odczytu pliku: " + ex.Message);
            }
        }
    }
}
