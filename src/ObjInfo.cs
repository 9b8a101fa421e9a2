using System;

namespace SkyDB {
        /// <summary>
        /// Plain record of one sky object with public fields only, filled by TheSky.Find. Units and
        /// ranges are not enforced here.
        /// </summary>
        public class ObjInfo {
            public string name;
            public string name2;
            public string Type;
            public string Constellation;
            public double RA2000;
            public double Dec2000;
            public double Size1;
            public double Size2;
            public double Mag;
            public int TypeID;
            public double RaiseTime;
            public double TransitTime;
            public double SetTime;
            public int Visible;
            public string catalog;
            public string catalogid;
            public int catid;
            public int index;
            public int ngcic;
        }
}
