/*
 * Base class that carries the shared Datasource, a Connected flag, and Utilities and Users
 * references for the data-access classes. The Config constructor opens the connection and copies
 * its outcome into Connected. The parameterless one leaves Datasource null so a subclass can
 * assign an existing one.
 */
namespace PRMS
{
    public class PRMSClasses
    {
        #region FieldsProp
        public Datasource Datasource
        {
            get { return datasource; }
            set { datasource = value; }
        }
        public bool Connected
        {
            get { return this.connected; }
            set { connected = value; }
        }

        public Users Users
        {
            get { return users; }
            set { users = value; }
        }

        #endregion


        public PRMSClasses()
        {
            Connected = false;
        }
        public PRMSClasses(Config config)
        {
            Datasource = new PRMS.Datasource(config);
            Connected = Datasource.Connected;
        }

        #region misc
        private bool connected;
        private Datasource datasource;
        private Users users;

        public Utilities Utilities
        {
            get { return utilities; }
            set { utilities = value; }
        }
        private Utilities utilities;

        #endregion

    }
}
