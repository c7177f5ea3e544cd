namespace PRMS
{
    public class Utilities
    {
        public string Uncomma(string ss)
        {
            char[] cs = ss.ToCharArray();

            ss = string.Empty;
            for (int i = 0; i < cs.Length; i++)
            {
                //We do not want to convert comma and do not include it in the
                //returned string. WE also do not to convert space
                if (cs[i] == ',' | cs[i] == ' ')
                {
                }
                else
                    ss += cs[i];
            }
            return ss;
        }

        public string Comma(string ss)
        {

            //This portion of code decomposed passed string and appends the 
            //thousand places comma code based on the length of the string
            if (ss == "") return "";

            //Trim to eliminate empty space which occurs when the Balance # is 
            //displayed. If not trimmed an error was generated.
            ss = ss.Trim();
            string[] ss2 = ss.Split(".".ToCharArray());
            ss = ss2[0];

            int remainder;       // the remainder of the ss2[0]'s ss.Length / 3 
            int quotient;        // The quotient of the ss2[0]'s ss.Length / 3
            remainder = ss.Length % 3;
            quotient = ss.Length / 3;

            if (quotient != 0)
            {
                for (int i = 0; i < quotient; i++)
                {
                    //We insert comma in the string at points with 
                    //remainder + multiple of 5 char spaces
                    ss = ss.Insert(remainder + i * 5, ", ");
                }

                if (remainder == 0)
                    ss = ss.Remove(0, 2);
            }

            if (ss.Length > 2)
            {
                char[] stringBalance = ss.ToCharArray();
                if (stringBalance[0] == '-' & stringBalance[1] == ',')
                    ss = ss.Remove(1, 2);
            }

            //You add the decimal places to the string here.
            if (ss2.Length > 1)
            {
                if (ss2[1].Length > 1)
                    return ss + "." + ss2[1];
                else
                {
                    return ss + "." + ss2[1].PadRight(2, '0');
                }
            }

            else
                return ss + ".00";

        }

        public string SQLString(string s)
        {
            s = s.Replace("'", "´");

            return s;
        }
    }

}
