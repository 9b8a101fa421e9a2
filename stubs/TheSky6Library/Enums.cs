// Stand-in for the TheSky6 program and its COM type library: the enums that SkyDB names.
namespace TheSky6Library {
    public enum SkObjectInformationProperty {
        I_OI_OBJECTNAME,
        I_OI_LOCALIZEDNAME,
        I_OI_RAJ2000,
        I_OI_DECJ2000,
        I_OI_XANGSIZE,
        I_OI_YANGSIZE,
        I_OI_BESTMAG,
        I_OI_GENERALCATOBJTYPE,
        I_OI_CATEGORYTYPE,
        I_OI_CATINDEXINTVALUE,
        I_OI_CATINDEXINTSUFFIXVALUE,
        T_OI_CATALOGID,
        S_OI_POPUPMENUTEXT,
        I_OI_EPHEM_R_S_RISEHA,
        I_OI_EPHEM_R_S_TRANSITHA,
        I_OI_EPHEM_R_S_SETHA,
        I_OI_USER_ISVISIBLE
    }

    public enum skMyFOVElement {
        SK_MF_FOV
    }

    public enum skMyFOVProperty {
        SK_MFP_VISIBLE,
        SK_MFP_POSITIONANGLE,
        SK_MFP_REF_FRAME,
        SK_MFP_XOFFSET,
        SK_MFP_YOFFSET
    }

    public enum skMyFOVReferenceFrame {
        SK_MFP_REF_FRAME_ANGULAR_DIST_POSANG
    }

    public enum SkUtilsSexagesimalFormat {
        I_BEST_SEXAGESIMAL_RA_DEC,
        I_SEXAGESIMAL_WITH_SIGN,
        I_BEST_SEXAGESIMAL_HA
    }

    public enum SkUtilsSexagesimalSigFigs {
        I_RA_HHMMSSS
    }
}
