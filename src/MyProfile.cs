/*
 * Keeps telescope, camera, view and history settings and stores them as XML through XmlSerializer
 * in a per-user file under the application data folder. Every property and list method reads and
 * writes through MF. MF starts as this instance, and ReadProfile replaces it with the deserialized
 * profile, so the outer object becomes a facade over the loaded one. ReadProfile must run before
 * the list members, because the Tele, Cam and History lists are created only there or by
 * deserialization. WriteProfile saves whatever MF holds at that moment.
 */
using System;
using System.Reflection;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace SkyDB
{
    /// <summary>
    /// Plain record stored in MyProfile.Tele. Selection, lookup and deletion all match it by Name
    /// using string.Compare.
    /// </summary>
    public class s_Telescope
    {
        public string Name;    //! Yes it's "Name" but not "m_Name".
        public double Aperture;    //! Yes it's "Aperture" but not "m_Aparture".
        public double FocalRatio;
    }
    /// <summary>
    /// Plain record stored in MyProfile.Cam. AddCam fills these fields, and lookups match them by
    /// Name.
    /// </summary>
    public class s_Camera
    {
        public string Name;
        public double PixelSize;
        public double PixelSize_H;
        public int PixelNumber;
        public int PixelNumber_H;
        public string ImageFile;          //! Image for simulator
        public string ImagePath;
    }
    public class MyProfile
    {
        /// <summary>
        /// Target of every accessor and list method. It is private, so XmlSerializer neither writes
        /// nor reads it.
        /// </summary>
        MyProfile MF;
	    public string m_SelMyFov;
	    public string m_SelTele;
	    public string m_SelCam;
	    public string m_GuideCam;
	    public string m_GCamPath;
        public string m_CamPath;
        public bool   m_TeleEast;
        public bool   m_Newton;
        public int    m_TubeAround;
        public double m_Scale;          //! mouse wheel
        public double m_Scale0;          //! mouse wheel
    // ******** Telescope List
        public List<s_Telescope> Tele;
    // ******** Camera List
        public List<s_Camera>    Cam;
    // ******** Teb History
        public List<string>  History;
        /// <summary>
        /// XmlSerializer also runs this constructor, so a deserialized profile points MF at itself
        /// and its properties forward to its own fields.
        /// </summary>
        public MyProfile()
        {
            MF = this;
        }
    // ******** Profile
        public void ReadProfile()
        {
            string    path;
            FileStream         fs;
            Exception     ex =null;
            XmlSerializer xs;
            string Name;
	        Assembly thisasm;
            string  Root;
            string ss;

            path = null;
            thisasm = null;
            Name = null;
            xs = null;
            fs=null;
            ex=null;
            try
            {
            // **** getting path name
                Root = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                // For an assembly file Foo.exe the path becomes ApplicationData\Aries\Foo.ini. The
                // file holds XML despite its extension. The reader does not create the folder, so
                // on a first run opening the file fails.
                path = System.IO.Path.Combine(Root, "Aries");
    		    thisasm = System.Reflection.Assembly.GetExecutingAssembly();
	    	    Name    = System.IO.Path.GetFileNameWithoutExtension(thisasm.Location);
                path = System.IO.Path.Combine(path, Name + ".ini");
                
            // **** file input
                xs  = new XmlSerializer(MF.GetType());
                fs  = new FileStream(path, FileMode.Open);
                // If the file is missing or unreadable, MF stays as this and takes the defaults
                // set in the catch block, which also closes a stream that fails after opening.
                MF  = xs.Deserialize(fs) as MyProfile;
                fs.Close();  
		    }
		    catch( Exception err) 
		    {
                ex = err;
                if( fs != null )
                    fs.Close();
                // These defaults apply only when loading fails. A successfully loaded file keeps
                // its own values, including zeros.
                MF.m_Scale  = 4.0;    
                MF.m_Scale0 = 10.0;    
                MF.TeleEast = true;
                ss = ex.Message;
		    }
            // The null fills below run after both success and failure. They cover a fresh profile
            // and also a file that lacks some elements.
            if( MF.CamPath == null )
                MF.CamPath = "";
            if( MF.GCamPath == null )
                MF.GCamPath = "";
            if( MF.m_GuideCam == null )
                MF.m_GuideCam = "GuideCam";
            // A missing telescope list also clears the view and telescope selections, since no
            // selection can match an empty list.
            if( MF.Tele == null ) {
                MF.Tele = new List<s_Telescope>();
	            MF.m_SelMyFov  = "";
	            MF.m_SelTele   = "";
            }
            if( MF.Cam== null ) {
                MF.Cam = new List<s_Camera>();
	            MF.m_SelCam    = "";
            }
            if( MF.History==null ) {
                MF.History = new List<string>();
            }
        }
        public void WriteProfile()
        {
            string path;
            FileStream         fs;
            Exception     ex =null;
            XmlSerializer xs;
            string Name;
	        Assembly thisasm;
            string  Root;
            string ss;

            path = null;
            thisasm = null;
            Name = null;
            xs = null;
            fs=null;
            ex=null;
            try
            {
            // **** getting path name
                Root = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                path = System.IO.Path.Combine(Root, "Aries");
                // Only the writer creates the folder, and CreateDirectory does nothing if the
                // folder already exists. FileMode.Create then replaces any earlier file
                // completely.
                Directory.CreateDirectory(path);
    		    thisasm = System.Reflection.Assembly.GetExecutingAssembly();
	    	    Name    = System.IO.Path.GetFileNameWithoutExtension(thisasm.Location);
                path = System.IO.Path.Combine(path, Name + ".ini");

            // **** file output
                xs  = new XmlSerializer(MF.GetType());
                fs = new FileStream(path, FileMode.Create);
                xs.Serialize(fs, MF);
                fs.Close();  
		    }
		    catch( Exception err) 
		    {
                // Any failure is swallowed here, so the caller gets no sign that saving did not
                // happen.
                ex = err;
                if( fs != null )
                    fs.Close();
                ss = ex.Message;
		    }
       }
    // ******** Target & Pointer
        public string SelMyFov
        {
            // Each property below forwards to MF, so after ReadProfile it reads and writes the
            // loaded profile rather than this instance's own fields. XmlSerializer also writes
            // these public properties alongside the m_ fields.
            get { return MF.m_SelMyFov; }
            set { MF.m_SelMyFov = value; }
        }
        public string SelTele
        {
            get { return MF.m_SelTele; }
            set { MF.m_SelTele = value; }
        }
        public string SelCam
        {
            get { return MF.m_SelCam; }
            set { MF.m_SelCam = value; }
        }
        public string  GuideCam
        {
            get { return MF.m_GuideCam; }
            set { MF.m_GuideCam = value; }
        }
        public string GCamPath
        {
            get { return MF.m_GCamPath; }
            set { MF.m_GCamPath = value; }
        }
        public string CamPath
        {
            get { return MF.m_CamPath; }
            set { MF.m_CamPath = value; }
        }
        public double Scale
        {
            get { return MF.m_Scale; }
            set { MF.m_Scale = value; }
        }
        public double Scale0
        {
            get { return MF.m_Scale0; }
            set { MF.m_Scale0 = value; }
        }
        public bool TeleEast
        {
            get { return MF.m_TeleEast; }
            set { MF.m_TeleEast = value; }
        }
        public bool Newton
        {
            get { return MF.m_Newton; }
            set { MF.m_Newton = value; }
        }
        public int TAround
        {
            get { return MF.m_TubeAround; }
            set { MF.m_TubeAround = value; }
        }
        public s_Telescope GetSelTele()
        {
            int  k;
            s_Telescope TT = null;

            // Linear scan that returns the first telescope whose Name equals m_SelTele.
            // string.Compare is case-sensitive and culture-aware. Returns null when no name
            // matches.
            for(k=0;k<MF.Tele.Count;k++) {
                TT = MF.Tele[k];
                if( string.Compare(MF.m_SelTele,TT.Name) == 0) {
                    return TT;
                }
            }
            return null;
        }
        public s_Camera GetSelCam()
        {
            int  k;
            s_Camera CC = null;

            // Same first-match scan as GetSelTele, this time over the camera list with m_SelCam.
            for(k=0;k<MF.Cam.Count;k++) {
                CC = MF.Cam[k];
                if( string.Compare(MF.m_SelCam,CC.Name) == 0) {
                    return CC;
                }
            }
            return null;
        }
    // ***** Telescope List  
        public int TeleCount 
        {
            get {
                // Throws NullReferenceException if ReadProfile has not yet created the list. The
                // same holds for CamCount and HisCount.
                return MF.Tele.Count;
            }
        }
        public s_Telescope GetTele(int idx)
        {
            Exception ex = null;
            s_Telescope DT;

            try {
                // An index out of range throws inside the try, and the catch turns it into a null
                // return. For example, idx 3 with two telescopes gives null.
                DT =  MF.Tele[idx];
                return DT;
            }
            catch( Exception err) 
            {
                ex = err;
                _ = ex.Message;
            }
            return null;
        }
        public void ClearTele()
        {
            Exception ex = null;

            try {
                MF.Tele.Clear();
            }
            catch( Exception err) 
            {
                ex = err;
                _ = ex.Message;
            }
        }
        public void AddTele(string name, double ap, double fr)
        {
            s_Telescope RD = null;
            Exception ex = null;

            try {
                // Duplicate names are not checked, so name lookups return the earliest entry.
                // Unlike AddCam, failures here are rethrown to the caller.
                RD = new s_Telescope();
                RD.Name = name;
                RD.Aperture = ap;
                RD.FocalRatio = fr;
                MF.Tele.Add(RD);
            }
            catch( Exception err) 
            {
                ex = err;
                throw ex;
            }
        }
        public void DeleteTele(string name)
        {
            int k;
            s_Telescope RD = null;
            Exception ex = null;

            try {
                // Removes only the first telescope with a matching name; the break stops after
                // that one. Errors are rethrown, whereas DeleteCam swallows them.
                for(k=0;k<MF.Tele.Count;k++) {
                    RD = MF.Tele[k];
                    if( string.Compare(RD.Name,name) == 0) {
                        MF.Tele.Remove(RD);
                        break;
                    }
                }
            }
            catch( Exception err) {
                ex = err;
                throw ex;
            }

        }
        public s_Telescope FindTele(string name)
        {
            int k;
            s_Telescope RD = null;
            Exception ex = null;

            try {
                // Returns the first telescope whose name matches, or null when none does.
                for(k=0;k<MF.Tele.Count;k++) {
                    RD = MF.Tele[k];
                    if( string.Compare(RD.Name,name) == 0) {
                        return RD;
                    }
                }
            }
            catch( Exception err) {
                ex = err;
                _ = ex.Message;
            }
            return null;
        }
    // ***** Camera List  
        public int CamCount 
        {
            get {
                return MF.Cam.Count;
            }
        }
        public s_Camera GetCam(int idx)
        {
            Exception ex = null;
            s_Camera DD;

            try {
                // A bad index gives null instead of an exception, as in GetTele.
                DD =  MF.Cam[idx];
                return DD;
            }
            catch( Exception err) 
            {
                ex = err;
                _ = ex.Message;
            }
            return null;
        }
        public void ClearCam()
        {
            Exception ex = null;

            try {
                MF.Cam.Clear();
            }
            catch( Exception err) 
            {
                ex = err;
                _ = ex.Message;
            }
        }
        public void AddCam(string name, string fname, string pnamr, double sw, double sh, int nw, int nh)
        {
            s_Camera RD = null;
            Exception ex = null;

            try {
                // Arguments map in order: name to Name, fname to ImageFile, pnamr to ImagePath, sw
                // and sh to PixelSize and PixelSize_H, and nw and nh to PixelNumber and
                // PixelNumber_H. Any exception is swallowed, so a failed add goes unreported.
                RD = new s_Camera();
                RD.Name       = name;
                RD.ImageFile  = fname;
                RD.ImagePath  = pnamr;
                RD.PixelSize  = sw;
                RD.PixelSize_H= sh;
                RD.PixelNumber  = nw;
                RD.PixelNumber_H= nh;
                MF.Cam.Add(RD);
            }
            catch( Exception err) 
            {
                ex = err;
                _ = ex.Message;
            }
        }
        public void DeleteCam(string name)
        {
            int k;
            s_Camera RD = null;
            Exception ex = null;

            try {
                // Removes only the first camera with a matching name. Exceptions are caught and
                // dropped.
                for(k=0;k<MF.Cam.Count;k++) {
                    RD = MF.Cam[k];
                    if( string.Compare(RD.Name,name) == 0) {
                        MF.Cam.Remove(RD);
                        break;
                    }
                }
            }
            catch( Exception err) {
                ex = err;
                _ = ex.Message;
            }
        }
        public s_Camera FindCam(string name)
        {
            int k;
            s_Camera RD = null;
            Exception ex = null;

            try {
                // Returns the first camera whose name matches, or null when none does.
                for(k=0;k<MF.Cam.Count;k++) {
                    RD = MF.Cam[k];
                    if( string.Compare(RD.Name,name) == 0) {
                        return RD;
                    }
                }
            }
            catch( Exception err) {
                ex = err;
                _ = ex.Message;
            }
            return null;
        }
    // ***** History  
        public int HisCount 
        {
            get {
                return MF.History.Count;
            }
        }
        public string GetHistory(int idx)
        {
            Exception ex = null;
            string s;

            try {
                // An index out of range returns an empty string rather than null.
                s =  MF.History[idx];
                return s;
            }
            catch( Exception err) 
            {
                ex = err;
                _ = ex.Message;
            }
            return "";
        }
        public void ClearHistory()
        {
            // Unlike the other history members this has no try block, so it throws if the list was
            // never created.
            MF.History.Clear();
        }
        public bool AddHistory(string str)
        {
            Exception ex = null;

            try {
                // Appends at the end only while there are fewer than six entries. Once six are
                // present it returns false and leaves the list unchanged.
                if( MF.History.Count < 6 ) {
                    MF.History.Add(str);
                    return true;
                }
                return false;
            }
            catch( Exception err) 
            {
                ex = err;
                _ = ex.Message;
            }
            return false;
        }
        public void SetHistory(string str)
        {
            int k;
            Exception ex = null;

            try {
                // Puts str at the front as the newest entry. Below six entries, Insert grows the
                // list by one. At six or more, entries 0 to 4 shift into slots 1 to 5 and the old
                // entry at 5 is dropped, so [a,b,c,d,e,f] plus g becomes [g,a,b,c,d,e].
                if( MF.History.Count < 6 ) {
                    MF.History.Insert(0,str);
                } else {
                    // The loop runs downward from 5 so each value is copied before its slot is
                    // overwritten. Entries beyond index 5, which can come only from a loaded file,
                    // stay untouched.
                    for(k= 5;k>0;k--) {
                        MF.History[k] = MF.History[k-1];
                    }
                    MF.History[0] = str;
                }
            }
            catch( Exception err) 
            {
                ex = err;
                _ = ex.Message;
            }
        }
    }
}
