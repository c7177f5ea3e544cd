/*
 * Checks that Config reads the settings file, that PRMSClasses connects through it, and that
 * Program.Start reports a failed connection and returns null. Unreachable writes a copy of the
 * test settings that differs only in its database name.
 */
using System.IO;
using System.Windows.Forms;
using PRMS;
using PRMSUI;
using Xunit;

namespace PrmsTests
{
    public class ConfigTests : PrmsTest
    {
        /// <summary>A settings file that names a database the server does not have.</summary>
        private static string Unreachable()
        {
            string path = Path.Combine(Path.GetDirectoryName(Settings), "unreachable.xml");
            // If this text is not found, Replace leaves the copy unchanged and the unreachable
            // tests would connect.
            File.WriteAllText(path, File.ReadAllText(Settings).Replace("DATABASE=prms_test;", "DATABASE=prms_missing;"));
            return path;
        }

        [Fact]
        public void SettingsFileConnectsAndReadsTable()
        {
            Sql("INSERT INTO RoomType (RoomType) VALUES ('Standard')");
            PRMSClasses classes = new PRMSClasses(new Config(Settings));
            Assert.True(classes.Connected);
            // Column 1 of the only row holds the name inserted above into the emptied table.
            Assert.Equal("Standard", new Rooms(classes).LoadRoomType(true).Rows[0][1]);
        }

        /// <summary>Each value comes from its own section; a key or section that the file lacks reads as
        /// empty, with no message.</summary>
        [Fact]
        public void SettingsReadFromTheirSection()
        {
            string path = Path.Combine(Path.GetDirectoryName(Settings), "sections.xml");
            // The backup section comes first with its own driver, so reading the first driver
            // element anywhere in the file would give old instead of new.
            File.WriteAllText(path, "<prms><backup><driver>old</driver></backup><database><driver>new</driver></database></prms>");
            Config config = new Config(path);
            Assert.Equal("new", config.Driver);
            Assert.Equal("", config.DBQ);
            File.WriteAllText(path, "<prms><backup><driver>old</driver></backup></prms>");
            Assert.Equal("", new Config(path).Driver);
        }

        [Fact]
        public void UnreachableDatabaseIsNotConnected()
        {
            Assert.False(new PRMSClasses(new Config(Unreachable())).Connected);
        }

        [Fact]
        public void StartSaysSoAndEndsWithoutDatabase()
        {
            Answer(Box("Unable to connect to the database."));
            Assert.Null(Program.Start(Unreachable()));
        }
    }
}
