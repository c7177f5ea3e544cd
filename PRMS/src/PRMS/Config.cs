/*
 * Holds the ODBC driver name, data file path and password used to open the database. They are
 * filled once at construction, either from an XML settings file or from built-in defaults.
 */
namespace PRMS
{

    public class Config
    {
        #region fields

        public string PathName
        {
            get { return pathName; }
            set { pathName = value; }
        }
        public string Driver
        {
            get { return driver; }
            set { driver = value; }
        }

        public string DBQ
        {
            get { return dbq; }
            set { dbq = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        private string pathName = null;
        private string driver = null;
        private string dbq = null;
        private string password = null;

        #endregion

        private XML xml;

        public Config(string path)
        {
            Load(path);
        }

        /// <summary>
        /// A non-empty filename reads driver and dbq under the database element of that XML file
        /// and leaves Password null. A null or empty filename takes the default Access driver, a
        /// relative data file path and a default password.
        /// </summary>
        private void Load(string filename)
        {
            if (string.Compare(filename, string.Empty) == 1)
            {
                PathName = filename;
                xml = new XML(PathName);
                Driver = xml.GetValue("database", "driver");
                DBQ = xml.GetValue("database", "dbq");
            }
            else
            {
                Driver = "{Microsoft Access Driver (*.mdb)}";
                DBQ = "Database/prms.mdb";
                Password = "DB_PASSWORD_PLACEHOLDER";
            }
        }

    }

}
