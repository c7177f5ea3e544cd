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
            File.WriteAllText(path, File.ReadAllText(Settings).Replace("DATABASE=prms_test;", "DATABASE=prms_missing;"));
            return path;
        }

        [Fact]
        public void SettingsFileConnectsAndReadsTable()
        {
            Sql("INSERT INTO RoomType (RoomType) VALUES ('Standard')");
            PRMSClasses classes = new PRMSClasses(new Config(Settings));
            Assert.True(classes.Connected);
            Assert.Equal("Standard", new Rooms(classes).LoadRoomType(true).Rows[0][1]);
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
