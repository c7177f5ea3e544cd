/*
 * Drives Reservation, and Rooms where check-in changes room state, against rows set up by Hotel()
 * and raw Sql(), then compares the tables flattened by Rows() with pipe-joined strings.
 * Reservation IDs in the assertions follow the order of the Reserve calls. As the assertions show,
 * the first argument of Reserve is the guest and its trailing integers are room IDs. The tests
 * cover guest writes, reservation and reserved-room saves, listings by status and date, and the
 * check-in and check-out sequence.
 */
using System;
using System.Linq;
using PRMS;
using Xunit;

namespace PrmsTests
{
    public class ReservationTests : PrmsTest
    {
        /// <summary>
        /// xUnit builds a new test object for each fact, so this Reservation instance is never
        /// shared between tests.
        /// </summary>
        private readonly Reservation reservation = new Reservation(PRMSClasses);

        [Fact]
        public void GuestProfileSavedUpdatedAndRead()
        {
            string[] guest = { "Cruz", "Ana", "Acme", "1 Main St", "Cebu", "Cebu", "PH", "ana@example.com", "111", "222" };
            Assert.True(reservation.SaveGuestProfile(guest));
            // The apostrophe reads back as an acute accent (´), the same substitution
            // Utilities.SQLString makes. The overload that takes an ID updates guest 1 rather than
            // inserting a new guest.
            guest[2] = "O'Hara Co";
            Assert.True(reservation.SaveGuestProfile(1, guest));
            Assert.Equal(new[] { "1|Cruz|Ana|O´Hara Co|1 Main St|Cebu|Cebu|PH|ana@example.com|111|222" }, Rows(reservation.GuestProfile(1)));
            // LoadGuest returns only the last and first name.
            Assert.Equal(new[] { "Cruz|Ana" }, Rows(reservation.LoadGuest(1)));
        }

        /// <summary>By name, the first guest of that name who has no reservation yet.</summary>
        [Fact]
        public void GuestFoundByReservationAndByName()
        {
            Hotel();
            // These rows become guests 3 and 4. Guest 1 is also Cruz Ana, as the ReservedGuest
            // rows show.
            Sql("INSERT INTO Guest (Lastname, Firstname) VALUES ('Cruz', 'Ana'), ('Cruz', 'Ana')");
            Reserve(1, "2026-12-20", "2026-12-22", "Reserved", 1);
            Reserve(3, "2026-12-20", "2026-12-22", "Reserved", 2);
            // Guests 1 and 3 now hold reservations, so 4 is the first Cruz Ana left. A name with
            // no match gives 0.
            Assert.Equal(4, reservation.GetGuestID("Cruz", "Ana"));
            Assert.Equal(0, reservation.GetGuestID("Cruz", "Ben"));
            // Looked up by reservation: reservation 2 was made for guest 3.
            Assert.Equal(3, reservation.GetGuestID(2));
            // The partial name "Cr" lists only guests with reservations, so guest 4 is absent.
            // OrderBy makes the comparison independent of row order.
            Assert.Equal(new[] { "1|Cruz|Ana", "3|Cruz|Ana" }, Rows(reservation.ReservedGuest("Cr")).OrderBy(row => row));
        }

        [Fact]
        public void ReservationSavedUpdatedAndRead()
        {
            Hotel();
            // Reservation ID 0 inserts a new row, which gets ID 1 and is then found through guest
            // 1.
            Assert.True(reservation.SaveReservation(0, 1, new[] { new DateTime(2026, 12, 20, 14, 0, 0), new DateTime(2026, 12, 22, 12, 0, 0) }));
            Assert.Equal(1, reservation.GetReservationID(1));
            // Adds reserved rooms for rooms 1 and 2. The three-argument overload below rewrites
            // reserved room 2 to room 3 and changes its last array value from 0 to 1.
            Assert.True(reservation.SaveReservedRooms(1, new[] { 1, 1, 1, 2, 0 }, "Reserved"));
            Assert.True(reservation.SaveReservedRooms(1, new[] { 2, 1, 1, 1, 0 }, "Reserved"));
            // Passing ID 1 updates the stay. The read-back keeps the check-in time but stores
            // check-out at midnight, so 2026-12-23 12:00 becomes 00:00:00.
            Assert.True(reservation.SaveReservation(1, 1, new[] { new DateTime(2026, 12, 21, 14, 0, 0), new DateTime(2026, 12, 23, 12, 0, 0) }));
            Assert.True(reservation.SaveReservedRooms(1, 2, new[] { 3, 1, 1, 2, 1 }));
            // Only the reservation's status changes; both reserved rooms still read Reserved
            // below.
            Assert.True(reservation.EditReservation(1, "Confirmed"));
            Assert.Equal(new[] { "1|1|2026-12-21 14:00:00|2026-12-23 00:00:00|Confirmed" }, Rows(reservation.RetrieveReservation(1)));
            // An empty status filter returns both reserved rooms.
            Assert.Equal(new[] { "1|1|1|Reserved|1|1|2|0|", "2|1|3|Reserved|1|1|2|1|" }, Rows(reservation.RetrieveRooms(1, "")));
            Assert.Equal(new[] { "Standard" }, Rows(reservation.LoadRoomType(1)));
            // Rooms 1 and 3 map to the numbers 101 and 103.
            Assert.Equal(new[] { "101", "103" }, Rows(reservation.LoadRooms(1, 1)));
            // The argument is a reserved-room ID here: deleting reserved room 1 drops 101 but
            // leaves 103 on reservation 1.
            Assert.True(reservation.DelReservedRooms(1));
            Assert.Equal(new[] { "103" }, Rows(reservation.LoadRooms(1, 1)));
            // Neither room is Checked-in, so this status filter matches nothing.
            Assert.Empty(Rows(reservation.RetrieveRooms(1, "Checked-in")));
        }

        [Fact]
        public void ReservationsListed()
        {
            Hotel();
            // Today's date keeps reservation 1 on the current day whenever the test runs.
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            Reserve(1, today + " 14:00:00", "2099-01-01", "Reserved", 1);
            Reserve(2, "2026-12-10 14:00:00", "2026-12-12", "Checked-out", 2);
            // Sets the actual checkout time that LoadGuests later reports for the checked-out
            // stay.
            Sql("UPDATE ReservedRoom SET CheckoutDate = '2026-12-12 11:00:00' WHERE RoomID = 2");
            Reserve(1, "2026-12-11 14:00:00", "2026-12-13", "Checked-in", 3);
            // Only reservation 1, which starts today, is listed; guest 1's checked-in reservation
            // 3 is not.
            Assert.Equal(new[] { "1|Cruz|Ana|1" }, Rows(reservation.LoadGuests()));
            // false lists the Reserved and Checked-in reservations 1 and 3, and true lists only
            // the Checked-out one.
            Assert.Equal(new[] { "1|Cruz|Ana|" + today + " 14:00:00|1|1", "3|Cruz|Ana|2026-12-11 14:00:00|3|3" }, Rows(reservation.LoadReservations(false)).OrderBy(row => row));
            Assert.Equal(new[] { "2|Diaz|Ben|2026-12-10 14:00:00|2|2" }, Rows(reservation.LoadReservations(true)));
            DateTime from = new DateTime(2026, 12, 10), to = new DateTime(2026, 12, 12);
            // Filters by status and date range. The checked-out row shows the 11:00 checkout from
            // ReservedRoom rather than the booked date.
            Assert.Equal(new[] { "2|2026-12-10 14:00:00|2026-12-12 11:00:00|Diaz|Ben" }, Rows(reservation.LoadGuests("Checked-out", "", from, to)));
            // The name argument is a LIKE pattern: "Cr%" matches Cruz, and "Di%" matches no
            // checked-in guest.
            Assert.Equal(new[] { "3|2026-12-11 14:00:00|2026-12-13 00:00:00|Cruz|Ana" }, Rows(reservation.LoadGuests("Checked-in", "Cr%", from, to)));
            Assert.Empty(Rows(reservation.LoadGuests("Checked-in", "Di%", from, to)));
            // Room 3's reservation on 2026-12-11 is reservation 3.
            Assert.Equal(3, reservation.RetrieveReservation(new DateTime(2026, 12, 11), 3));
        }

        /// <summary>The latest reservation of a room that starts on or before a day; 0 when there is none.</summary>
        [Fact]
        public void LatestReservationOfRoomUpToDay()
        {
            Hotel();
            Reserve(1, "2026-12-01 14:00:00", "2026-12-03", "Checked-out", 1);
            Reserve(2, "2026-12-05 14:00:00", "2026-12-07", "Reserved", 1);
            Reserve(2, "2026-12-04 14:00:00", "2026-12-05", "Cancelled", 1);
            // Room 1 has reservation 1 (Dec 1), reservation 2 (Dec 5) and cancelled reservation 3
            // (Dec 4). Dec 4 yields 1, so the cancelled reservation is skipped.
            Assert.Equal(1, reservation.RetrieveReservation(new DateTime(2026, 12, 4), 1));
            Assert.Equal(2, reservation.RetrieveReservation(new DateTime(2026, 12, 5), 1));
            // Nothing on room 1 starts by Nov 30.
            Assert.Equal(0, reservation.RetrieveReservation(new DateTime(2026, 11, 30), 1));
        }

        [Fact]
        public void CheckinAndCheckout()
        {
            Hotel();
            Rooms rooms = new Rooms(PRMSClasses);
            Reserve(1, "2026-12-20 14:00:00", "2026-12-22", "Reserved", 1, 2);
            // RoomStatus with one argument is false before check-in and true after.
            Assert.False(rooms.RoomStatus(1));
            Assert.True(reservation.CheckinReservation(1));
            Assert.InRange(reservation.CheckedinDateTime(1), DateTime.Now.AddMinutes(-1), DateTime.Now);
            // Check-in sets room 2 of reservation 1 to Checked-in.
            Assert.Equal("Checked-in", rooms.RoomStatus(1, 2));
            Assert.True(rooms.RoomStatus(1));
            // Checkout fails while the room is still Checked-in. It succeeds once RoomStatus has
            // marked reserved room 1 Checked-out.
            Assert.False(reservation.CheckoutReservation(1, 1));
            Assert.True(rooms.RoomStatus(1, "Checked-out"));
            Assert.True(reservation.CheckoutReservation(1, 1));
            // Only reserved room 1 received a checkout time within the last minute.
            Assert.Equal(new[] { "1|Checked-out" }, Rows(PRMSClasses.Datasource.GetData(
                "SELECT ReservedRoomID, Status FROM ReservedRoom WHERE CheckoutDate > NOW() - INTERVAL 1 MINUTE")));
            // After reserved room 2 is cancelled, GetReservedRoomID finds it only when the last
            // argument is true. The checked-out room 1 is still found with false.
            Assert.True(rooms.RoomStatus(2, "Cancelled"));
            Assert.Equal(1, rooms.GetReservedRoomID(1, 1, false));
            Assert.Equal(0, rooms.GetReservedRoomID(1, 2, false));
            Assert.Equal(2, rooms.GetReservedRoomID(1, 2, true));
        }

        /// <summary>A room's reservations that end after a day, once each.</summary>
        [Fact]
        public void RoomStatusOnDay()
        {
            Hotel();
            Reserve(1, "2026-12-20 14:00:00", "2026-12-22", "Reserved", 1);
            Reserve(2, "2026-12-10 14:00:00", "2026-12-12", "Reserved", 1);
            // Reservation 2 ended Dec 12, before Dec 21, so only the Dec 20–22 stay is returned.
            Assert.Equal(new[] { "Reserved|2026-12-20 14:00:00|2026-12-22 00:00:00|" }, Rows(new Rooms(PRMSClasses).RoomStatus(1, new DateTime(2026, 12, 21))));
        }
    }
}
