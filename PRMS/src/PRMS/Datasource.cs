/*
 * Wraps one ODBC connection that is opened from a Config when the object is built, and runs text
 * SQL over it. GetData fills a DataTable, ExecSQL runs a statement and reports whether it changed
 * rows, and ExecScalar returns the first column of the first row. On failure the error goes to a
 * message box instead of being thrown, and the method returns a fallback value: an empty table,
 * false or 0.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Windows;
using System.Windows.Forms;  // we need this for Message box


namespace PRMS
{
    public class Datasource
    {
        /// <summary>
        /// Every exception is caught here, so a failed query gives an empty table, never null.
        /// </summary>
        public DataTable GetData(string sql)
        {
            DataTable dt = new DataTable();
            try
            {
                OdbcDataAdapter odbcda = new OdbcDataAdapter(sql, odbcc);
                odbcda.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            return dt;
        }

        public bool ExecSQL(string sql)
        {
            OdbcCommand odbccmd = new OdbcCommand();
            odbccmd.Connection = odbcc;
            odbccmd.CommandType = CommandType.Text;
            odbccmd.CommandText = sql;

            try
            {
                // Zero affected rows is reported the same as an error, so an UPDATE whose WHERE
                // matches nothing returns false.
                if (odbccmd.ExecuteNonQuery() == 0)
                    return false;
            }
            catch (OdbcException ex)
            {
                MessageBox.Show(ex.ToString(), "Writing Data!");
                return false;
            }
            return true;
        }

        public object ExecScalar(string sql)
        {
            OdbcCommand odbccmd = new OdbcCommand();
            odbccmd.Connection = this.odbcc;
            odbccmd.CommandType = CommandType.Text;
            odbccmd.CommandText = sql;
            Object obj;
            try
            {
                obj = odbccmd.ExecuteScalar();
            }
            catch (OdbcException ex)
            {
                MessageBox.Show(ex.ToString(), "Reading Data!");
                // On an ODBC error the result is a boxed 0, the same value a real zero would give.
                return 0;
            }

            return obj;
        }

        public bool Connected
        {
            get { return connected; }
            set { connected = value; }
        }

        private bool connected;
        private OdbcConnection odbcc = new OdbcConnection();


        public Datasource(Config config)
        {
            OpenConnection(ref config);
        }

        private void OpenConnection(ref Config config)
        {
            string s;
            // A null Password concatenates as empty text, so the XML-configured path yields
            // DRIVER={driver};DBQ=path;PWD=; with nothing after PWD.
            s = "DRIVER=" + config.Driver + ";" + "DBQ=" + config.DBQ + ";" + "PWD=" + config.Password + ";";
            odbcc.ConnectionString = s;
            try
            {
                odbcc.Open();
                Connected = true;
            }
            catch
            {
                Connected = false;
            }
        }
    }

}
