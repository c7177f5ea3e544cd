using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;

namespace PrmsLib
{
    public class Datasource1
    {
        private string connString = string.Empty;
        public bool isConnected = false;

        private IDbConnection conn = null;
        public string data = string.Empty;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="conn">A string parameter for a database connection</param>
        public Datasource1(string conn)
        {
            connString = conn;
            // The connection opens during construction, so a failed open throws here and a
            // constructed instance always has isConnected true.
            this.Connect();
        }

        /// <summary>
        /// This method establish a connection to a database
        /// </summary>
        private void Connect()
        {
            try
            {
                
                // The string must be an OLE DB connection string, since the connection is always
                // created as OleDbConnection.
                conn = new OleDbConnection(connString);
                conn.Open();
                data = "Success";
                isConnected = true;
            }
            catch (Exception e)
            {
                // Callers receive a plain Exception holding only the inner message, so they cannot
                // catch provider-specific exception types.
                throw new Exception(e.Message);
            }

        }

        /// <summary>
        /// This function excutes SQL queries for saving, updating and deleting
        /// </summary>
        /// <param name="sql">string parameter that specifies the SQL statement</param>
        /// <returns>The number of rows affected in the database</returns>
        public int ExecSql(string sql)
        {
            int ret = 0;

            try
            {
                // All commands share the one connection opened in the constructor; after
                // CloseDatabase they fail until a new instance is created.
                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                ret = cmd.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            return ret;
        }

        /// <summary>
        /// This function executes an SQL query for a function which returns a single value result
        /// </summary>
        /// <param name="sql">string parameter that specifies the SQL statement</param>
        /// <returns>Object result from the database</returns>
        public object ExecScalar(string sql)
        {
            object ret = null;

            try
            {
                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                // ExecuteScalar gives the first column of the first row, null when there are no
                // rows.
                ret = cmd.ExecuteScalar();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            return ret;
        }

        /// <summary>
        /// This function executes an SQL query and returns the resulting rows
        /// </summary>
        /// <param name="sql">string parameter that specifies the SQL statement</param>
        /// <returns>Data table containing the rows returned by the query</returns>
        public DataTable GetData(string sql)
        {
            DataTable ret = new DataTable();
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                
                cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                dr = cmd.ExecuteReader();

                object[] rowval = new object[dr.FieldCount];

                // Columns are added unnamed, so DataTable names them Column1, Column2 and so on;
                // read results by index.
                for (int x = 0; x < dr.FieldCount; x++)
                    ret.Columns.Add();

                int y = 0;

                while (dr.Read())
                {
                    // The row is appended first and then filled through index y, which always
                    // points at that new row.
                    ret.Rows.Add();

                    // The buffer is reused for every row; GetValues returns how many fields were
                    // copied into it.
                    int count = dr.GetValues(rowval);

                    for (int x = 0; x < count; x++)
                    {
                        ret.Rows[y][x] = rowval[x];
                    }

                    y++;
                }

            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                // The connection is shared: its next command can run only once this reader is closed.
                if (dr != null) dr.Close();
                if (cmd != null) cmd.Dispose();
            }

            return ret;
        }

        /// <summary>
        /// This function closes the connection to database
        /// </summary>
        public void CloseDatabase()
        {
            conn.Close();
        }

    }
}
