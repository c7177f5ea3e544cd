/*
 * Drives Rooms against rows set up by Hotel() and raw Sql(), comparing Rows() output with
 * pipe-joined strings. Availability is checked with stays that touch, overlap, were checked out
 * early or were cancelled, and then with the changed reservation excluded. Further facts read bed
 * and rate setup, active rooms and IDs, then cover housekeeping marks and adding, updating and
 * deleting guest items.
 */
using System;
using PRMS;
using Xunit;

namespace PrmsTests
{
    public class RoomsTests : PrmsTest
    {
        private readonly Rooms rooms = new Rooms(PRMSClasses);

        /// <summary>The free rooms of a type for a stay; null when none of the type is taken then.
        /// A room checked out on or before the check-in day is free, and so are the rooms of the
        /// reservation being changed.</summary>
        [Fact]
        public void AvailableRooms()
        {
            Hotel();
            DateTime checkin = new DateTime(2026, 12, 21), checkout = new DateTime(2026, 12, 23);
            Reserve(1, "2026-12-18 14:00:00", "2026-12-21", "Reserved", 1);
            Reserve(1, "2026-12-23 14:00:00", "2026-12-25", "Reserved", 1);
            // Stays ending Dec 21 and starting Dec 23 only touch the Dec 21–23 stay, so no room of
            // the type is taken and the result is null.
            Assert.Null(rooms.LoadRooms(1, 0, checkin, checkout));
            Reserve(2, "2026-12-20 14:00:00", "2026-12-22", "Reserved", 1);
            Reserve(2, "2026-12-19 14:00:00", "2026-12-24", "Checked-out", 2);
            Sql("UPDATE ReservedRoom SET CheckoutDate = '2026-12-21 10:00:00' WHERE RoomID = 2");
            Reserve(1, "2026-12-20 14:00:00", "2026-12-24", "Cancelled", 3);
            // Room 101 is held by reservation 3 (Dec 20–22). Room 102 was checked out Dec 21 at
            // 10:00, on the check-in day, and room 103's booking is Cancelled.
            Assert.Equal(new[] { "102", "103" }, Rows(rooms.LoadRooms(1, 0, checkin, checkout)));
            // Passing reservation 3 as the one being changed frees its room 101.
            Assert.Equal(new[] { "101", "102", "103" }, Rows(rooms.LoadRooms(1, 3, checkin, checkout)));
            // A checkout on Dec 22 falls after the check-in day, so 102 counts as taken again.
            Sql("UPDATE ReservedRoom SET CheckoutDate = '2026-12-22 10:00:00' WHERE RoomID = 2");
            Assert.Equal(new[] { "103" }, Rows(rooms.LoadRooms(1, 0, checkin, checkout)));
        }

        [Fact]
        public void RoomSetupRead()
        {
            Hotel();
            Sql("INSERT INTO Bed (Bed) VALUES ('Single'), ('Twin')");
            Sql("INSERT INTO RateType (RateType) VALUES ('Promo')");
            Sql("INSERT INTO RoomConfig (RoomTypeID, BedID, RateTypeID, Rate) VALUES (1, 2, 2, 900), (1, 2, 1, 1000), (1, 1, 1, 1500)");
            Sql("UPDATE Room SET Active = FALSE WHERE RoomID = 2");
            // The beds come from RoomConfig for room type 1: Single (bed 2) appears twice and
            // Double (bed 1) once, and each is listed once.
            Assert.Equal(new[] { "Double", "Single" }, Rows(rooms.LoadBeds(1)));
            // Rate types for room type 1 with bed 2: Promo (2) and Regular (1).
            Assert.Equal(new[] { "Promo", "Regular" }, Rows(rooms.LoadRateType(1, 2)));
            Assert.Equal("Twin", rooms.Bed(3));
            Assert.Equal("Promo", rooms.RateType(2));
            // Room 102 was made inactive, so it is left out here, yet LoadRoom still returns its
            // number.
            Assert.Equal(new[] { "101|1", "103|3" }, Rows(rooms.LoadMemberRooms(1)));
            Assert.Equal("102", rooms.LoadRoom(2));
            Assert.Equal(new[] { "1|Standard" }, Rows(rooms.LoadRoomType(3)));
            // true limits the lookup to active rooms, so the inactive 102 gives 0.
            Assert.Equal(0, rooms.GetRoomID("102", true));
            Assert.Equal(2, rooms.GetRoomID("102", false));
        }

        /// <summary>A room marked dirty twice on one day has one row; clean removes it.</summary>
        [Fact]
        public void Housekeeping()
        {
            Hotel();
            DateTime morning = DateTime.Today.AddHours(8);
            Assert.True(rooms.EditRoomStatus(morning, 2, "Dirty"));
            Assert.True(rooms.EditRoomStatus(morning.AddHours(6), 2, "Dirty"));
            Assert.Single(Rows(rooms.DirtyRoomStatus(DateTime.Today, 2)));
            // Room 1 was never marked, so it has no dirty row.
            Assert.Empty(Rows(rooms.DirtyRoomStatus(DateTime.Today, 1)));
            Assert.True(rooms.EditRoomStatus(morning.AddHours(7), 2, "Clean"));
            Assert.Empty(Rows(rooms.DirtyRoomStatus(DateTime.Today, 2)));
        }

        [Fact]
        public void GuestItems()
        {
            // true adds an item. false updates the item whose ID is the fourth argument, so item 1
            // becomes Iced tea at 50.
            Assert.True(rooms.GuestItem(5, "Soda", 45.5, 0, true));
            Assert.True(rooms.GuestItem(5, "Beer", 60, 0, true));
            Assert.True(rooms.GuestItem(5, "Iced tea", 50, 1, false));
            // Item 2 belongs to 5, so updating it under 6 fails, and deleting it under 6 fails
            // too.
            Assert.False(rooms.GuestItem(6, "Water", 20, 2, false));
            Assert.Equal(new[] { "1|Iced tea|50", "2|Beer|60" }, Rows(rooms.LoadItems(5)));
            Assert.True(rooms.DeleteItem(1, 5));
            Assert.False(rooms.DeleteItem(2, 6));
            Assert.Equal(new[] { "2|Beer|60" }, Rows(rooms.LoadItems(5)));
        }
    }
}
