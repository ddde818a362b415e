// Stand-in for the Pechkin library (HTML to PDF through wkhtmltox): the called members, converting with Debian's wkhtmltopdf.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace Pechkin
{
    /// <summary>Settings of the whole conversion (none are used by the callers).</summary>
    public class GlobalConfig
    {
    }

    /// <summary>Settings of one converted page.</summary>
    public class ObjectConfig
    {
        internal bool tlo = true;
        internal bool mediaEkran = false;

        public ObjectConfig()
        {
            Footer = new HeaderSettings();
        }

        public HeaderSettings Footer { get; private set; }

        public ObjectConfig SetPrintBackground(bool wartosc)
        {
            tlo = wartosc;
            return this;
        }

        public ObjectConfig SetScreenMediaType(bool wartosc)
        {
            mediaEkran = wartosc;
            return this;
        }

        /// <summary>Text and font of the page header or footer.</summary>
        public class HeaderSettings
        {
            internal double rozmiar = 0;
            internal string czcionka = "";
            internal string prawyTekst = "";

            public HeaderSettings SetFontSize(double rozmiar)
            {
                this.rozmiar = rozmiar;
                return this;
            }

            public HeaderSettings SetFontName(string nazwa)
            {
                czcionka = nazwa ?? "";
                return this;
            }

            public HeaderSettings SetRightText(string tekst)
            {
                prawyTekst = tekst ?? "";
                return this;
            }
        }
    }

    /// <summary>Converts HTML text to PDF bytes.</summary>
    public class SimplePechkin
    {
        private readonly GlobalConfig konfiguracja;

        /// <summary>
        /// The GlobalConfig is stored but never read, so no global setting such as paper size or
        /// margins reaches the conversion, whereas Pechkin applies it.
        /// </summary>
        public SimplePechkin(GlobalConfig konfiguracja)
        {
            this.konfiguracja = konfiguracja;
        }

        /// <summary>
        /// Each call starts the wkhtmltopdf program as a separate process, taken from the
        /// WKHTMLTOPDF environment variable or else found by name on the path, instead of calling
        /// the wkhtmltox library in-process as Pechkin does.
        /// </summary>
        public byte[] Convert(ObjectConfig ustawienia, string html)
        {
            string katalog = Path.Combine(Path.GetTempPath(), "pechkin_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(katalog);
            string plikHtml = Path.Combine(katalog, "strona.html");
            string plikPdf = Path.Combine(katalog, "strona.pdf");
            try
            {
                // UTF-8 with a byte order mark: the engine takes the BOM before any META charset of the page.
                File.WriteAllText(plikHtml, html ?? "", new UTF8Encoding(true));

                List<string> argumenty = new List<string> { "--quiet", "--enable-local-file-access", "--encoding", "utf-8" };
                argumenty.Add(ustawienia.tlo ? "--background" : "--no-background");
                if (ustawienia.mediaEkran) argumenty.Add("--no-print-media-type");
                else argumenty.Add("--print-media-type");
                if (ustawienia.Footer.prawyTekst != "")
                {
                    argumenty.Add("--footer-right");
                    argumenty.Add(ustawienia.Footer.prawyTekst);
                    if (ustawienia.Footer.rozmiar > 0)
                    {
                        argumenty.Add("--footer-font-size");
                        argumenty.Add(ustawienia.Footer.rozmiar.ToString(CultureInfo.InvariantCulture));
                    }
                    if (ustawienia.Footer.czcionka != "")
                    {
                        argumenty.Add("--footer-font-name");
                        argumenty.Add(ustawienia.Footer.czcionka);
                    }
                }
                argumenty.Add(plikHtml);
                argumenty.Add(plikPdf);

                StringBuilder linia = new StringBuilder();
                foreach (string a in argumenty)
                {
                    if (linia.Length > 0) linia.Append(' ');
                    linia.Append('"').Append(a.Replace("\\", "\\\\").Replace("\"", "\\\"")).Append('"');
                }

                ProcessStartInfo start = new ProcessStartInfo(Environment.GetEnvironmentVariable("WKHTMLTOPDF") ?? "wkhtmltopdf", linia.ToString());
                start.UseShellExecute = false;
                start.CreateNoWindow = true;
                start.RedirectStandardError = true;
                start.RedirectStandardOutput = true;
                using (Process p = Process.Start(start))
                {
                    p.StandardOutput.ReadToEndAsync();
                    string bledy = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    if (!File.Exists(plikPdf))
                        throw new InvalidOperationException("wkhtmltopdf: " + bledy);
                }
                return File.ReadAllBytes(plikPdf);
            }
            finally
            {
                try { Directory.Delete(katalog, true); } catch { }
            }
        }
    }
}
