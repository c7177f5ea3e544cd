/*
 * Holds the state that the domain classes share: a database source, a connected flag, a user and a
 * utilities helper, each a plain settable property. The string constructor opens a new source at
 * once, while the parameterless one leaves Datasource null and only clears the flag, so a subclass
 * or caller has to assign a source before any query.
 */
using System;

namespace PrmsLib
{
    public class PRMSClasses
    {
        private bool connected;
        public Datasource1 Datasource 
        {   get
            {
                return this.datasource;
            }
            set
            {
                this.datasource = value;
            }
        }

        public bool Connected
        {
            get
            {
                return this.connected;
            }

            set
            {
                this.connected = value;
            }
        }

        public User User
        {
            get
            {
                return this.user;
            }

            set
            {
                this.user = value;
            }
        }

        public PRMSClasses()
        {
            this.Connected = false;
        }

        /// <summary>
        /// Default constructor with a string parameter
        /// </summary>
        /// <param name="ds">String parameter containing the datubase connection string</param>
        public PRMSClasses(string ds)
        {
            this.Datasource = new Datasource1(ds);
            // Datasource1 throws when opening fails, so this line runs only after a successful
            // open and the flag copied here is true.
            this.Connected = this.Datasource.isConnected;         
        }

        private Datasource1 datasource;
        private User user;
        private Utilities utilities;

        /// <summary>
        /// Property for the Utilities
        /// </summary>
        public Utilities Utilities
        {
            get
            {
                return this.utilities;
            }
            set
            {
                this.utilities = value;
            }
        }

    }


    
}
