namespace KSeF_ValraNex
{
    /// <summary>
    /// Jedna pozycja – reprezentuje towar. Wyświetlana jako 'Symbol – Nazwa'.
    /// </summary>
    public sealed class TowarItem
    {
        public int TwId { get; }
        public string Rodzaj { get; }
        public string Symbol { get; }
        public string Nazwa { get; }
        public string Opis { get; }
        public string KodKreskowy { get; }
        public string KodyInne { get; }

        /// <summary>Klucz wyszukiwania: konkatenacja pól (Symbol, Nazwa, KodKreskowy),
        /// oddzielonych separatorem \u001F (unit separator).</summary>
        internal string KluczWyszukiwania { get; }

        /// <summary>
        /// Values are stored as given; no field is checked for null.
        /// </summary>
        public TowarItem(int twId, string rodzaj, string symbol, string nazwa,
                         string opis, string kodKreskowy, string kodyInne)
        {
            TwId = twId;
            Rodzaj = rodzaj;
            Symbol = symbol;
            Nazwa = nazwa;
            Opis = opis;
            KodKreskowy = kodKreskowy;
            KodyInne = kodyInne;
            KluczWyszukiwania = string.Join("\u001F", new[] { symbol, nazwa, kodKreskowy });
        }

        /// <summary>Tekst wyświetlany: Symbol – Nazwa.</summary>
        public override string ToString() => Symbol + " – " + Nazwa;
    }
}
