/*
 * Checks how MyProfile keeps its settings file and its telescope, camera and history lists. The
 * constructor points XDG_CONFIG_HOME at a new, uncreated temporary folder, so a read finds no
 * file, or only what that test wrote. Each test reads a profile, changes it and may write it. A
 * new instance read afterwards shows what was kept.
 */
namespace SkyDB.Tests {
    using System;
    using System.IO;
    using Xunit;

    // Each test gets its own ApplicationData folder (Mono reads XDG_CONFIG_HOME).
    public class ProfileTests {
        private string file;

        public ProfileTests() {
            // xUnit builds a new class instance for each test, so a new GUID gives each test a
            // separate folder. The folder is not created, so the first read sees no file.
            string dir = Path.Combine(Path.GetTempPath(), "skydb-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            // This is the path where MyProfile writes. The file holds XML despite its .ini name,
            // as SettingsAreWrittenAsXmlAndReadBack checks.
            file = Path.Combine(dir, "Aries", "SkyDB.ini");
        }

        /// <summary>
        /// A new MyProfile is used for every read, so its values come from the file and not from an
        /// earlier instance.
        /// </summary>
        private static MyProfile Read() {
            MyProfile p = new MyProfile();
            p.ReadProfile();
            return p;
        }

        [Fact]
        public void SettingsAreWrittenAsXmlAndReadBack() {
            MyProfile p = Read();
            p.SelMyFov = "FSQ106 ST-10XME";
            p.SelTele = "FSQ106";
            p.SelCam = "ST-10XME";
            p.GuideCam = "Lodestar";
            p.GCamPath = "/guide";
            p.CamPath = "/images";
            p.Scale = 2.5;
            p.Scale0 = 7.5;
            p.TeleEast = false;
            p.Newton = true;
            p.TAround = 3;
            p.AddTele("FSQ106", 106, 5.0);
            p.WriteProfile();

            Assert.StartsWith("<?xml", File.ReadAllText(file));
            MyProfile q = Read();
            Assert.Equal("FSQ106 ST-10XME", q.SelMyFov);
            Assert.Equal("FSQ106", q.SelTele);
            Assert.Equal("ST-10XME", q.SelCam);
            Assert.Equal("Lodestar", q.GuideCam);
            Assert.Equal("/guide", q.GCamPath);
            Assert.Equal("/images", q.CamPath);
            Assert.Equal(2.5, q.Scale);
            Assert.Equal(7.5, q.Scale0);
            Assert.False(q.TeleEast);
            Assert.True(q.Newton);
            Assert.Equal(3, q.TAround);
            // The telescope list is written and read back too: the selected "FSQ106" is found with
            // aperture 106.
            Assert.Equal(106, q.GetSelTele().Aperture);
        }

        [Fact]
        public void NoFileGivesTheDefaults() {
            MyProfile p = Read();
            Assert.Equal(4.0, p.Scale);
            Assert.Equal(10.0, p.Scale0);
            Assert.True(p.TeleEast);
            Assert.Equal("", p.CamPath);
            Assert.Equal("GuideCam", p.GuideCam);
            Assert.Equal("", p.SelTele);
            Assert.Equal(0, p.TeleCount);
            Assert.Equal(0, p.CamCount);
            Assert.Equal(0, p.HisCount);
        }

        [Fact]
        public void DamagedFileIsReplacedByTheNextWrite() {
            // The folder has to exist before the damaged file can be written into it.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "garbage");
            // An unreadable file gives the defaults instead of an exception (Scale 4.0), and the
            // next WriteProfile overwrites it.
            MyProfile p = Read();
            Assert.Equal(4.0, p.Scale);
            p.AddTele("FSQ106", 106, 5.0);
            p.WriteProfile();

            Assert.NotNull(Read().FindTele("FSQ106"));
        }

        [Fact]
        public void TelescopeListReachesTheFirstMatch() {
            MyProfile p = Read();
            p.AddTele("FSQ106", 106, 5.0);
            p.AddTele("MT160", 160, 4.8);
            // Duplicate names are kept, giving three entries, two of them "FSQ106".
            p.AddTele("FSQ106", 106, 8.0);
            p.SelTele = "FSQ106";

            Assert.Equal(3, p.TeleCount);
            // FindTele returns the first match, the f/5.0 entry and not the f/8.0 one, and
            // GetSelTele returns that same object.
            Assert.Equal(5.0, p.FindTele("FSQ106").FocalRatio);
            Assert.Same(p.FindTele("FSQ106"), p.GetSelTele());
            // An index past the end gives null instead of throwing; GetCam(-1) below does the same
            // for a negative index.
            Assert.Null(p.GetTele(3));
            // DeleteTele removes only the first match, so MT160 moves to index 0 and the f/8.0
            // "FSQ106" remains.
            p.DeleteTele("FSQ106");
            Assert.Equal("MT160", p.GetTele(0).Name);
            Assert.Equal(8.0, p.FindTele("FSQ106").FocalRatio);
            p.ClearTele();
            Assert.Equal(0, p.TeleCount);
            // SelTele still names "FSQ106", but with the list empty nothing matches, so GetSelTele
            // gives null.
            Assert.Null(p.GetSelTele());
        }

        [Fact]
        public void CameraListReachesTheFirstMatch() {
            MyProfile p = Read();
            p.AddCam("ST-10XME", "m31.fit", "/sim", 6.8, 6.8, 2184, 1472);
            p.AddCam("ST-10XME", "m45.fit", "/sim", 6.8, 6.8, 2184, 1472);
            p.SelCam = "ST-10XME";

            Assert.Equal(2, p.CamCount);
            Assert.Equal("m31.fit", p.GetSelCam().ImageFile);
            Assert.Null(p.FindCam("EOS 5D"));
            Assert.Null(p.GetCam(-1));
            // Only the first "ST-10XME" (m31.fit) is removed, leaving the m45.fit entry.
            p.DeleteCam("ST-10XME");
            Assert.Equal("m45.fit", p.FindCam("ST-10XME").ImageFile);
            p.ClearCam();
            Assert.Equal(0, p.CamCount);
        }

        [Fact]
        public void HistoryKeepsSixEntries() {
            MyProfile p = Read();
            for (int i = 1; i <= 6; i++) {
                // AddHistory returns true while fewer than six entries are held.
                Assert.True(p.AddHistory("M " + i));
            }
            // The seventh call returns false, and entry 5 stays "M 6".
            Assert.False(p.AddHistory("M 7"));
            Assert.Equal("M 6", p.GetHistory(5));

            // SetHistory puts the name first, moves the others down one place and drops the last.
            // After it, the list runs "M 31", "M 1" … "M 5", still six entries, and "M 6" is gone.
            p.SetHistory("M 31");
            Assert.Equal(6, p.HisCount);
            Assert.Equal("M 31", p.GetHistory(0));
            Assert.Equal("M 1", p.GetHistory(1));
            Assert.Equal("M 5", p.GetHistory(5));
            // An index past the end gives "" and not null.
            Assert.Equal("", p.GetHistory(6));
            p.ClearHistory();
            Assert.Equal(0, p.HisCount);
        }
    }
}
