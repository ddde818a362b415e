/*
 * Collects recipients and attachment paths in two lists, then SendMailPopup copies them into
 * unmanaged arrays laid out as Simple MAPI structures and calls MAPISendMail with the dialog flag.
 * The mail program then shows the message to the user, and the arrays are freed in a finally
 * block. The lists are never cleared, so a second call on the same object sends the same
 * recipients and files again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SendFileTo
{
    /// <summary>
    /// A new message in the user's default mail program through Simple MAPI (MAPI32.DLL, MAPISendMail), with
    /// recipients and attachments, shown to the user to finish and send.
    /// </summary>
    class MAPI
    {
        /// <summary>
        /// These stay managed objects and are marshalled only inside SendMailPopup, in list order.
        /// </summary>
        private readonly List<MapiRecipDesc> odbiorcy = new List<MapiRecipDesc>();
        private readonly List<string> zalaczniki = new List<string>();

        /// <summary>
        /// MAPI_LOGON_UI lets MAPI prompt for a logon, since no session handle is passed;
        /// MAPI_DIALOG shows the message for editing instead of sending it silently.
        /// </summary>
        private const int MAPI_LOGON_UI = 0x00000001;
        private const int MAPI_DIALOG = 0x00000008;
        private const int MAPI_TO = 1;

        /// <summary>
        /// Always returns true; the bare address is also the display name, and the "SMTP:" prefix
        /// gives MAPI the address type.
        /// </summary>
        public bool AddRecipientTo(string email)
        {
            MapiRecipDesc odbiorca = new MapiRecipDesc();
            odbiorca.recipClass = MAPI_TO;
            odbiorca.name = email;
            odbiorca.address = "SMTP:" + email;
            odbiorcy.Add(odbiorca);
            return true;
        }

        /// <summary>
        /// The path is not checked here; the name shown in the message is taken from it only when
        /// sending.
        /// </summary>
        public void AddAttachment(string plik)
        {
            zalaczniki.Add(plik);
        }

        /// <summary>Opens the mail program's window with the message; returns the MAPI result (0 = sent or saved).</summary>
        public int SendMailPopup(string temat, string tresc)
        {
            MapiMessage wiadomosc = new MapiMessage();
            wiadomosc.subject = temat;
            wiadomosc.noteText = tresc;

            // The marshalled sizes are the stride between array slots: slot i starts at base + i *
            // size, so slot 2 is at base + 2 * rozmiarOdbiorcy.
            int rozmiarOdbiorcy = Marshal.SizeOf(typeof(MapiRecipDesc));
            int rozmiarPliku = Marshal.SizeOf(typeof(MapiFileDesc));
            IntPtr tablicaOdbiorcow = IntPtr.Zero, tablicaPlikow = IntPtr.Zero;
            try
            {
                // With no recipients, recips stays IntPtr.Zero and recipCount stays 0.
                if (odbiorcy.Count > 0)
                {
                    // The block is fresh, so fDeleteOld is false; the ANSI string copies written
                    // into it are freed by DestroyStructure in finally.
                    tablicaOdbiorcow = Marshal.AllocHGlobal(rozmiarOdbiorcy * odbiorcy.Count);
                    for (int i = 0; i < odbiorcy.Count; i++)
                        Marshal.StructureToPtr(odbiorcy[i], (IntPtr)((long)tablicaOdbiorcow + i * rozmiarOdbiorcy), false);
                    wiadomosc.recips = tablicaOdbiorcow;
                    wiadomosc.recipCount = odbiorcy.Count;
                }
                if (zalaczniki.Count > 0)
                {
                    tablicaPlikow = Marshal.AllocHGlobal(rozmiarPliku * zalaczniki.Count);
                    for (int i = 0; i < zalaczniki.Count; i++)
                    {
                        MapiFileDesc plik = new MapiFileDesc();
                        // A position of -1 asks MAPI not to place the attachment inside the body
                        // text.
                        plik.position = -1;
                        plik.path = zalaczniki[i];
                        // Example: C:\tmp\f.pdf is shown as f.pdf.
                        plik.name = Path.GetFileName(zalaczniki[i]);
                        Marshal.StructureToPtr(plik, (IntPtr)((long)tablicaPlikow + i * rozmiarPliku), false);
                    }
                    wiadomosc.files = tablicaPlikow;
                    wiadomosc.fileCount = zalaczniki.Count;
                }

                int wynik;
                try
                {
                    wynik = MAPISendMail(IntPtr.Zero, IntPtr.Zero, wiadomosc, MAPI_LOGON_UI | MAPI_DIALOG, 0);
                }
                catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
                {
                    // A missing MAPI32.DLL or export shows up only at this call; -1 keeps this
                    // case apart from MAPI's own codes.
                    MessageBox.Show("Brak programu pocztowego MAPI w systemie.\r\nZmień tryb wysyłania e-mail PDF w menu okna wydruku.", "E-mail", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return -1;
                }
                // 0 = success, 1 = cancelled by the user.
                if (wynik > 1)
                {
                    // Codes above 1 are reported to the user but still returned.
                    MessageBox.Show("Błąd MAPISendMail: " + wynik, "E-mail", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // The finally block runs after the result is known, on every path, including the
                // early -1.
                return wynik;
            }
            finally
            {
                // Each slot's strings are freed before the block itself; the loops assume the
                // lists did not change during the call.
                if (tablicaOdbiorcow != IntPtr.Zero)
                {
                    for (int i = 0; i < odbiorcy.Count; i++)
                        Marshal.DestroyStructure((IntPtr)((long)tablicaOdbiorcow + i * rozmiarOdbiorcy), typeof(MapiRecipDesc));
                    Marshal.FreeHGlobal(tablicaOdbiorcow);
                }
                if (tablicaPlikow != IntPtr.Zero)
                {
                    for (int i = 0; i < zalaczniki.Count; i++)
                        Marshal.DestroyStructure((IntPtr)((long)tablicaPlikow + i * rozmiarPliku), typeof(MapiFileDesc));
                    Marshal.FreeHGlobal(tablicaPlikow);
                }
            }
        }

        /// <summary>
        /// Strings are passed as 8-bit ANSI to match the non-Unicode MAPISendMail export.
        /// </summary>
        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr sesja, IntPtr okno, MapiMessage wiadomosc, int flagi, int zarezerwowane);

        /// <summary>
        /// Sequential layout marshals the fields in declaration order, so their order and types
        /// must match the native MapiMessage; unset strings go as null pointers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiFileDesc
        {
            public int reserved;
            public int flags;
            public int position;
            public string path;
            public string name;
            public IntPtr type;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiRecipDesc
        {
            public int reserved;
            public int recipClass;
            public string name;
            public string address;
            public int eIDSize;
            public IntPtr entryID;
        }
    }
}
