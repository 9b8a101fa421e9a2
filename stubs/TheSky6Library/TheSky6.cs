// Stand-in for the TheSky6 program and its COM type library: the one running TheSky, whose
// state every object of the library shares, and its telescope objects.
namespace TheSky6Library {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;

    internal class SkyObject {
        public string Name;
        public string LocalName;
        public string CatalogId;
        public int Type;
        public int Category;
        public int Index;
        public int Suffix;
        public double Ra;
        public double Dec;
        public double SizeX;
        public double SizeY;
        public double Mag;
        public string Constellation;
    }

    internal class Fov {
        public string Name;
        public int Visible;
        public double PosAngle;
        public object RefFrame;
        public double XOffset;
        public double YOffset;
    }

    internal class TheSky6 {
        private static TheSky6 running;

        public double Latitude;
        public double HomeRa;
        public double HomeDec;
        public List<SkyObject> Objects = new List<SkyObject>();
        public List<Fov> Fovs = new List<Fov>();
        public double ChartRa;
        public double ChartDec;
        public double ChartFov = 100;
        public bool TeleConnected;
        public double TeleRa;
        public double TeleDec;

        // The running TheSky; one is started from the data file when none runs.
        public static TheSky6 Running {
            get {
                if (running == null) {
                    running = Start();
                }
                return running;
            }
        }

        public static void Quit() {
            running = null;
        }

        private static TheSky6 Start() {
            TheSky6 sky = new TheSky6();
            string dir = Path.GetDirectoryName(new Uri(typeof(TheSky6).Assembly.CodeBase).LocalPath);

            foreach (string line in File.ReadAllLines(Path.Combine(dir, "TheSky6.txt"))) {
                string[] f = line.Split('|');
                if (f[0] == "site") {
                    sky.Latitude = Num(f[1]);
                } else if (f[0] == "home") {
                    sky.HomeRa = Num(f[1]);
                    sky.HomeDec = Num(f[2]);
                } else if (f[0] == "object") {
                    SkyObject o = new SkyObject();
                    o.Name = f[1];
                    o.LocalName = f[2];
                    o.CatalogId = f[3];
                    o.Type = (int)Num(f[4]);
                    o.Category = (int)Num(f[5]);
                    o.Index = (int)Num(f[6]);
                    o.Suffix = (int)Num(f[7]);
                    o.Ra = Num(f[8]);
                    o.Dec = Num(f[9]);
                    o.SizeX = Num(f[10]);
                    o.SizeY = Num(f[11]);
                    o.Mag = Num(f[12]);
                    o.Constellation = f[13];
                    sky.Objects.Add(o);
                } else if (f[0] == "fov") {
                    Fov v = new Fov();
                    v.Name = f[1];
                    v.Visible = (int)Num(f[2]);
                    v.PosAngle = Num(f[3]);
                    sky.Fovs.Add(v);
                }
            }
            sky.TeleRa = sky.HomeRa;
            sky.TeleDec = sky.HomeDec;
            return sky;
        }

        private static double Num(string s) {
            return double.Parse(s, CultureInfo.InvariantCulture);
        }
    }

    public class TheSkyRASCOMTheSkyClass {
        public void DisconnectTelescope() {
            TheSky6.Running.TeleConnected = false;
        }

        // Ends the running TheSky; the next call starts it anew.
        public void Quit() {
            TheSky6.Quit();
        }
    }

    public class TheSkyRASCOMTeleClass {
        public double dRa;
        public double dDec;

        public int IsConnected {
            get { return TheSky6.Running.TeleConnected ? 1 : 0; }
        }

        public void Connect() {
            TheSky6.Running.TeleConnected = true;
        }

        public void SlewToRaDec(double ra, double dec, string name) {
            PointAt(ra, dec);
        }

        // The mount is told that it points at ra, dec.
        public void Sync(double ra, double dec, string name) {
            PointAt(ra, dec);
        }

        public void GetRaDec() {
            TheSky6 sky = Mount();
            dRa = sky.TeleRa;
            dDec = sky.TeleDec;
        }

        public void FindHome() {
            TheSky6 sky = TheSky6.Running;
            PointAt(sky.HomeRa, sky.HomeDec);
        }

        private void PointAt(double ra, double dec) {
            TheSky6 sky = Mount();
            sky.TeleRa = ra;
            sky.TeleDec = dec;
        }

        private TheSky6 Mount() {
            TheSky6 sky = TheSky6.Running;
            if (!sky.TeleConnected) {
                throw new InvalidOperationException("No connection to the telescope.");
            }
            return sky;
        }
    }
}
