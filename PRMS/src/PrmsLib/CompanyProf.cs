namespace PrmsLib
{
    /// <summary>
    /// Name and address are fixed in code and have no setters, so every instance reports the same
    /// profile for the program's lifetime.
    /// </summary>
    public class CompanyProf
    {
        /// <summary>
        /// Property to return the company name
        /// </summary>
        /// <value>Returns the string belonging to the company name</value>
        public string CompName
        {
            get { return compName; }
        }

        /// <summary>
        /// Property to return the company address
        /// </summary>
        /// <value>Returns the sring belonging to the address</value>
        public string CompAddr
        {
            get { return compAddr; }
        }

        private string compName = "Seaside Inn";
        private string compAddr = "Sample Town, Example Country";
    }
}
