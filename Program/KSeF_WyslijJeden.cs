namespace Program
{
    /// <summary>
    /// Wysyłka jednej faktury sprzedaży do KSeF zaraz po zapisie: okno KSeF dokumentu (stan, log, wysyłka online przez
    /// ksef\KSeF_ValraNex.exe).
    /// </summary>
    public class KSeF_WyslijJeden : KSeF
    {
        public KSeF_WyslijJeden(string dokId) : base(dokId, "FV")
        {
        }
    }
}
