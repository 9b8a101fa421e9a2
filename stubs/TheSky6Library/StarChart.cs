// Stand-in for the TheSky6 program and its COM type library: the star chart and its object
// information, read from the object table of the data file.
namespace TheSky6Library {
    using System;

    public class StarChartClass {
        public double RightAscension {
            get { return TheSky6.Running.ChartRa; }
            set { TheSky6.Running.ChartRa = value; }
        }

        public double Declination {
            get { return TheSky6.Running.ChartDec; }
            set { TheSky6.Running.ChartDec = value; }
        }

        public double FieldOfView {
            get { return TheSky6.Running.ChartFov; }
            set { TheSky6.Running.ChartFov = value; }
        }

        // No chart is drawn by the stand-in, so there is nothing to redraw.
        public void Refresh() {
        }

        // The name is compared ignoring case and spaces, so "M31" finds "M 31".
        public ObjectInformation Find(string name) {
            TheSky6 sky = TheSky6.Running;
            string key = Key(name);

            foreach (SkyObject o in sky.Objects) {
                if (Key(o.Name) == key) {
                    return new ObjectInformation(o, sky.Latitude);
                }
            }
            throw new ArgumentException("Object not found: " + name);
        }

        private static string Key(string name) {
            return name.Replace(" ", "").ToUpperInvariant();
        }
    }

    public class ObjectInformation {
        private SkyObject obj;
        private double latitude;

        internal ObjectInformation(SkyObject o, double lat) {
            obj = o;
            latitude = lat;
        }

        public object get_Property(SkObjectInformationProperty property) {
            switch (property) {
            case SkObjectInformationProperty.I_OI_OBJECTNAME: return obj.Name;
            case SkObjectInformationProperty.I_OI_LOCALIZEDNAME: return obj.LocalName;
            case SkObjectInformationProperty.I_OI_RAJ2000: return obj.Ra;
            case SkObjectInformationProperty.I_OI_DECJ2000: return obj.Dec;
            case SkObjectInformationProperty.I_OI_XANGSIZE: return obj.SizeX;
            case SkObjectInformationProperty.I_OI_YANGSIZE: return obj.SizeY;
            case SkObjectInformationProperty.I_OI_BESTMAG: return obj.Mag;
            case SkObjectInformationProperty.I_OI_GENERALCATOBJTYPE: return obj.Type;
            case SkObjectInformationProperty.I_OI_CATEGORYTYPE: return obj.Category;
            case SkObjectInformationProperty.I_OI_CATINDEXINTVALUE: return obj.Index;
            case SkObjectInformationProperty.I_OI_CATINDEXINTSUFFIXVALUE: return obj.Suffix;
            case SkObjectInformationProperty.T_OI_CATALOGID: return obj.CatalogId;
            case SkObjectInformationProperty.S_OI_POPUPMENUTEXT:
                return obj.Name + "\r\n" + "Constellation: " + obj.Constellation + "\r\n" + "Magnitude: " + obj.Mag;
            case SkObjectInformationProperty.I_OI_EPHEM_R_S_RISEHA: return -HalfArc();
            case SkObjectInformationProperty.I_OI_EPHEM_R_S_TRANSITHA: return 0.0;
            case SkObjectInformationProperty.I_OI_EPHEM_R_S_SETHA: return HalfArc();
            case SkObjectInformationProperty.I_OI_USER_ISVISIBLE: return CosHalfArc() <= 1 ? 1 : 0;
            }
            throw new ArgumentException("Unknown property: " + property);
        }

        // Hour angle, in hours, from transit to setting on the horizon.
        private double HalfArc() {
            double c = CosHalfArc();
            if (c < -1) {
                throw new InvalidOperationException(obj.Name + " never sets.");
            }
            if (c > 1) {
                throw new InvalidOperationException(obj.Name + " never rises.");
            }
            return Math.Acos(c) * 180 / Math.PI / 15;
        }

        private double CosHalfArc() {
            return -Math.Tan(latitude * Math.PI / 180) * Math.Tan(obj.Dec * Math.PI / 180);
        }
    }
}
