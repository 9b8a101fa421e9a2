/*
 * Drives SkyDB's TheSky wrapper against TheSky6Library, whose running state all its objects share.
 * The constructor quits that state before each test, so the data file is read again and no chart,
 * FOV or telescope change carries over; Dispose then closes the session. Some tests read the
 * library classes directly, such as StarChartClass, MyFOVsClass and TheSkyRASCOMTeleClass, to
 * check what the wrapper set.
 */
using Xunit;

// The stand-in holds the one running TheSky, which all tests share.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SkyDB.Tests {
    using System;
    using TheSky6Library;

    public class TheSkyTests : IDisposable {
        private TheSky sky;

        // Each test starts with a fresh TheSky: Quit ends the one running.
        public TheSkyTests() {
            // This works only because tests do not run in parallel, which the assembly attribute
            // above ensures.
            new TheSkyRASCOMTheSkyClass().Quit();
            sky = new TheSky();
            sky.Open();
        }

        public void Dispose() {
            sky.Close();
        }

        [Fact]
        public void SessionOpensAndQuitEndsTheTelescopeConnection() {
            TheSky other = new TheSky();
            // A TheSky that was never opened throws NullReferenceException on Quit, and so does
            // one after Close.
            Assert.Throws<NullReferenceException>(() => other.Quit());

            sky.Refresh();
            sky.Connect();
            // Quit ends the shared state, so a new telescope object sees it freshly loaded and
            // unconnected.
            sky.Quit();
            Assert.Equal(0, new TheSkyRASCOMTeleClass().IsConnected);
            sky.Close();
            Assert.Throws<NullReferenceException>(() => sky.Quit());
            // The fixture's Dispose calls Close again after this test, so a second Close is
            // expected not to throw.
            sky.Dispose();
        }

        [Fact]
        public void FindReadsAMessierObjectFromTheTables() {
            ObjInfo o = sky.Find("M31");
            Assert.Equal("M31", o.name);
            // For a Messier object with an NGC number, name2 is that NGC designation. M45, below,
            // has none and keeps its local name.
            Assert.Equal("NGC224", o.name2);
            Assert.Equal("アンドロメダ", o.Constellation);
            Assert.Equal("系外銀河", o.Type);
            Assert.Equal(0.712306, o.RA2000);
            Assert.Equal(41.269167, o.Dec2000);
            Assert.Equal(190, o.Size1);
            Assert.Equal(3.4, o.Mag);
            Assert.Equal(0, o.TransitTime);
            // Transit is hour angle 0, and rise and set lie symmetrically on either side of it.
            Assert.True(o.RaiseTime < 0 && o.SetTime == -o.RaiseTime);
            Assert.Equal(1, o.Visible);
        }

        [Fact]
        public void EnglishModeGivesTheAbbreviationAndEnglishType() {
            sky.Language = 1;
            // "M 31" with a space finds the same object as "M31".
            ObjInfo o = sky.Find("M 31");
            Assert.Equal("AND", o.Constellation);
            Assert.Equal("Galaxy", o.Type);
            // English mode gives the three-letter uppercase abbreviation for non-Messier objects
            // too.
            Assert.Equal("CYG", sky.Find("NGC 7000").Constellation);
        }

        [Fact]
        public void OtherObjectsTakeTheConstellationFromThePopupText() {
            ObjInfo o = sky.Find("NGC 7000");
            Assert.Equal("はくちょう", o.Constellation);
            Assert.Equal("NorthAmericaNebula", o.name2);
            Assert.Equal("散光星雲", o.Type);
        }

        [Fact]
        public void MessierObjectWithoutNgcNumberKeepsItsLocalName() {
            ObjInfo o = sky.Find("M 45");
            Assert.Equal("Pleiades", o.name2);
            Assert.Equal("おうし", o.Constellation);
        }

        [Fact]
        public void StarThatNeverSetsGets999() {
            ObjInfo o = sky.Find("Polaris");
            // For this star the library's rise and set hour angles throw, and Find is expected to
            // turn that into 999 instead of failing.
            Assert.Equal(999, o.RaiseTime);
            Assert.Equal(999, o.SetTime);
            Assert.Equal(0, o.TransitTime);
            Assert.Equal("こぐま", o.Constellation);
        }

        [Fact]
        public void UnknownNameThrows() {
            // Any exception type is accepted.
            Assert.ThrowsAny<Exception>(() => sky.Find("M 99"));
        }

        [Fact]
        public void ChartViewMovesAndZooms() {
            sky.Centering(3.79, 24.1);
            sky.Zoom(2.5);
            // A new StarChartClass reads the shared state, so it sees the centre that the wrapper
            // set.
            StarChartClass chart = new StarChartClass();
            Assert.Equal(3.79, chart.RightAscension);
            Assert.Equal(24.1, chart.Declination);
            // GetZooming gives back the value passed to Zoom.
            Assert.Equal(2.5, sky.GetZooming());
        }

        [Fact]
        public void FovSearchGivesNamesHoldingBothStrings() {
            sky.FovSearch("FSQ106", "ST-10XME");
            Assert.Equal("FSQ106 ST-10XME", sky.FovNext());
            // Once the matches are used up, every further call gives "".
            Assert.Equal("", sky.FovNext());
            Assert.Equal("", sky.FovNext());
        }

        [Fact]
        public void FovDisplayShowsOneSetsAngleAndCentres() {
            // FovResetVisible shows this FOV and hides every other one.
            sky.FovResetVisible("FSQ106 EOS 5D");
            Assert.True(sky.FovGetVisible("FSQ106 EOS 5D"));
            Assert.False(sky.FovGetVisible("FSQ106 ST-10XME"));
            Assert.False(sky.FovGetVisible("MT160 ST-10XME"));
            sky.FovSetVisible("MT160 ST-10XME", true);
            Assert.True(sky.FovGetVisible("MT160 ST-10XME"));
            // The library throws for an unknown FOV name, so false here means the wrapper does not
            // pass that exception on.
            Assert.False(sky.FovGetVisible("no such FOV"));

            sky.FovSetPosAngle("FSQ106 EOS 5D", 30.5);
            Assert.Equal(30.5, sky.FovGetPosAngle("FSQ106 EOS 5D"));

            MyFOVsClass fovs = new MyFOVsClass();
            fovs.set_Property("FSQ106 EOS 5D", skMyFOVElement.SK_MF_FOV, skMyFOVProperty.SK_MFP_XOFFSET, 1.5);
            // FovToCenter sets the X offset back to 0 and sets the reference frame to angular
            // distance and position angle.
            sky.FovToCenter("FSQ106 EOS 5D");
            Assert.Equal(0.0, fovs.get_Property("FSQ106 EOS 5D", skMyFOVElement.SK_MF_FOV, skMyFOVProperty.SK_MFP_XOFFSET));
            Assert.Equal(skMyFOVReferenceFrame.SK_MFP_REF_FRAME_ANGULAR_DIST_POSANG, fovs.get_Property("FSQ106 EOS 5D", skMyFOVElement.SK_MF_FOV, skMyFOVProperty.SK_MFP_REF_FRAME));
        }

        [Fact]
        public void CoordinatesBecomeSexagesimalText() {
            Assert.Equal("00h 42m 44.3s", sky.RAToString(0.712306));
            Assert.Equal("+41° 16' 09\"", sky.DecToString(41.269167));
            Assert.Equal("-05° 30' 00\"", sky.DecToString(-5.5));
            // -5.2083333 h is 5 h 12 m 30.0 s, and the hour-angle text keeps the sign, which RA
            // text never has.
            Assert.Equal("-05h 12m 30.0s", sky.TimeToString(-5.2083333));
        }

        [Fact]
        public void PrecessionGoesToTodayAndBack() {
            // Years since the start of 2000, used to turn the total shift into a yearly rate.
            double years = (DateTime.UtcNow - new DateTime(2000, 1, 1)).TotalDays / 365.25;
            double[] now = sky.ConvertToCurrent(0.712306, 41.269167);
            // M31 moves about 3.29 s of RA and 19.7" of Dec a year.
            Assert.InRange((now[0] - 0.712306) * 3600 / years, 3.2, 3.4);
            Assert.InRange((now[1] - 41.269167) * 3600 / years, 19.2, 20.2);

            double[] back = sky.ConvertTo2000(now[0], now[1]);
            // The round trip back to J2000 must agree to 9 decimal places.
            Assert.Equal(0.712306, back[0], 9);
            Assert.Equal(41.269167, back[1], 9);
        }

        [Fact]
        public void TelescopeSlewsSyncsReportsAndGoesHome() {
            sky.Connect();
            sky.Goto(0.712306, 41.269167, "M31");
            // The slew is expected to end exactly on the target.
            Assert.Equal(new double[] { 0.712306, 41.269167 }, sky.GetCurrent());
            sky.Sync(3.79, 24.1, "M45");
            Assert.Equal(new double[] { 3.79, 24.1 }, sky.GetCurrent());
            sky.GotoHome();
            // Home is RA 0, Dec 90.
            Assert.Equal(new double[] { 0, 90 }, sky.GetCurrent());

            sky.Disconenct();
            Assert.Equal(0, new TheSkyRASCOMTeleClass().IsConnected);
            // With no connection, GetCurrent is expected to give { 0, 0 } instead of throwing,
            // although the library's GetRaDec throws when not connected.
            Assert.Equal(new double[] { 0, 0 }, sky.GetCurrent());
        }
    }
}
