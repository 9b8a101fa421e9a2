// Stand-in for the TheSky6 program and its COM type library: sexagesimal text and precession
// between J2000 and today's equinox (IAU 1976 angles).
namespace TheSky6Library {
    using System;

    public class UtilsClass {
        // RA as hours "00h 42m 44.3s", a signed Dec as "+41° 16' 09\"", an hour angle as
        // signed hours "-05h 12m 30.0s".
        public string ConvertSexagesimalToString(double value, SkUtilsSexagesimalFormat format, SkUtilsSexagesimalSigFigs sigFigs) {
            string sign = value < 0 ? "-" : "+";

            if (format == SkUtilsSexagesimalFormat.I_SEXAGESIMAL_WITH_SIGN) {
                long s = (long)Math.Round(Math.Abs(value) * 3600);
                return string.Format("{0}{1:00}° {2:00}' {3:00}\"", sign, s / 3600, s / 60 % 60, s % 60);
            }
            long t = (long)Math.Round(Math.Abs(value) * 36000);
            string text = string.Format("{0:00}h {1:00}m {2:00.0}s", t / 36000, t / 600 % 60, t % 600 / 10.0);
            if (format == SkUtilsSexagesimalFormat.I_BEST_SEXAGESIMAL_HA) {
                return sign + text;
            }
            return text;
        }

        public object Precess2000ToNow(double ra, double dec) {
            return Precess(ra, dec, 1);
        }

        public object PrecessNowTo2000(double ra, double dec) {
            return Precess(ra, dec, -1);
        }

        // Rotates ra (hours), dec (degrees) from J2000 to today (way 1) or back (way -1).
        private static object[] Precess(double ra, double dec, int way) {
            double T = (DateTime.UtcNow - new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc)).TotalDays / 36525;
            double arcsec = Math.PI / 180 / 3600;
            double zeta = (2306.2181 * T + 0.30188 * T * T + 0.017998 * T * T * T) * arcsec;
            double z = (2306.2181 * T + 1.09468 * T * T + 0.018203 * T * T * T) * arcsec;
            double theta = way * (2004.3109 * T - 0.42665 * T * T - 0.041833 * T * T * T) * arcsec;
            double a = ra * Math.PI / 12;
            double d = dec * Math.PI / 180;

            if (way < 0) {
                double swap = zeta;
                zeta = -z;
                z = -swap;
            }
            double A = Math.Cos(d) * Math.Sin(a + zeta);
            double B = Math.Cos(theta) * Math.Cos(d) * Math.Cos(a + zeta) - Math.Sin(theta) * Math.Sin(d);
            double C = Math.Sin(theta) * Math.Cos(d) * Math.Cos(a + zeta) + Math.Cos(theta) * Math.Sin(d);
            double raOut = (Math.Atan2(A, B) + z) * 12 / Math.PI;
            if (raOut < 0) {
                raOut += 24;
            }
            return new object[] { raOut, Math.Asin(C) * 180 / Math.PI };
        }
    }
}
