using System.Data;

namespace PrmsLib
{
    public class User : PRMSClasses
	{
		private int id;
		private string username;
        public User(PRMSClasses PRMSClasses)
		{
			Datasource = PRMSClasses.Datasource;
			Utilities = new Utilities();
		}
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
		/// <summary>
		/// Loads users from the database.
		/// </summary>
		/// <returns>All system users.</returns>
		public DataTable LoadUsers()
		{
			string sql = "SELECT * FROM User1 ORDER BY Department;";
			return Datasource.GetData(sql);
		}
		/// <summary>
		/// Changes a user password.
		/// </summary>
		/// <param name="dept">User department.</param>
		/// <param name="password">User password.</param>
		/// <returns>1 if successful, 0 otherwise.</returns>
		public int ChangePassword(string dept, string password)
		{
			dept = Utilities.SQLString(dept);
			password = Utilities.SQLString(password);
			
			string sql = "UPDATE User1 SET Password = '" + password + 
							"' WHERE Department ='" + dept + "'";
			return Datasource.ExecSql(sql);
		}
	}
}
