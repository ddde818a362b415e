using System;

namespace Program
{
    /// <summary>
    /// Zaślepka połączenia z enova (Soneta, przez dodatek Sfera): enova to inny program, którego tu nie ma.
    /// wypisz zgłasza tylko, że połączenie nie jest dostępne; klientAdd pokazuje wtedy swój komunikat o dodatku.
    /// </summary>
    public class enovaLaczenie
    {
        public void wypisz(string symbol, string noop, string rodz, string flaga)
        {
            throw new NotSupportedException("Połączenie z enova nie jest dostępne w tej instalacji.");
        }
    }
}
