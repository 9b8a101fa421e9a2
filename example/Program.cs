// Example: what a calling program does with SkyDB.
// Example.exe [--en] <object name>    Example.exe about
namespace Example {
    using System;
    using System.Text;
    using SkyDB;

    public class Program {
        [STAThread]
        public static int Main(string[] args) {
            // UTF-8 without a byte-order mark lets non-ASCII names print correctly, such as the
            // Japanese constellation and type names that Language 0 gives.
            Console.OutputEncoding = new UTF8Encoding(false);
            // The about box opens only when "about" is the sole argument; ShowDialog blocks until
            // the box is closed.
            if (args.Length == 1 && args[0] == "about") {
                new AboutUs().ShowDialog();
                return 0;
            }

            MyProfile prof = new MyProfile();
            prof.ReadProfile();
            // AddTele and AddCam add a duplicate when a name already exists, so the lookup keeps
            // repeated runs from growing the lists.
            if (prof.FindTele("FSQ106") == null) {
                prof.AddTele("FSQ106", 106, 5.0);
            }
            if (prof.FindCam("ST-10XME") == null) {
                prof.AddCam("ST-10XME", "", "", 6.8, 6.8, 2184, 1472);
            }
            prof.SelTele = "FSQ106";
            prof.SelCam = "ST-10XME";
            // The selection is saved by name, and GetSelTele and GetSelCam later return the first
            // entry with that name.
            prof.WriteProfile();

            TheSky sky = new TheSky();
            sky.Open();
            // Language 1 gives English names and constellation abbreviations, and 0 gives
            // Japanese. "--en" may appear anywhere among the arguments.
            sky.Language = Array.IndexOf(args, "--en") >= 0 ? 1 : 0;
            // The other arguments are joined with spaces, so "Example.exe M 31" searches for "M
            // 31".
            string name = string.Join(" ", Array.FindAll(args, a => a != "--en"));

            ObjInfo o = null;
            Exception exc = null;
            try {
                o = sky.Find(name);
            } catch (Exception e) {
                exc = e;
                Console.WriteLine(exc.Message);
                // Find throws for an unknown name, so the session is closed before exiting with
                // code 1.
                sky.Close();
                return 1;
            }
            Console.WriteLine("Name:          " + o.name + " (" + o.name2 + ")");
            Console.WriteLine("Type:          " + o.Type);
            Console.WriteLine("Constellation: " + o.Constellation);
            Console.WriteLine("RA, Dec J2000: " + sky.RAToString(o.RA2000) + "  " + sky.DecToString(o.Dec2000));
            Console.WriteLine("Size, Mag:     " + o.Size1 + "' x " + o.Size2 + "'  " + o.Mag);
            // Each time is an hour angle in hours and goes through HourAngle, because 999 stands
            // for none.
            Console.WriteLine("Rise, Transit, Set: " + HourAngle(sky, o.RaiseTime) + "  " + HourAngle(sky, o.TransitTime) + "  " + HourAngle(sky, o.SetTime));
            Console.WriteLine("Visible:       " + o.Visible);

            sky.Centering(o.RA2000, o.Dec2000);
            sky.Zoom(2.0);
            Console.WriteLine("Chart FOV:     " + sky.GetZooming());

            // FovSearch takes the selected telescope and camera names, and FovNext then returns
            // one matching FOV name per call, or "" when none is left.
            sky.FovSearch(prof.GetSelTele().Name, prof.GetSelCam().Name);
            string fov = sky.FovNext();
            if (fov != "") {
                // Shows this FOV and hides all others.
                sky.FovResetVisible(fov);
                Console.WriteLine("FOV shown:     " + fov);
            }

            // Precesses the J2000 position to today's equinox; the result is { RA hours, Dec
            // degrees }.
            double[] now = sky.ConvertToCurrent(o.RA2000, o.Dec2000);
            Console.WriteLine("RA, Dec now:   " + sky.RAToString(now[0]) + "  " + sky.DecToString(now[1]));

            // Goto and GetCurrent need the telescope connection, so Connect comes first and the
            // disconnect follows them.
            sky.Connect();
            sky.Goto(o.RA2000, o.Dec2000, o.name);
            double[] cur = sky.GetCurrent();
            Console.WriteLine("Telescope at:  " + sky.RAToString(cur[0]) + "  " + sky.DecToString(cur[1]));
            sky.Disconenct();
            sky.Close();
            return 0;
        }

        // 999 marks a time that TheSky can't give.
        private static string HourAngle(TheSky sky, double ha) {
            // For any other value, -5.2083333 for example prints as "-05h 12m 30.0s".
            return ha == 999 ? "none" : sky.TimeToString(ha);
        }
    }
}
