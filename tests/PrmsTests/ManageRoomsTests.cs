/*
 * Drives the Manage Rooms form as Program.Start builds it against the test database. Each test
 * seeds tables with SQL, opens the form, clicks its buttons and checks the grid, the Show Rooms
 * list and the tables afterward. Modal dialogs and message boxes that a click opens are answered
 * by the handlers queued with Answer before the click, so the queue order must match the order in
 * which the windows appear. Seed and the tests count on IDs starting at 1 after PrmsTest truncates
 * every table. Names reads a table back with inactive rows marked, which shows that a delete only
 * deactivates a row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PRMSUI;
using Xunit;

namespace PrmsTests
{
    /// <summary>Manage Rooms as the program starts it, and the dialogs it opens.</summary>
    public class ManageRoomsTests : PrmsTest
    {
        private FormManageRooms Open()
        {
            // Start returns null when the database can't be reached, and Show would then throw.
            // Show, not ShowDialog, keeps the form modeless, so the timer, which answers only
            // modal windows, leaves it to the test.
            FormManageRooms form = Program.Start(Settings);
            form.Show();
            return form;
        }

        private static DataGridView Grid(Form form)
        {
            return Find<DataGridView>(form, "grdRoomConfig");
        }

        /// <summary>Each row's cells; Mono's DataGridView inserts a cell that is assigned to a row
        /// instead of replacing the one there, so a row holds more cells than the grid has columns.</summary>
        private static string[] Rows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>()
                .Select(row => string.Join("|", row.Cells.Cast<DataGridViewCell>().Take(grid.ColumnCount).Select(cell => Convert.ToString(cell.Value)))).ToArray();
        }

        private static void Select(DataGridView grid, int column, int row)
        {
            // The indexer takes the column first and then the row; moving CurrentCell picks the
            // row that the form's buttons act on.
            grid.CurrentCell = grid[column, row];
        }

        /// <summary>FormRoom: types the name and saves.</summary>
        private static Action<Form> Name(string name)
        {
            return form =>
            {
                Find<TextBox>(form, "txtNewName").Text = name;
                Click(form, "btnSave");
            };
        }

        /// <summary>Room types Standard (2) and Deluxe (3), beds Single (2) and Double (3), rate types
        /// Regular (1) and Promo (2), each room type with a room; a deleted room type Deluxe (1) and bed
        /// Double (1) were made before.</summary>
        private static void Seed()
        {
            Sql("INSERT INTO RoomType (RoomType, Active) VALUES ('Deluxe', FALSE), ('Standard', TRUE), ('Deluxe', TRUE)");
            Sql("INSERT INTO Bed (Bed, Active) VALUES ('Double', FALSE), ('Single', TRUE), ('Double', TRUE)");
            Sql("INSERT INTO RateType (RateType) VALUES ('Regular'), ('Promo')");
            // Both configs belong to Standard (2) with rate type Promo: config 1 has bed Double at
            // 2500.5 and config 2 has bed Single at 1800. Deluxe (3) has none, so its row's rate
            // starts empty.
            Sql("INSERT INTO RoomConfig (RoomTypeID, BedID, RateTypeID, Rate) VALUES (2, 3, 2, 2500.5), (2, 2, 2, 1800)");
            // The rooms get IDs 1 (101, Standard) and 2 (201, Deluxe); the reservation test holds
            // room 2.
            Sql("INSERT INTO Room (RoomTypeID, Room) VALUES (2, '101'), (3, '201')");
        }

        private static string[] Names(string table)
        {
            // Relies on each table X having a name column X and a key XID; ordering by ID puts
            // items made later last.
            return PRMSClasses.Datasource.GetData("SELECT " + table + ", Active FROM " + table + " ORDER BY " + table + "ID")
                .Rows.Cast<DataRow>().Select(row => row[0] + (Convert.ToBoolean(row[1]) ? "" : " (deleted)")).ToArray();
        }

        [Fact]
        public void GridListsActiveRoomTypesWithFirstBedRateTypeAndRate()
        {
            Seed();
            // Inactive Deluxe (1) gets no row. Standard's rate matches Utilities.Comma on
            // "2500.5": part "2500" has remainder 1 and quotient 1, so ", " goes in at index 1,
            // giving "2, 500", and the decimal "5" is padded to "50".
            using (FormManageRooms form = Open())
                Assert.Equal(new[] { "Deluxe|Double|Promo|", "Standard|Double|Promo|2, 500.50" }, Rows(Grid(form)));
        }

        [Fact]
        public void BedsWithoutNamesLeaveBedEmpty()
        {
            Sql("INSERT INTO RoomType (RoomType) VALUES ('Standard')");
            Sql("INSERT INTO Bed (Bed) VALUES ('')");
            Sql("INSERT INTO RateType (RateType) VALUES ('Regular')");
            // The bed's empty name joins as two bars together, and with no RoomConfig row the rate
            // cell is empty too.
            using (FormManageRooms form = Open())
                Assert.Equal(new[] { "Standard||Regular|" }, Rows(Grid(form)));
        }

        [Fact]
        public void AnotherBedShowsItsRate()
        {
            Seed();
            using (FormManageRooms form = Open())
            {
                DataGridView grid = Grid(form);
                Select(grid, 1, 1);
                // The bed cell edits through a ComboBox, and EndEdit commits the choice. The row's
                // rate then comes from config 2: Comma on "1800" gives "1, 800" plus ".00".
                grid.BeginEdit(false);
                ((ComboBox)grid.EditingControl).SelectedItem = "Single";
                grid.EndEdit();
                Assert.Equal(new[] { "Deluxe|Double|Promo|", "Standard|Single|Promo|1, 800.00" }, Rows(grid));
            }
        }

        /// <summary>New, rename and delete of a room type, a bed and a rate type: each row shows
        /// Deluxe, Double and Promo first, so the renamed one stays in the first row.</summary>
        [Theory]
        [InlineData("RoomType", "RoomType", "room type", 0, "Deluxe (deleted),Standard,Deluxe 2 (deleted),Twin")]
        [InlineData("Bed", "BedConfig", "bed", 1, "Double (deleted),Single,Double 2 (deleted),Twin")]
        [InlineData("RateType", "RateType", "rate type", 2, "Regular,Promo 2 (deleted),Twin")]
        public void NewRenameDelete(string table, string button, string noun, int column, string names)
        {
            Seed();
            using (FormManageRooms form = Open())
            {
                Answer(Name("Twin"));
                Click(form, "btnNew" + table);
                // table names the New button and button names the Edit and Delete buttons, which
                // differ for beds (btnNewBed, btnEditBedConfig). Row 0 holds Deluxe (3), Double
                // (3) or Promo (2), the highest ID of its kind before Twin is added.
                string name = Convert.ToString(Grid(form)[column, 0].Value);
                Answer(Name(name + " 2"));
                Click(form, "btnEdit" + button);
                Assert.Equal(name + " 2", Grid(form)[column, 0].Value);
                Answer(Box("Are you sure you want to delete the selected " + noun + ".", DialogResult.Yes));
                Click(form, "btnDel" + button);
                Assert.NotEqual(name + " 2", Grid(form)[column, 0].Value);
            }
            // The deleted item keeps its row, marked inactive, and Twin is added last with the
            // next ID.
            Assert.Equal(names.Split(','), Names(table));
        }

        /// <summary>A name that an active item has already, and a delete while a reservation holds
        /// the item in the first row, are refused.</summary>
        [Theory]
        [InlineData("RoomType", "RoomType", "room type", "Standard", "Room type already exists.", "The selected room type has pending room reservation.")]
        [InlineData("Bed", "BedConfig", "bed", "Single", "Bed already exists.", "The selected bed is used in an active reservation.")]
        [InlineData("RateType", "RateType", "rate type", "Regular", "Rate type already exists.", "The selected rate type is used in an active reservation.")]
        public void NameInUseAndReservedItemRefused(string table, string button, string noun, string taken, string exists, string reserved)
        {
            Seed();
            // The reserved room is 201 of Deluxe, with bed 3 and rate type 2, the items in the
            // grid's first row.
            Sql("INSERT INTO Reservation (GuestID, CheckinDate, CheckoutDate) VALUES (1, '2026-12-20', '2026-12-22')");
            Sql("INSERT INTO ReservedRoom (ReservationID, RoomID, Status, BedID, RateTypeID) VALUES (1, 2, 'Reserved', 3, 2)");
            // Taken before the form opens, so the final check shows that nothing was added,
            // renamed or deactivated.
            string[] names = Names(table);
            using (FormManageRooms form = Open())
            {
                // Each refused save opens the name dialog and then a message box, so two handlers
                // are queued per click. A box with other text fails Box's assertion, which
                // PrmsTest records.
                Answer(Name(taken), Box(exists));
                Click(form, "btnNew" + table);
                Answer(Name(taken), Box(exists));
                Click(form, "btnEdit" + button);
                Answer(Box("Are you sure you want to delete the selected " + noun + ".", DialogResult.Yes), Box(reserved));
                Click(form, "btnDel" + button);
            }
            Assert.Equal(names, Names(table));
        }

        /// <summary>Show Rooms on Standard's row, then the list's items after each step of the handler.</summary>
        private List<string[]> ShowRooms(FormManageRooms form, Action<Form, Action> steps, params Action<Form>[] dialogs)
        {
            List<string[]> lists = new List<string[]>();
            // This handler runs inside the rooms dialog's modal loop. The windows opened by the
            // buttons that steps clicks are nested modal windows, which the timer still finds and
            // answers with the dialogs queued right after this handler.
            Answer(rooms =>
            {
                ListBox list = Find<ListBox>(rooms, "lstRooms");
                Action record = () => lists.Add(list.Items.Cast<object>().Select(list.GetItemText).ToArray());
                // The first record is the list as it opens, so lists holds one entry more than the
                // record calls in steps.
                record();
                steps(rooms, record);
                // Closing the modal rooms dialog lets the Show Rooms click return, so lists is
                // complete when ShowRooms returns it.
                rooms.Close();
            });
            Answer(dialogs);
            // Row 1 is Standard, whose only active room is 101.
            Select(Grid(form), 0, 1);
            Click(form, "btnShowRooms");
            return lists;
        }

        [Fact]
        public void ShowRoomsNewRenameDelete()
        {
            Seed();
            using (FormManageRooms form = Open())
            {
                List<string[]> lists = ShowRooms(form, (rooms, record) =>
                {
                    Click(rooms, "btnNewRoom");
                    record();
                    Find<ListBox>(rooms, "lstRooms").SelectedIndex = 1;
                    Click(rooms, "btnEditRoom");
                    record();
                    Find<ListBox>(rooms, "lstRooms").SelectedIndex = 0;
                    Click(rooms, "btnDelRoom");
                    record();
                }, Name("102"), Name("102A"), Box("Are you sure you want to delete the selected room.", DialogResult.Yes));
                Assert.Equal(new[] { new[] { "101" }, new[] { "101", "102" }, new[] { "101", "102A" }, new[] { "102A" } }, lists);
            }
            // Room 101 is only deactivated; 102 got ID 3 and was renamed in place.
            Assert.Equal(new[] { "101 (deleted)", "201", "102A" }, Names("Room"));
        }

        /// <summary>A name that an active room of the type has is refused; the name of a deleted
        /// room makes that room active again.</summary>
        [Fact]
        public void ShowRoomsNameInUseRefusedAndDeletedRoomRestored()
        {
            Seed();
            // This inactive room 102 of Standard takes ID 3.
            Sql("INSERT INTO Room (RoomTypeID, Room, Active) VALUES (2, '102', FALSE)");
            using (FormManageRooms form = Open())
            {
                List<string[]> lists = ShowRooms(form, (rooms, record) =>
                {
                    Click(rooms, "btnNewRoom");
                    // The first click offers 101 and is refused by a box; the second offers the
                    // deleted name 102.
                    Click(rooms, "btnNewRoom");
                    record();
                }, Name("101"), Box("Room already exists."), Name("102"));
                Assert.Equal(new[] { new[] { "101" }, new[] { "101", "102" } }, lists);
            }
            // Three rows only, so 102 was reactivated and not inserted again.
            Assert.Equal(new[] { "101", "201", "102" }, Names("Room"));
        }

        /// <summary>Edit Rate on Deluxe's row, which has no rate yet: the dialog's rate, then the
        /// row's rate after Save.</summary>
        private string EditRate(FormManageRooms form, string rate)
        {
            // The handler only sets the rate and saves. The click acts on the current row, which
            // is Deluxe's while no Select has moved it; column 3 holds that row's rate.
            Answer(dialog =>
            {
                Find<TextBox>(dialog, "txtRate").Text = rate;
                Click(dialog, "btnSave");
            });
            Click(form, "btnEditRate");
            return Convert.ToString(Grid(form)[3, 0].Value);
        }

        [Fact]
        public void EditRateSetsChangesAndRemoves()
        {
            Seed();
            using (FormManageRooms form = Open())
            {
                // Comma on "950": remainder 0 and quotient 1 put ", " at the front, which is then
                // removed, giving "950.00". The entry "1,250.75" is stored as 1250.75.
                Assert.Equal("950.00", EditRate(form, "950"));
                Assert.Equal("1, 250.75", EditRate(form, "1,250.75"));
                Assert.Equal(1250.75, Convert.ToDouble(PRMSClasses.Datasource.ExecScalar("SELECT Rate FROM RoomConfig WHERE RoomTypeID = 3")));
                // A zero rate removes Deluxe's config row, which empties the cell and leaves only
                // the two seeded rows.
                Assert.Equal("", EditRate(form, "0"));
            }
            Assert.Equal(2, PRMSClasses.Datasource.GetData("SELECT * FROM RoomConfig").Rows.Count);
        }

        /// <summary>Text that is not a number is refused, and a room type with no rooms has no rates.</summary>
        [Fact]
        public void EditRateRefused()
        {
            Seed();
            using (FormManageRooms form = Open())
            {
                Answer(dialog =>
                {
                    Assert.Equal(new[] { "Standard", "Double", "Promo", "2, 500.50" },
                        new[] { "txtRoomType", "txtBed", "txtRateType", "txtRate" }.Select(box => Find<TextBox>(dialog, box).Text));
                    // The letters in this entry keep it from reading as a number. Save then shows
                    // the box queued after this handler, and the handler closes the dialog itself.
                    Find<TextBox>(dialog, "txtRate").Text = "2,5OO";
                    Click(dialog, "btnSave");
                    dialog.Close();
                }, Box("Invalid rate."));
                Select(Grid(form), 0, 1);
                Click(form, "btnEditRate");
                // With Standard's only room inactive, Edit Rate shows a box in place of the
                // dialog.
                Sql("UPDATE Room SET Active = FALSE WHERE RoomTypeID = 2");
                Answer(Box("No rooms assigned."));
                Click(form, "btnEditRate");
            }
            // Config 1 keeps its seeded rate, so the refused entry wrote nothing.
            Assert.Equal(2500.5, Convert.ToDouble(PRMSClasses.Datasource.ExecScalar("SELECT Rate FROM RoomConfig WHERE ID = 1")));
        }
    }
}
