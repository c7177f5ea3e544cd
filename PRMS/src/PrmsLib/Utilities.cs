namespace PrmsLib
{
	/// <summary>
	/// General utilities.
	/// </summary>
	public class Utilities
	{
		/// <summary>
		/// Uncomma currency values.
		/// </summary>
		/// <param name="ss">String to be converted.</param>
		/// <returns>String without commas.</returns>
		public string Uncomma(string ss)
		{
			char[] sarry = ss.ToCharArray();
			ss = string.Empty;

			for(int i = 0; i < sarry.Length; i++)
			{
				if(sarry[i] == ',' | sarry[i] == ' ')
				{
		
				}
				else ss = ss + sarry[i].ToString();
			}
			return ss;
		}
		/// <summary>
		/// Comma numbers and currency values.
		/// </summary>
		/// <param name="ss">String to be converted.</param>
		/// <returns>String with commas.</returns>
		public string Comma(string ss)
		{
			if (ss == "") return "";
			// Cleans the string
			ss = ss.Trim();

			// Separates the decimal part
			string[] part = ss.Split(".".ToCharArray());

			ss = part[0];
	
			int remainder = ss.Length % 3;
			int quotient = ss.Length / 3;

			// Separates the string in blocks of three numbers(by a comma symbol). 
			if(quotient != 0)
			{
				for(int i = 0; i < quotient; i++)
				{
					ss = ss.Insert(remainder + i * 5,", ");
				}
				if(remainder == 0)
					ss = ss.Remove(0,2);
			}
			// In case of negative values, Eliminates any comma symbol, after the minus sign.
			if(ss.Length > 2)
			{
				char[] sarry = ss.ToCharArray();
				if(sarry[0] == '-' & sarry[1] == ',')
					ss = ss.Remove(1,2);
			}
			if(part.Length > 1)
			{
				if(part[1].Length > 1)
					return ss + "." + part[1];
				else
				{
					return ss + "." + part[1].PadRight(2, '0');						
				}
			}
			else return ss + ".00";
		}
		/// <summary>
		/// Converts single quote.
		/// </summary>
		public string SQLString(string s)
		{
			s = s.Replace("'", "´");
			return s;
		}
	}
}
