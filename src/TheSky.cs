/*
 * Wraps the TheSky6 COM automation objects so that the rest of the program can search the sky
 * chart, drive a telescope, manage FOV indicators and convert coordinates. Open creates the five
 * COM objects that every other method uses, and Close or Dispose sets them back to null. FOV
 * enumeration is stateful: FovSearch stores the filter strings and the FOV count, and each later
 * FovNext call resumes from where the previous one stopped. The Language value selects Japanese
 * (0) or English (any other value) for object types, constellation names and connection errors.
 * Most methods catch their own exceptions and return a fallback value, but the basic part of Find,
 * the string converters and Quit let exceptions reach the caller.
 */
namespace SkyDB {
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Holds the COM objects created by Open. Every method except the constructor, Language and the
    /// private lookups dereferences at least one of them, so Open must come first.
    /// </summary>
    public class TheSky : IDisposable {
        // 構成
        private TheSky6Library.TheSkyRASCOMTeleClass SkyTele;
        private TheSky6Library.MyFOVsClass SkyFov;
        private TheSky6Library.StarChartClass SkyChart;
        private TheSky6Library.UtilsClass SkyUty;
        private TheSky6Library.TheSkyRASCOMTheSkyClass SkySky;

        // 内部変数
        private string cam;
        private string tele;
        /// <summary>
        /// Index of the next FOV that FovNext examines; FovSearch resets it to 0.
        /// </summary>
        private int nNum;
        /// <summary>
        /// FOV count taken once by FovSearch. It stays 0 until FovSearch runs, so FovNext returns
        /// "" before any search.
        /// </summary>
        private int nCount;

        /// <summary>
        /// 0 selects Japanese text; any other value selects English.
        /// </summary>
        private int mLanguage;

        // -----------------------------------------------------
        // コンストラクタ
        // -----------------------------------------------------
        public TheSky() {
            // Japanese is the default until the Language property is set.
            mLanguage = 0;
        }

        // -----------------------------------------------------
        // デストラクタ
        // -----------------------------------------------------
        private void Destruct() {
            // Releasing the COM objects is just Close, so Dispose and an explicit Close have the
            // same effect.
            Close();
        }

        // ----------------------------------------------
        // Open
        // ----------------------------------------------
        public void Open() {
            Exception exc = null;

            try {
                // The objects are created in this order. If one constructor throws, the fields
                // after it keep their previous values and the error is swallowed, so later calls
                // that touch them fail.
                SkyTele = new TheSky6Library.TheSkyRASCOMTeleClass();
                SkyFov = new TheSky6Library.MyFOVsClass();
                SkyChart = new TheSky6Library.StarChartClass();
                SkyUty = new TheSky6Library.UtilsClass();
                SkySky = new TheSky6Library.TheSkyRASCOMTheSkyClass();
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
            }
        }

        // ----------------------------------------------
        // Close
        // ----------------------------------------------
        public void Close() {
            Exception exc = null;

            try {
                // Only the managed references are cleared; nothing here tells TheSky itself to
                // exit (Quit does that).
                SkyUty = null;
                SkyChart = null;
                SkyFov = null;
                SkyTele = null;
                SkySky = null;
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
            }
        }

        // ----------------------------------------------
        // Refresh
        // 天体画面更新
        // ----------------------------------------------
        public void Refresh() {
            Exception exc = null;

            try {
                // Redraws the chart after changes such as Centering, Zoom or FOV property edits;
                // failures are ignored.
                SkyChart.Refresh();
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
            }
        }

        // ----------------------------------------------
        // Find
        // 天体データベース検索
        // ----------------------------------------------
        public ObjInfo Find(string tg) {
            ObjInfo obj = null;
            TheSky6Library.ObjectInformation objInfo = null;
            int i;
            int j;
            int m;
            string objName = null;
            string localName = null;
            string[] stemp;
            string[] stemp2 = null;
            string[] stemp3 = null;
            Exception exc = null;

            // The result object is created before the lookup. However, any failure in the first
            // try block is rethrown, so the caller never receives a half-filled object from that
            // stage.
            obj = new ObjInfo();

            try {
                // 基本情報
                objInfo = SkyChart.Find(tg);
                objName = (string)objInfo.get_Property(TheSky6Library.SkObjectInformationProperty.I_OI_OBJECTNAME);      // Object Name
                localName = (string)objInfo.get_Property(TheSky6Library.SkObjectInformationProperty.I_OI_LOCALIZEDNAME);    // Localized Name
                obj.RA2000 = (double)objInfo.get_Property(TheSky6Library.SkObjectInformationProperty.I_OI_RAJ2000);              // RA-J2000
                obj.Dec2000 = (double)objInfo.get_Property(TheSky6Library.SkObjectInformationProperty.I_OI_DECJ2000);               // DE-J2000
                obj.Size1 = (double)objInfo.get_Property(TheSky6Library.SkObjectInformationProperty.I_OI_XANGSIZE);               // Width-Angular Size
                obj.Size2 = (double)objInfo.get_Property(TheSky6Library.SkObjectInformationProperty.I_OI_YANGSIZE);               // Height-Angular Size
                obj.Mag = (double)objInfo.get_Property(TheSky6Library.SkObjectInformationProperty.I_OI_BESTMAG);                // Brightest Visual Magnitude
                obj.TypeID = (int)objInfo.get_Property(TheSky6Library.SkObjectInformationProperty.I_OI_GENERALCATOBJTYPE);       // General Catalog type
                // Passing an int selects the private GetType(int) overload rather than
                // Object.GetType(), turning the catalog type number into a localized label.
                obj.Type = GetType(obj.TypeID);
                obj.catid = (int)objInfo.get_Property(TheSky6Library.SkObjectInformationProperty.I_OI_CATEGORYTYPE);            // Catalog category type
                obj.index = (int)objInfo.get_Property(TheSky6Library.SkObjectInformationProperty.I_OI_CATINDEXINTVALUE);      // Catalog index int value
                obj.ngcic = (int)objInfo.get_Property(TheSky6Library.SkObjectInformationProperty.I_OI_CATINDEXINTSUFFIXVALUE); // Catalog index suffix int value
                obj.catalogid = (string)objInfo.get_Property(TheSky6Library.SkObjectInformationProperty.T_OI_CATALOGID);                // Catalog ID string
                // Messier objects take their constellation from the built-in tables indexed by
                // Messier number. Every other catalog parses the constellation from the popup menu
                // text.
                if (obj.catalogid.Contains("Messier")) {
                    obj.Constellation = "";
                    // Constellation stays "" unless the name splits into exactly two
                    // space-separated parts whose second part is a number below 111.
                    stemp = objName.Split(' ');
                    if (stemp.Length == 2) {
                        // A non-numeric second part throws here; the outer catch rethrows it to
                        // the caller.
                        m = Convert.ToInt32(stemp[1]);
                        // Both Messier tables hold 110 entries, so m runs from 1 to 110 and
                        // indexes them as m - 1. For an objName such as "M 31", m = 31 reads index
                        // 30, which gives "アンドロメダ" and NGC 224.
                        if (m < 111) {
                            if (mLanguage == 0) {
                                obj.Constellation = MesToCol[m - 1];
                            } else {
                                // The tables store Japanese names, so English mode maps the name
                                // back to its abbreviation, for example "アンドロメダ" to "AND".
                                obj.Constellation = ToENGConstellation(MesToCol[m - 1]);
                            }
                            // A zero entry leaves the localized name unchanged. A non-zero entry
                            // replaces it with "NGC " plus the number, so index 30 yields "NGC
                            // 224".
                            int inum = MesToNGC[m - 1];
                            if (inum != 0) {
                                localName = "NGC " + inum;
                            }
                        }
                    }
                } else {
                    // GetConstellation scans this multi-line text for its constellation line.
                    obj.Constellation = GetConstellation((string)objInfo.get_Property(TheSky6Library.SkObjectInformationProperty.S_OI_POPUPMENUTEXT)); // PopUp Menu Text
                }
                obj.name = "";
                // Splitting on spaces and joining the parts strips every space, so "M 31" becomes
                // "M31". An empty name leaves obj.name as "".
                if (objName != "") {
                    stemp2 = objName.Split(' ');
                    for (i = 0; i < stemp2.Length; i++) {
                        obj.name = obj.name + stemp2[i];
                    }
                }
                obj.name2 = "";
                // The same space stripping applies to the localized or NGC name, so "NGC 224"
                // becomes "NGC224".
                if (localName != "") {
                    stemp3 = localName.Split(' ');
                    for (j = 0; j < stemp3.Length; j++) {
                        obj.name2 = obj.name2 + stemp3[j];
                    }
                }
            } catch (Exception e) {
                exc = e;
                // Failures while reading the basic properties, the Messier lookup or the
                // constellation parse propagate to the caller. The ephemeris reads below fall back
                // to default values instead.
                throw exc;
            }

            // Each ephemeris value is read in its own try block, so one failure does not prevent
            // the others from being read.
            try {
                obj.RaiseTime = (double)objInfo.get_Property(TheSky6Library.SkObjectInformationProperty.I_OI_EPHEM_R_S_RISEHA);
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
                // If the read throws, 999 is stored in place of the hour angle; the same fallback
                // is used for the transit and set values.
                obj.RaiseTime = 999;
            }

            try {
                obj.TransitTime = (double)objInfo.get_Property(TheSky6Library.SkObjectInformationProperty.I_OI_EPHEM_R_S_TRANSITHA);
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
                obj.TransitTime = 999;
            }

            try {
                obj.SetTime = (double)objInfo.get_Property(TheSky6Library.SkObjectInformationProperty.I_OI_EPHEM_R_S_SETHA);
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
                obj.SetTime = 999;
            }

            try {
                // If the visibility read throws, 0 is stored.
                obj.Visible = (int)objInfo.get_Property(TheSky6Library.SkObjectInformationProperty.I_OI_USER_ISVISIBLE);
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
                obj.Visible = 0;
            }

            return obj;
        }

        // ----------------------------------------------
        // Centering
        // 指定天体を画面センターにする
        //
        // RA  : 赤経
        // Dec : 赤緯
        // ----------------------------------------------
        public void Centering(double RA, double Dec) {
            Exception exc = null;

            try {
                // Setting both chart coordinates moves the chart centre; a failure on the first
                // setter skips the second.
                SkyChart.RightAscension = RA;
                SkyChart.Declination = Dec;
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
            }
        }

        // ----------------------------------------------
        // Zoom
        // ズームする
        //
        // FOV : FOV(視野角)を指定
        // ----------------------------------------------
        public void Zoom(double FOV) {
            Exception exc = null;

            try {
                // The chart field of view is set directly; errors are swallowed, so the view
                // simply stays unchanged.
                SkyChart.FieldOfView = FOV;
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
            }
        }

        // ----------------------------------------------
        // GetZooming
        // 拡大縮小を取得する
        // ----------------------------------------------
        public double GetZooming() {
            double r;
            Exception exc = null;

            try {
                r = SkyChart.FieldOfView;
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
                // If the chart cannot be read, 8 is returned so callers still get a usable field
                // of view.
                r = 8;
            }
            return r;
        }

        // ----------------------------------------------
        // FovSearch
        // FOV検索初期化
        // ----------------------------------------------
        public void FovSearch(string te, string ca) {
            Exception exc = null;

            try {
                // Initialises the state that FovNext reads. If SkyFov.Count throws, nNum and
                // nCount keep whatever they held before.
                cam = ca;
                tele = te;
                nNum = 0;
                // The count is taken once here, so FOVs added or removed later are not seen until
                // FovSearch runs again.
                nCount = SkyFov.Count;
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
            }
        }

        // ----------------------------------------------
        // FovNext
        // 次のFOV情報を取得します
        // ----------------------------------------------
        public string FovNext() {
            string r = null;
            string tmp = "";
            Exception exc = null;

            // Resumes scanning at nNum and stops at the first FOV whose name contains both stored
            // substrings. It returns "" when the list is exhausted or a read fails.
            while (nNum < nCount) {
                try {
                    r = SkyFov.get_Name(nNum);
                    // The index advances before the test, so the next call starts after a match
                    // instead of returning the same FOV again.
                    nNum++;
                    // This is a substring test, not exact equality. With tele "C11" and cam "ST8",
                    // a name such as "C11 ST8 f/6" matches.
                    if (r.Contains(cam) && r.Contains(tele)) {
                        tmp = r;
                        break;
                    }
                } catch (Exception e) {
                    exc = e;
                    string ex = exc.Message;
                    tmp = "";
                    // An exception ends the scan with ""; nNum has already moved past the failing
                    // index if get_Name succeeded.
                    break;
                }
            }
            return tmp;
        }

        // ----------------------------------------------
        // FovSetVisible
        // 視野角を可視に設定/解除する
        // ----------------------------------------------
        public void FovSetVisible(string fov, bool sw) {
            int visible;
            Exception exc = null;

            // TheSky stores visibility as an int, so the flag becomes 1 or 0.
            if (sw) {
                visible = 1;
            } else {
                visible = 0;
            }

            try {
                SkyFov.set_Property(fov, TheSky6Library.skMyFOVElement.SK_MF_FOV, TheSky6Library.skMyFOVProperty.SK_MFP_VISIBLE, visible);
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
            }
        }

        // ----------------------------------------------
        // FovGetVisible
        // 視野角の表示状態を取得します
        // ----------------------------------------------
        public bool FovGetVisible(string fov) {
            bool r;
            Exception exc = null;

            try {
                int visible = (int)SkyFov.get_Property(fov, TheSky6Library.skMyFOVElement.SK_MF_FOV, TheSky6Library.skMyFOVProperty.SK_MFP_VISIBLE);
                // Only the exact value 1 counts as visible; any other value, or a failed read,
                // gives false.
                if (visible == 1) {
                    r = true;
                } else {
                    r = false;
                }
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
                r = false;
            }
            return r;
        }

        // ----------------------------------------------
        // FovSetPosAngle
        // 視野角の方位をセットします
        // ----------------------------------------------
        public void FovSetPosAngle(string fov, double pa) {
            Exception exc = null;

            try {
                SkyFov.set_Property(fov, TheSky6Library.skMyFOVElement.SK_MF_FOV, TheSky6Library.skMyFOVProperty.SK_MFP_POSITIONANGLE, pa);
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
            }
        }

        // ----------------------------------------------
        // FovGetPosAngle
        // 視野角の方位を取得する
        // ----------------------------------------------
        public double FovGetPosAngle(string fov) {
            double r;
            Exception exc = null;

            try {
                // A failed read returns 0 degrees, which looks the same as a real position angle
                // of 0.
                r = (double)SkyFov.get_Property(fov, TheSky6Library.skMyFOVElement.SK_MF_FOV, TheSky6Library.skMyFOVProperty.SK_MFP_POSITIONANGLE);
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
                r = 0;
            }
            return r;
        }

        // ----------------------------------------------
        // FovToCenter
        // 指定されたFOV情報をセンターに移動させます
        // ----------------------------------------------
        public void FovToCenter(string fov) {
            Exception exc = null;

            try {
                // The reference frame is set first and both offsets are then zeroed, which places
                // the FOV at the chart centre. If one of these writes fails, the later ones are
                // skipped.
                SkyFov.set_Property(fov, TheSky6Library.skMyFOVElement.SK_MF_FOV, TheSky6Library.skMyFOVProperty.SK_MFP_REF_FRAME, TheSky6Library.skMyFOVReferenceFrame.SK_MFP_REF_FRAME_ANGULAR_DIST_POSANG);
                SkyFov.set_Property(fov, TheSky6Library.skMyFOVElement.SK_MF_FOV, TheSky6Library.skMyFOVProperty.SK_MFP_XOFFSET, 0.0);
                SkyFov.set_Property(fov, TheSky6Library.skMyFOVElement.SK_MF_FOV, TheSky6Library.skMyFOVProperty.SK_MFP_YOFFSET, 0.0);
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
            }
        }

        // ----------------------------------------------
        // FovResetVisible
        // TheSky上での指定されたFOVのみ表示します
        // ----------------------------------------------
        public void FovResetVisible(string fov) {
            int i;
            string n = null;
            int visible;
            Exception exc = null;

            try {
                i = 0;
                // Count is read again on every pass; each FOV is set visible only if its name
                // exactly equals fov, and all others are hidden.
                while (i < SkyFov.Count) {
                    n = SkyFov.get_Name(i);
                    // Unlike FovNext, this uses whole-name equality. An unknown name therefore
                    // hides every FOV.
                    if (fov == n) {
                        visible = 1;
                    } else {
                        visible = 0;
                    }
                    // An exception stops the loop, and the FOVs already processed keep their new
                    // visibility.
                    SkyFov.set_Property(n, TheSky6Library.skMyFOVElement.SK_MF_FOV, TheSky6Library.skMyFOVProperty.SK_MFP_VISIBLE, visible);
                    i++;
                }
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
            }
        }

        // ----------------------------------------------
        // RAToString
        // 赤経座標から文字列に変換
        // ----------------------------------------------
        public string RAToString(double ra) {
            // There is no try block: if Open has not run, or the conversion fails, the exception
            // reaches the caller. The same applies to the other two converters.
            string str = SkyUty.ConvertSexagesimalToString(ra, TheSky6Library.SkUtilsSexagesimalFormat.I_BEST_SEXAGESIMAL_RA_DEC, TheSky6Library.SkUtilsSexagesimalSigFigs.I_RA_HHMMSSS);
            return str;
        }

        // ----------------------------------------------
        // DecToString
        // 赤緯座標から文字列に変換
        // ----------------------------------------------
        public string DecToString(double dec) {
            // Declination uses the signed sexagesimal format, so negative values keep their sign.
            string str = SkyUty.ConvertSexagesimalToString(dec, TheSky6Library.SkUtilsSexagesimalFormat.I_SEXAGESIMAL_WITH_SIGN, TheSky6Library.SkUtilsSexagesimalSigFigs.I_RA_HHMMSSS);
            return str;
        }

        // ----------------------------------------------
        // TimeToString
        // 時角座標から文字列に変換
        // ----------------------------------------------
        public string TimeToString(double time) {
            // The hour-angle format suits the rise, transit and set values that Find returns.
            string str = SkyUty.ConvertSexagesimalToString(time, TheSky6Library.SkUtilsSexagesimalFormat.I_BEST_SEXAGESIMAL_HA, TheSky6Library.SkUtilsSexagesimalSigFigs.I_RA_HHMMSSS);
            return str;
        }

        // ----------------------------------------------
        // Connect
        // 接続
        // ----------------------------------------------
        public void Connect() {
            Exception exc = null;

            try {
                // Connection errors are shown to the user in a message box instead of being
                // returned.
                SkyTele.Connect();
            } catch (Exception e) {
                exc = e;
                MessageBox.Show(exc.Message);
            }
        }

        // ----------------------------------------------
        // Disconenct
        // 切断
        // ----------------------------------------------
        public void Disconenct() {
            Exception exc = null;

            try {
                // Disconnects only when the telescope object reports a connection, and does so
                // through the TheSky application object rather than the telescope object.
                if (SkyTele.IsConnected == 1) {
                    SkySky.DisconnectTelescope();
                }
            } catch (Exception e) {
                exc = e;
                MessageBox.Show(exc.Message);
            }
        }

        // ----------------------------------------------
        // Quit
        // TheSkyを終了させます
        // ----------------------------------------------
        public void Quit() {
            // There is no try block, so a failure, or a null SkySky before Open, propagates to the
            // caller.
            SkySky.Quit();
        }

        // ----------------------------------------------
        // GetCurrent
        // 現在望遠鏡が向いている赤経,赤緯を返します
        //
        // o : 要素0:赤経, 要素1:赤緯
        // ----------------------------------------------
        public double[] GetCurrent() {
            double[] o = null;
            Exception exc = null;

            o = new double[2];
            try {
                // GetRaDec must run first, because it refreshes dRa and dDec. Reading them without
                // it would return stale values.
                SkyTele.GetRaDec();
                o[0] = SkyTele.dRa;
                o[1] = SkyTele.dDec;
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
                // On failure {0, 0} is returned, which cannot be told apart from a real position
                // at RA 0 and Dec 0.
                o[0] = 0;
                o[1] = 0;
            }
            return o;
        }

        // ----------------------------------------------
        // Goto
        // 指定座標へ導く
        // ----------------------------------------------
        public void Goto(double ra, double dec, string sys) {
            Exception exc = null;

            try {
                SkyTele.SlewToRaDec(ra, dec, sys);
            } catch (Exception e) {
                exc = e;
                // Errors whose message contains "No connection" get a localized message; every
                // other error shows its raw message.
                if (exc.Message.Contains("No connection")) {
                    if (mLanguage == 0) {
                        MessageBox.Show("望遠鏡に接続していません");
                    } else {
                        MessageBox.Show("No connection to telescope");
                    }
                } else {
                    MessageBox.Show(exc.Message);
                }
                return;
            }
        }

        // ----------------------------------------------
        // Sync
        // 指定座標にシンク
        // ----------------------------------------------
        public void Sync(double ra, double dec, string sys) {
            Exception exc = null;

            try {
                // Uses the same error handling as Goto: a localized message for "No connection"
                // and the raw text otherwise.
                SkyTele.Sync(ra, dec, sys);
            } catch (Exception e) {
                exc = e;
                if (exc.Message.Contains("No connection")) {
                    if (mLanguage == 0) {
                        MessageBox.Show("望遠鏡に接続していません");
                    } else {
                        MessageBox.Show("No connection to telescope");
                    }
                } else {
                    MessageBox.Show(exc.Message);
                }
                return;
            }
        }

        // ----------------------------------------------
        // GotoHome
        // ホームポジションに導く
        // ----------------------------------------------
        public void GotoHome() {
            Exception exc = null;

            try {
                // Homing errors are reported in a message box and not returned.
                SkyTele.FindHome();
            } catch (Exception e) {
                exc = e;
                MessageBox.Show(exc.Message);
            }
        }

        // ----------------------------------------------
        // ConvertToCurrent
        // 座標変換
        // ----------------------------------------------
        public double[] ConvertToCurrent(double ra, double dec) {
            double[] r = null;
            object[] radec;
            Exception exc = null;

            r = new double[2];
            try {
                // The precession result comes back as an object array. Each element is converted
                // through its string form, so the parse follows the current culture.
                radec = (object[])SkyUty.Precess2000ToNow(ra, dec);
                r[0] = Convert.ToDouble(radec[0].ToString());
                r[1] = Convert.ToDouble(radec[1].ToString());
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
                // On any failure the input coordinates are returned unchanged, so callers always
                // get two values.
                r[0] = ra;
                r[1] = dec;
            }
            return r;
        }

        // ----------------------------------------------
        // ConvertTo2000
        // 座標変換
        // ----------------------------------------------
        public double[] ConvertTo2000(double ra, double dec) {
            double[] r = null;
            object[] radec;
            Exception exc = null;

            r = new double[2];
            try {
                // Uses the same conversion path as ConvertToCurrent in the opposite direction, and
                // also returns the input unchanged on failure.
                radec = (object[])SkyUty.PrecessNowTo2000(ra, dec);
                r[0] = Convert.ToDouble(radec[0].ToString());
                r[1] = Convert.ToDouble(radec[1].ToString());
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
                r[0] = ra;
                r[1] = dec;
            }
            return r;
        }

        // ----------------------------------------------
        // Language
        // 言語設定
        // ----------------------------------------------
        public int Language {
            // Find, GetType, GetConstellation, Goto and Sync read this value each time they run,
            // so a change takes effect on their next call.
            get {
                return mLanguage;
            }
            set {
                mLanguage = value;
            }
        }

        // ----------------------------------------------
        // GetType
        // 天体種別取得
        // ----------------------------------------------
        private string GetType(int typeId) {
            string r = null;

            r = "";
            // Maps catalog type numbers to labels: 0–3 star, 4–10 galaxy, 11 open cluster, 12
            // globular cluster, 17 planetary nebula. Any other number yields "".
            if (mLanguage == 0) {
                if ((typeId >= 0) && (typeId <= 3)) {
                    r = "星";
                } else if ((typeId >= 4) && (typeId <= 10)) {
                    r = "系外銀河";
                } else if (typeId == 11) {
                    r = "散開星団";
                } else if (typeId == 12) {
                    r = "球状星団";
                } else if ((typeId >= 12) && (typeId <= 16)) {
                    r = "散光星雲";
                } else if (typeId == 17) {
                    r = "惑星状星雲";
                }
            } else {
                if ((typeId >= 0) && (typeId <= 3)) {
                    r = "Star";
                } else if ((typeId >= 4) && (typeId <= 10)) {
                    r = "Galaxy";
                } else if (typeId == 11) {
                    r = "Open Cluster";
                } else if (typeId == 12) {
                    r = "Globular Cluster";
                } else if ((typeId >= 12) && (typeId <= 16)) {
                    r = "Diffuse nebula";
                } else if (typeId == 17) {
                    r = "Planetary Nebula";
                }
            }

            return r;
        }

        // ----------------------------------------------
        // GetConstellation
        // 星座取得
        // ----------------------------------------------
        private string GetConstellation(string popupText) {
            int i;
            string r = null;
            string[] str = null;

            // \rで分割
            r = "";
            // The popup text is split into lines on carriage returns.
            str = popupText.Split('\r');
            for (i = 0; i < str.Length; i++) {
                if (str[i].Contains("Constellation")) {
                    // Drops the first 16 characters of the matching line. A shorter line throws,
                    // and Find rethrows that error. The loop does not break, so the last line
                    // containing "Constellation" wins.
                    r = str[i].Substring(16);
                    int no;
                    // ConEngName and ConName are parallel 88-entry arrays, so the index of an
                    // abbreviation gives its Japanese name; for example, "ORI" at index 16 maps to
                    // "オリオン".
                    for (no = 0; no < ConEngName.Length; no++) {
                        if (ConEngName[no] == r) {
                            // English mode keeps the abbreviation as parsed. Text with no table
                            // match is returned unchanged in both modes.
                            if (mLanguage == 0) {
                                r = ConName[no];
                            }
                            break;
                        }
                    }
                }
            }
            return r;
        }

        // ----------------------------------------------
        // ToENGConstellation
        // 日本語星座から英語星座へ
        // ----------------------------------------------
        private string ToENGConstellation(string name) {
            int no;
            string r = null;
            Exception exc = null;

            r = "";
            try {
                // This is the reverse lookup over the same parallel arrays. A Japanese name that
                // is not in the table returns "".
                for (no = 0; no < ConName.Length; no++) {
                    if (ConName[no] == name) {
                        r = ConEngName[no];
                        break;
                    }
                }
            } catch (Exception e) {
                exc = e;
                string ex = exc.Message;
            }
            return r;
        }

        // ----------------------------------------------
        // Dispose
        // 終了処理
        // ----------------------------------------------
        protected virtual void Dispose(bool disposing) {
            // Destruct drops the COM references through Close.
            if (disposing) {
                Destruct();
            }
        }

        public void Dispose() {
            // Runs the same release path as Close and then tells the GC to skip finalization for
            // this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // ----------------------------------------------
        // 変数
        // ----------------------------------------------
        private static string[] ConName = new string[] { "アンドロメダ", "いっかくじゅう", "いて", "いるか", "インディアン", "うお", "うさぎ", "うしかい", "うみへび", "エリダヌス", 
            "おうし", "おおいぬ", "おおかみ", "おおぐま", "おとめ", "おひつじ", "オリオン", "がか", "カシオペヤ", "かじき", 
            "かに", "かみのけ", "カメレオン", "からす", "かんむり", "きょしちょう", "ぎょしゃ", "きりん", "くじゃく", "くじら", 
            "ケフェウス", "ケンタウルス", "けんびきょう", "こいぬ", "こうま", "こぎつね", "こぐま", "こじし", "コップ", "こと", 
            "コンパス", "さいだん", "さそり", "さんかく", "しし", "じょうぎ", "たて", "ちょうこくぐ", "ちょうこくしつ", "つる", 
            "テーブルさん", "てんびん", "とかげ", "とけい", "とびうお", "とも", "はえ", "はくちょう", "はちぶんぎ", "はと", 
            "ふうちょう", "ふたご", "ペガスス", "へび", "へびつかい", "ヘルクレス", "ペルセウス", "ほ", "ぼうえんきょう", "ほうおう", 
            "ポンプ", "みずがめ", "みずへび", "みなみじゅうじ", "みなみのうお", "みなみのかんむり", "みなみのさんかく", "や", "やぎ", "やまねこ", 
            "らしんばん", "りゅう", "りゅうこつ", "りょうけん", "レチクル", "ろ", "ろくぶんぎ", "わし" };

        /// <summary>
        /// Constellation abbreviations in the same order as ConName; both GetConstellation and
        /// ToENGConstellation depend on the two arrays staying aligned.
        /// </summary>
        private static string[] ConEngName = new string[] { "AND", "MON", "SGR", "DEL", "IND", "PSC", "LEP", "BOO", "HYA", "ERI", 
            "TAU", "CMA", "LUP", "UMA", "VIR", "ARI", "ORI", "PIC", "CAS", "DOR", 
            "CNC", "COM", "CHA", "CRV", "CRB", "TUC", "AUR", "CAM", "PAV", "CET", 
            "CEP", "CEN", "MIC", "CMI", "EQU", "VUL", "UMI", "LMI", "CRT", "LYR", 
            "CIR", "ARA", "SCO", "TRI", "LEO", "NOR", "SCT", "CAE", "SCL", "GRU", 
            "MEN", "LIB", "LAC", "HOR", "VOL", "PUP", "MUS", "CYG", "OCT", "COL", 
            "APS", "GEM", "PEG", "SER", "OPH", "HER", "PER", "VEL", "TEL", "PHE", 
            "ANT", "AQR", "HYI", "CRU", "PSA", "CRA", "TRA", "SGE", "CAP", "LYN", 
            "PYX", "DRA", "CAR", "CVN", "RET", "FOR", "SEX", "AQL" };

        /// <summary>
        /// 110 entries indexed by Messier number minus one. A zero entry makes Find keep the
        /// catalog's own localized name.
        /// </summary>
        private static int[] MesToNGC = new int[] { 1952, 7089, 5272, 6121, 5904, 6405, 6475, 6523, 6333, 6254, 
                                        6705, 6218, 6205, 6402, 7078, 6611, 6618, 6613, 6273, 6514, 
                                        6531, 6656, 6494, 6603, 0, 6694, 6853, 6626, 6913, 7099, 
                                        224, 221, 598, 1039, 2168, 1960, 2099, 1912, 7092, 0, 
                                        2287, 1976, 1982, 2632, 0, 2437, 2422, 2548, 4472, 2323, 
                                        5194, 7654, 5024, 6715, 6809, 6779, 6720, 4579, 4621, 4649, 
                                        4303, 6266, 5055, 4826, 3623, 3627, 2682, 4590, 6637, 6681, 
                                        6838, 6981, 6994, 628, 6864, 650, 1068, 2068, 1904, 6093, 
                                        3031, 3034, 5236, 4374, 4382, 4406, 4486, 4501, 4552, 4569, 
                                        4548, 6341, 2447, 4736, 3351, 3368, 3587, 4192, 4254, 4321, 
                                        5457, 5866, 581, 4594, 3379, 4258, 6171, 3556, 3992, 205 };

        /// <summary>
        /// Japanese constellation names for Messier objects 1 to 110, in the same order as
        /// MesToNGC. Each entry must also appear in ConName so that the English lookup can find it.
        /// </summary>
        private static string[] MesToCol = new string[] { "おうし", "みずがめ", "りょうけん", "さそり", "へび", "さそり", "さそり", "いて", "へびつかい", "へびつかい",
                                        "たて", "へびつかい", "ヘルクレス", "へびつかい", "ペガスス", "へび", "いて", "いて", "へびつかい", "いて",
                                        "いて", "いて", "いて", "いて", "いて", "たて", "こぎつね", "いて", "はくちょう", "やぎ",
                                        "アンドロメダ", "アンドロメダ", "さんかく", "ペルセウス", "ふたご", "ぎょしゃ", "ぎょしゃ", "ぎょしゃ", "はくちょう", "おおぐま",
                                        "おおいぬ", "オリオン", "オリオン", "かに", "おうし", "とも", "とも", "うみへび", "おとめ", "いっかくじゅう",
                                        "りょうけん", "カシオペヤ", "かみのけ", "いて", "いて", "こと", "こと", "おとめ", "おとめ", "おとめ",
                                        "おとめ", "へびつかい", "りょうけん", "かみのけ", "しし", "しし", "かに", "うみへび", "いて", "いて",
                                        "や", "みずがめ", "みずがめ", "うお", "いて", "ペルセウス", "くじら", "オリオン", "うさぎ", "さそり",
                                        "おおぐま", "おおぐま", "うみへび", "おとめ", "かみのけ", "おとめ", "おとめ", "かみのけ", "おとめ", "おとめ",
                                        "かみのけ", "ヘルクレス", "とも", "りょうけん", "しし", "しし", "おおぐま", "かみのけ", "かみのけ", "かみのけ",
                                        "おおぐま", "りゅう", "カシオペヤ", "おとめ", "しし", "りょうけん", "へびつかい", "おおぐま", "おおぐま", "アンドロメダ" };

    }

}
