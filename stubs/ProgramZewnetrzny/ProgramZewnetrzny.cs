// Stand-in for the helper programs of other products (drNovitus\novitus.exe, drPosnet\Posnet.exe, drElzab\elzab.exe,
// drThermal\thermal.exe, vatStatus\vat.exe, edit.exe): records the arguments it was started with, one line per start,
// in "<its name>.log" beside itself, and ends with exit code 0.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ProgramZewnetrzny
{
    static class Start
    {
        static int Main(string[] args)
        {
            string exe = Assembly.GetEntryAssembly().Location;
            string log = Path.Combine(Path.GetDirectoryName(exe), Path.GetFileNameWithoutExtension(exe) + ".log");
            string linia = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + string.Join(" ", args.Select(a => "\"" + a + "\""));
            File.AppendAllText(log, linia + Environment.NewLine);
            return 0;
        }
    }
}
