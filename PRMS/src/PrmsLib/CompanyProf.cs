namespace PrmsLib
{
    public class CompanyProf
    {
        /// <summary>
        /// Property to return the company name
        /// </summary>
        /// <value>Returns the string belonging to the company name</value>
        public string CompName
        {
            get { return CompName1; }
        }

        /// <summary>
        /// Property to return the company address
        /// </summary>
        /// <value>Returns the sring belonging to the address</value>
        public string CompAddr
        {
            get { return CompAddr1; }
        }

        private string CompName1 = "Seaside Inn";
        private string CompAddr1 = "Sample Town, Example Country";
    }
}
