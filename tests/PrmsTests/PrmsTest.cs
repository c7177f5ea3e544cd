using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PRMS;
using PRMSUI;
using Xunit;

namespace PrmsTests
{
    /// <summary>
    /// Each test starts on an empty test database (prms_test, made by the README's test command)
    /// with the program's culture. The windows that a test opens, message boxes among them, are
    /// answered in turn by the handlers given to Answer; any other one is closed and fails the test.
    /// </summary>
    public abstract class PrmsTest : IDisposable
    {
        protected static readonly string Settings = TestSettings();
        protected static readonly PRMSClasses PRMSClasses = Connect();

        private readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        private readonly List<string> unexpected = new List<string>();
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly Timer timer = new Timer();

        protected PrmsTest()
        {
            Program.SetCulture();
            foreach (string table in new[] { "RoomType", "Bed", "RateType", "Room", "RoomConfig", "Guest", "Reservation",
                "ReservedRoom", "DirtyRoom", "GuestItem", "Forex", "CreditCard", "PaymentMode", "Payment", "CreditCardPayment",
                "GiftChkPayment", "Refund", "User" })
                PRMSClasses.Datasource.ExecSQL("TRUNCATE TABLE " + table);
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form.Modal && form.Visible && seen.Add(form))
                    {
                        Action<Form> handler = answers.Count > 0 ? answers.Dequeue() : null;
                        form.BeginInvoke((MethodInvoker)delegate
                        {
                            try
                            {
                                if (handler == null)
                                    throw new Exception("not answered");
                                handler(form);
                            }
                            catch (Exception e)
                            {
                                unexpected.Add(form.Text + " " + Message(form) + ": " + e.Message);
                                form.Close();
                            }
                        });
                        break;
                    }
            };
            timer.Start();
        }

        /// <summary>The settings file as shipped, pointed at the test database.</summary>
        private static string TestSettings()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "prms_test.xml");
            File.WriteAllText(path, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "prms.xml"))
                .Replace("DATABASE=prms;", "DATABASE=prms_test;"));
            return path;
        }

        private static PRMSClasses Connect()
        {
            PRMSClasses classes = new PRMSClasses(new Config(Settings));
            classes.Utilities = new Utilities();
            return classes;
        }

        protected void Answer(params Action<Form>[] handlers)
        {
            foreach (Action<Form> handler in handlers)
                answers.Enqueue(handler);
        }

        /// <summary>Answers a message box that shows this text.</summary>
        protected static Action<Form> Box(string text, DialogResult answer = DialogResult.OK)
        {
            return form =>
            {
                form.DialogResult = answer;
                Assert.Equal(text, Message(form));
            };
        }

        /// <summary>The text of a message box (Mono's MessageBox is a form), else null.</summary>
        private static string Message(Form form)
        {
            FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return field == null ? null : (string)field.GetValue(form);
        }

        protected static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        protected static void Click(Control parent, string button)
        {
            Find<Button>(parent, button).PerformClick();
        }

        /// <summary>Room type Standard with bed Double and rate type Regular (each id 1), its rooms
        /// 101, 102 and 103 (ids 1 to 3), and the guests Ana Cruz (1) and Ben Diaz (2).</summary>
        protected static void Hotel()
        {
            Sql("INSERT INTO RoomType (RoomType) VALUES ('Standard')");
            Sql("INSERT INTO Bed (Bed) VALUES ('Double')");
            Sql("INSERT INTO RateType (RateType) VALUES ('Regular')");
            Sql("INSERT INTO Room (RoomTypeID, Room) VALUES (1, '101'), (1, '102'), (1, '103')");
            Sql("INSERT INTO Guest (Lastname, Firstname) VALUES ('Cruz', 'Ana'), ('Diaz', 'Ben')");
        }

        /// <summary>A guest's reservation, with its rooms in one status.</summary>
        protected static void Reserve(int guest, string checkin, string checkout, string status, params int[] rooms)
        {
            Sql("INSERT INTO Reservation (GuestID, CheckinDate, CheckoutDate) VALUES (" + guest + ", '" + checkin + "', '" + checkout + "')");
            foreach (int room in rooms)
                Sql("INSERT INTO ReservedRoom (ReservationID, RoomID, Status, BedID, RateTypeID) SELECT MAX(ReservationID), "
                    + room + ", '" + status + "', 1, 1 FROM Reservation");
        }

        /// <summary>The rows of a table, each as its values joined by "|".</summary>
        protected static string[] Rows(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(row => string.Join("|", row.ItemArray)).ToArray();
        }

        protected static void Sql(string sql)
        {
            Assert.True(PRMSClasses.Datasource.ExecSQL(sql), sql);
        }

        public void Dispose()
        {
            timer.Dispose();
            // Mono's finalizer of an undisposed dialog lays out its disposed owner, and fails.
            foreach (Form form in seen)
                GC.SuppressFinalize(form);
            Assert.Empty(unexpected);
            Assert.Empty(answers);
        }
    }
}
