// Stand-in for the TheSky6 program and its COM type library: the FOVs of the data file.
namespace TheSky6Library {
    using System;

    public class MyFOVsClass {
        public int Count {
            get { return TheSky6.Running.Fovs.Count; }
        }

        public string get_Name(int index) {
            return TheSky6.Running.Fovs[index].Name;
        }

        public object get_Property(string name, skMyFOVElement element, skMyFOVProperty property) {
            Fov f = Find(name);

            switch (property) {
            case skMyFOVProperty.SK_MFP_VISIBLE: return f.Visible;
            case skMyFOVProperty.SK_MFP_POSITIONANGLE: return f.PosAngle;
            case skMyFOVProperty.SK_MFP_REF_FRAME: return f.RefFrame;
            case skMyFOVProperty.SK_MFP_XOFFSET: return f.XOffset;
            case skMyFOVProperty.SK_MFP_YOFFSET: return f.YOffset;
            }
            throw new ArgumentException("Unknown property: " + property);
        }

        public void set_Property(string name, skMyFOVElement element, skMyFOVProperty property, object value) {
            Fov f = Find(name);

            switch (property) {
            case skMyFOVProperty.SK_MFP_VISIBLE: f.Visible = Convert.ToInt32(value); return;
            case skMyFOVProperty.SK_MFP_POSITIONANGLE: f.PosAngle = Convert.ToDouble(value); return;
            case skMyFOVProperty.SK_MFP_REF_FRAME: f.RefFrame = value; return;
            case skMyFOVProperty.SK_MFP_XOFFSET: f.XOffset = Convert.ToDouble(value); return;
            case skMyFOVProperty.SK_MFP_YOFFSET: f.YOffset = Convert.ToDouble(value); return;
            }
            throw new ArgumentException("Unknown property: " + property);
        }

        private static Fov Find(string name) {
            foreach (Fov f in TheSky6.Running.Fovs) {
                if (f.Name == name) {
                    return f;
                }
            }
            throw new ArgumentException("FOV not found: " + name);
        }
    }
}
