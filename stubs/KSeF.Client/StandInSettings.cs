// Stand-in for the KSeF.Client library of this project (the Ministry of Finance's KSeF client is not served by NuGet).
// Where the stand-in for the KSeF server keeps its state.
using System;
using System.IO;

namespace KSeF.Client
{
    /// <summary>
    /// Settings of the in-process stand-in for the KSeF server. There is no network traffic: sessions, invoices,
    /// KSeF numbers, UPO and the server's key pair are files under <see cref="RootDirectory"/>, one sub-folder per
    /// environment (chosen by the API base URL), so a later run (another process) finds what an earlier one sent.
    /// </summary>
    public static class StandInSettings
    {
        /// <summary>Environment variable naming the state folder.</summary>
        public const string DirectoryVariable = "KSEF_STANDIN_DIR";

        /// <summary>The state folder: <c>%KSEF_STANDIN_DIR%</c>, or <c>&lt;temp&gt;/ksef-standin</c>. Created when missing.</summary>
        public static string RootDirectory
        {
            get
            {
                string dir = System.Environment.GetEnvironmentVariable(DirectoryVariable);
                if (string.IsNullOrWhiteSpace(dir))
                    dir = Path.Combine(Path.GetTempPath(), "ksef-standin");
                dir = Path.GetFullPath(dir);
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }
}
