/*
 * Lists the User table rows by department and sets a department's password, using the Datasource
 * taken from another PRMSClasses instance.
 */
using System.Data;

namespace PRMS
{
	public class Users : PRMSClasses
	{
		private int id;
		private string username;

		//constructor
		public Users(PRMSClasses PRMSClasses)
		{
			Datasource = PRMSClasses.Datasource;
			Utilities = new Utilities();
		}

		//get and set properties
		public int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		public string Username
		{
			get
			{
				return username;
			}
			set
			{
				username = value;
			}
		}  
		
		public DataTable LoadUsers()
		{
			string sql;
			sql = @"SELECT * FROM User ORDER BY Department";
			return (Datasource.GetData(sql));
		}

		/// <summary>
		/// The update matches on Department, so every user row of that department gets the new
		/// password.
		/// </summary>
		public bool ChangePassword(string dept, string password)
		{
			dept = Utilities.SQLString(dept);
			password = Utilities.SQLString(password);
			string sql;
			sql = "UPDATE User SET Password = '" + password + "' WHERE Department ='" + dept + "'";
			return (Datasource.ExecSQL(sql));
		}
	}
}
