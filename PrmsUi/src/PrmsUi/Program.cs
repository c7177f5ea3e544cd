using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PRMS;

namespace PRMSUI
{
    /// <summary>
    /// The program's start: the settings in prms.xml beside it, then Manage Rooms.
    /// </summary>
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            FormManageRooms form = Start(Path.Combine(Application.StartupPath, "prms.xml"));
            if (form != null)
                Application.Run(form);
        }

        /// <summary>
        /// Connects through the settings file and loads Manage Rooms; null when there is no
        /// database.
        /// </summary>
        internal static FormManageRooms Start(string settings)
        {
            SetCulture();
            PRMSClasses PRMSClasses = new PRMSClasses(new Config(settings));
            if (!PRMSClasses.Connected)
            {
                MessageBox.Show("Unable to connect to the database.", "PRMS", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return null;
            }
            PRMSClasses.Utilities = new Utilities();
            FormManageRooms form = new FormManageRooms(PRMSClasses);
            form.LoadData();
            return form;
        }

        /// <summary>
        /// The SQL writes dates and numbers into its text, so the culture gives them the
        /// database's forms: yyyy-MM-dd, yyyy-MM-dd HH:mm:ss and "." for decimals.
        /// </summary>
        internal static void SetCulture()
        {
            CultureInfo culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            culture.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            culture.DateTimeFormat.LongTimePattern = "HH:mm:ss";
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
