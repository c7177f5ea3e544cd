/*
 * Builds SQL text for guests, reservations and reserved rooms and runs it through the shared
 * Datasource. A Reservation row belongs to one guest and owns ReservedRoom rows whose Status moves
 * through Reserved, Checked-in, Checked-out or Cancelled. Free text passes through
 * Utilities.SQLString, which swaps single quotes for an acute accent, so O'Neil is stored as
 * O´Neil. Numeric IDs and dates are concatenated directly. A typical flow saves the guest profile,
 * then the reservation, then its rooms, because SaveReservedRooms finds the reservation by guest.
 */
using System;
using System.Data;



namespace PRMS
{
    public class Reservation : PRMSClasses
    {
        /// <summary>
        /// Shares the passed object's Datasource, so both use the same open connection. Connected
        /// is left false on this instance by the base constructor. Utilities must be created here
        /// because every method that quotes text calls it.
        /// </summary>
        public Reservation(PRMSClasses PRMSClasses)
        {
            Datasource = PRMSClasses.Datasource;
            Utilities = new Utilities();
        }

        /// <summary>
        /// guest must hold at least ten entries in this order: Lastname, Firstname, Company,
        /// Street, City, Province, Country, Email, HomePhone, MobilePhone. A null entry makes
        /// SQLString throw a NullReferenceException.
        /// </summary>
        public bool SaveGuestProfile(string[] guest)
        {
            string sql;
            sql = "INSERT INTO Guest (Lastname, Firstname, Company, Street, City, Province, Country, Email, HomePhone, " +
                  "MobilePhone) VALUES ('" + Utilities.SQLString(guest[0]) + "', '" + Utilities.SQLString(guest[1]) + "', '" + Utilities.SQLString(guest[2])
                  + "', '" + Utilities.SQLString(guest[3])
                  + "', '" + Utilities.SQLString(guest[4]) + "', '" + Utilities.SQLString(guest[5]) + "', '" + Utilities.SQLString(guest[6]) + "', '"
                  + Utilities.SQLString(guest[7]) + "', '" + Utilities.SQLString(guest[8]) + "', '" + Utilities.SQLString(guest[9]) + "')";
            return Datasource.ExecSQL(sql);
        }

        /// <summary>
        /// Uses the same ten-entry layout as the insert overload. It returns false when no Guest
        /// row has that GuestID, because ExecSQL treats zero affected rows as failure.
        /// </summary>
        public bool SaveGuestProfile(int gid, string[] guest)
        {
            string sql;
            sql = "UPDATE Guest SET Lastname ='" + Utilities.SQLString(guest[0]) + "', Firstname ='" + Utilities.SQLString(guest[1]) + "', Company ='" +
                  Utilities.SQLString(guest[2]) + "', Street = '" + Utilities.SQLString(guest[3]) + "', City ='" + Utilities.SQLString(guest[4]) + "', Province ='"
                  + Utilities.SQLString(guest[5]) + "', Country='" + Utilities.SQLString(guest[6]) + "', Email ='" + Utilities.SQLString(guest[7]) + "', HomePhone ='"
                  + Utilities.SQLString(guest[8]) + "', MobilePhone ='" + Utilities.SQLString(guest[9]) + "' WHERE GuestID =" + gid;
            return Datasource.ExecSQL(sql);
        }

        public DataTable GuestProfile(int gid)
        {
            string sql;
            sql = "SELECT * FROM Guest WHERE GuestID =" + gid;
            return Datasource.GetData(sql);
        }

        /// <summary>
        /// Prefix match on either name, limited to guests joined to a reservation. For example,
        /// "Sm" finds Smith and Smythe. A guest with several reservations appears once per
        /// reservation because there is no DISTINCT.
        /// </summary>
        public DataTable ReservedGuest(string guest)
        {
            guest = Utilities.SQLString(guest);
            string sql;
            sql = "SELECT Guest.GuestID,Guest.Lastname, Guest.Firstname FROM Guest,Reservation WHERE " +
                  "(Guest.Lastname LIKE '" + guest + "%' OR Guest.Firstname LIKE '" + guest + "%') AND Guest.GuestID = " +
                  "Reservation.GuestID ORDER BY Guest.Lastname";
            return Datasource.GetData(sql);
        }

        /// <summary>
        /// Takes the first row the database returns when the guest has several reservations. No
        /// rows, including after a failed query, gives 0.
        /// </summary>
        public int GetReservationID(int gid)
        {
            string sql;
            sql = "SELECT ReservationID FROM Reservation WHERE GuestID =" + gid;
            DataTable dt;
            dt = Datasource.GetData(sql);
            if (dt != null && dt.Rows.Count > 0)
                return Convert.ToInt32(dt.Rows[0][0]);
            else
                return 0;
        }

        /// <summary>
        /// No matching row makes ExecScalar return null, which Convert.ToInt32 turns into 0, so 0
        /// means not found or failed.
        /// </summary>
        public int GetGuestID(int resid)
        {
            string sql;
            sql = "SELECT GuestID FROM Reservation WHERE ReservationID =" + resid;

            return Convert.ToInt32(Datasource.ExecScalar(sql));
        }

        /// <summary>
        /// Picks, among guests with exactly these names, the first GuestID that has no Reservation
        /// row yet. That is the profile still waiting for a reservation. For example, if two Lee,
        /// Ann profiles are 5 (reserved) and 9 (not), the result is 9. Each candidate costs one
        /// extra query.
        /// </summary>
        public int GetGuestID(string lastname, string firstname)
        {
            lastname = Utilities.SQLString(lastname);
            firstname = Utilities.SQLString(firstname);
            string sql;
            sql = "SELECT GuestID FROM Guest WHERE Lastname ='" + lastname + "' AND Firstname ='" + firstname + "'";
            DataTable dt = Datasource.GetData(sql);
            if (dt.Rows.Count > 0)
            {
                for (int x = 0; x < dt.Rows.Count; x++)
                {
                    sql = "SELECT GuestID FROM Reservation WHERE GuestID =" + Convert.ToInt32(dt.Rows[x][0]);
                    if (Datasource.GetData(sql).Rows.Count == 0)
                    {
                        return Convert.ToInt32(dt.Rows[x][0]);
                    }
                }
            }
            return 0; //no guest id found
        }

        public DataTable LoadGuest(int gid)
        {
            string sql;
            sql = "SELECT Lastname, Firstname FROM Guest WHERE GuestID =" + gid;
            return Datasource.GetData(sql);
        }

        /// <summary>
        /// Lists today's arrivals that still have at least one room in Reserved. CheckinDate is
        /// matched with LIKE against today's short date text plus %, so the stored date text must
        /// begin with the current culture's short date format.
        /// </summary>
        public DataTable LoadGuests()
        {
            string sql;
            sql = "SELECT DISTINCT Reservation.ReservationID,Guest.Lastname, Guest.Firstname, Guest.GuestID FROM Reservation, Guest, ReservedRoom WHERE " +
                  "(Reservation.GuestID = Guest.GuestID AND Reservation.CheckinDate LIKE '" + DateTime.Today.ToShortDateString()
                  + "%') AND Reservation.ReservationID = ReservedRoom.ReservationID AND ReservedRoom.Status ='Reserved' ORDER BY Guest.Lastname";
            return Datasource.GetData(sql);
        }

        /// <summary>
        /// Gives the distinct room type names of the rooms still Reserved under this reservation.
        /// </summary>
        public DataTable LoadRoomType(int resid)
        {
            string sql;
            sql = "SELECT DISTINCT RoomType.RoomType FROM RoomType, ReservedRoom, Room " +
                  "WHERE ReservedRoom.ReservationID =" + resid + " AND ReservedRoom.RoomID = Room.RoomID AND Room.RoomTypeID = RoomType.RoomTypeID AND ReservedRoom.Status = 'Reserved'";
            return Datasource.GetData(sql);
        }

        /// <summary>
        /// Room numbers of this type that are still Reserved under the reservation, in room order.
        /// </summary>
        public DataTable LoadRooms(int rmtypeID, int resid)
        {
            string sql;
            sql = "SELECT Room.Room FROM Room, ReservedRoom WHERE Room.RoomTypeID =" + rmtypeID + " AND ReservedRoom.ReservationID =" + resid +
                  " AND Room.RoomID = ReservedRoom.RoomID AND ReservedRoom.Status = 'Reserved' ORDER BY Room.Room";
            return Datasource.GetData(sql);
        }

        /// <summary>
        /// filter is used as a LIKE pattern as given, with no % added, so the caller supplies
        /// wildcards; an empty filter adds no name condition. The range runs from dFrom inclusive
        /// to before dTo plus one day, so all of dTo counts. For example, 1 Mar to 3 Mar becomes
        /// &gt;= 1 Mar and &lt; 4 Mar.
        /// </summary>
        public DataTable LoadGuests(string status, string filter, DateTime dFrom, DateTime dTo)
        {
            filter = Utilities.SQLString(filter);
            string sql;
            sql = "SELECT DISTINCT Reservation.ReservationID, Reservation.CheckinDate,";
            // For Checked-out rows the per-room checkout date is shown and filtered. For other
            // statuses the reservation's own dates are used.
            if (status == "Checked-out")
                sql += " ReservedRoom.CheckoutDate,";
            else
                sql += " Reservation.CheckoutDate,";

            sql += " Guest.Lastname, Guest.Firstname FROM ReservedRoom, Reservation, Guest WHERE ReservedRoom.Status = '" + Utilities.SQLString(status) +
                  "' AND Reservation.ReservationID = ReservedRoom.ReservationID AND Guest.GuestID = Reservation.GuestID";

            if (filter != "")
                sql += " AND Guest.Lastname LIKE '" + filter + "'";
            if (status == "Checked-out")
                sql += " AND (ReservedRoom.CheckoutDate > DateValue('" + dFrom.ToShortDateString() + "') OR ReservedRoom.CheckoutDate = DateValue('" +
                       dFrom.ToShortDateString() + "')) AND ReservedRoom.CheckoutDate < DateValue('" + dTo.AddDays(1).ToShortDateString() + "')";
            else
                sql += " AND (Reservation.CheckinDate > DateValue('" + dFrom.ToShortDateString() + "') OR Reservation.CheckinDate =DateValue('" +
                       dFrom.ToShortDateString() + "')) AND Reservation.CheckinDate < DateValue('" + dTo.AddDays(1).ToShortDateString() + "')";

            // Checked-in guests are listed by upcoming departure, the rest by last name.
            if (status == "Checked-in")
                sql += " ORDER BY Reservation.CheckoutDate";
            else
                sql += " ORDER BY Guest.Lastname";

            return Datasource.GetData(sql);
        }

        /// <summary>
        /// d[0] is check-in and d[1] is check-out. A resnum above 0 updates that reservation,
        /// otherwise a new one is inserted for gid.
        /// </summary>
        public bool SaveReservation(int resnum, int gid, DateTime[] d)
        {
            // The round trip through the long date string drops the time of day, so check-out is
            // stored at midnight. The change is written back into the caller's array.
            d[1] = Convert.ToDateTime(d[1].ToLongDateString());
            string sql;
            if (resnum > 0)
                sql = "UPDATE Reservation SET CheckinDate ='" + d[0] + "', CheckoutDate ='" + d[1] + "' WHERE ReservationID =" + resnum;

            else
                sql = "INSERT INTO Reservation (GuestID, CheckinDate, CheckoutDate) VALUES (" + gid + ", '" + d[0] + "', '" + d[1] + "')";

            return Datasource.ExecSQL(sql);
        }

        /// <summary>
        /// res holds RoomID, BedID, RateTypeID, AdultCount and ChildCount in that order. The row
        /// must match both the reservation and the reserved-room ID.
        /// </summary>
        public bool SaveReservedRooms(int resnum, int rid, int[] res)
        {
            string sql;
            sql = "UPDATE ReservedRoom SET RoomID =" + res[0] + ", BedID =" + res[1] + ", RateTypeID =" + res[2] + ", AdultCount =" + res[3] +
                  ", ChildCount =" + res[4];
            sql += " WHERE ReservationID =" + resnum + " AND ReservedRoomID =" + rid;
            return Datasource.ExecSQL(sql);
        }

        /// <summary>
        /// Finds the reservation through GetReservationID, so SaveReservation must already have
        /// inserted it for gid. If none exists, ReservationID 0 is written. res uses the same
        /// five-value layout as the update overload.
        /// </summary>
        public bool SaveReservedRooms(int gid, int[] res, string status)
        {
            int resid = GetReservationID(gid);
            string sql;
            sql =
                "INSERT INTO ReservedRoom (ReservationID, RoomID, Status, " +
                "BedID,RateTypeID, AdultCount, ChildCount) VALUES (" + resid + ", " + res[0] + ", '" + Utilities.SQLString(status) + "', " + res[1] + ", " + res[2] +
                ", " + res[3] + ", " + res[4] + ")";
            return Datasource.ExecSQL(sql);
        }

        public bool DelReservedRooms(int rrid)
        {
            string sql;
            sql = "DELETE FROM ReservedRoom WHERE ReservedRoomID =" + rrid;
            return Datasource.ExecSQL(sql);
        }

        public DataTable RetrieveReservation(int gid)
        {
            string sql;
            sql = "SELECT * FROM Reservation WHERE GuestID =" + gid;
            return Datasource.GetData(sql);
        }

        /// <summary>
        /// Finds the latest reservation holding room rmid whose check-in is on or before day d,
        /// ignoring cancelled rooms. The first row after the descending check-in sort is taken, and
        /// check-out is not examined. 0 means none.
        /// </summary>
        public int RetrieveReservation(DateTime d, int rmid)
        {
            string sql;
            sql = "SELECT Reservation.ReservationID FROM Reservation, ReservedRoom WHERE (Reservation.CheckinDate < DateValue('" + d.AddDays(1).ToShortDateString()
                  + "') OR Reservation.CheckinDate = DateValue('" + d.ToShortDateString()
                  + "')) AND ReservedRoom.RoomID =" + rmid +
                  " AND Reservation.ReservationID = ReservedRoom.ReservationID AND NOT ReservedRoom.Status = 'Cancelled' ORDER BY Reservation.CheckinDate DESC";
            DataTable dt = Datasource.GetData(sql);
            if (dt.Rows.Count > 0)
                return Convert.ToInt32(dt.Rows[0][0]);
            return 0;
        }

        /// <summary>
        /// An empty status returns every reserved room of the reservation.
        /// </summary>
        public DataTable RetrieveRooms(int resid, string status)
        {
            string sql;
            sql = "SELECT * FROM ReservedRoom WHERE ReservationID =" + resid;
            if (status != "")
                sql = sql + " AND Status = '" + Utilities.SQLString(status) + "'";

            return Datasource.GetData(sql);
        }

        /// <summary>
        /// Sets the status on every reservation of the guest, not just one.
        /// </summary>
        public bool EditReservation(int gid, string status)
        {
            string sql;
            sql = "UPDATE Reservation SET Status ='" + Utilities.SQLString(status) + "' WHERE GuestID =" + gid;
            return Datasource.ExecSQL(sql);
        }

        /// <summary>
        /// In one two-table update it stamps the current time as check-in and moves only Reserved
        /// rooms to Checked-in. If no room was Reserved, nothing changes and false is returned.
        /// </summary>
        public bool CheckinReservation(int resid)
        {
            string sql;
            sql = "UPDATE Reservation, ReservedRoom SET Reservation.CheckinDate ='" + System.DateTime.Now +
                  "', ReservedRoom.Status = 'Checked-in' WHERE Reservation.ReservationID = ReservedRoom.ReservationID " +
                  "AND ReservedRoom.Status = 'Reserved' AND Reservation.ReservationID =" + resid;
            return Datasource.ExecSQL(sql);
        }

        /// <summary>
        /// Only stamps the checkout time. The room's Status must already be Checked-out, otherwise
        /// no row matches and false is returned.
        /// </summary>
        public bool CheckoutReservation(int resid, int rrmid)
        {
            string sql;
            sql = "UPDATE ReservedRoom SET CheckoutDate ='" + System.DateTime.Now + "' WHERE ReservationID =" + resid + " AND ReservedRoomID = " + rrmid +
                  " AND Status = 'Checked-out'";

            return Datasource.ExecSQL(sql);
        }

        /// <summary>
        /// true lists Checked-out rooms; false lists rooms still Checked-in or Reserved.
        /// </summary>
        public DataTable LoadReservations(bool chkdout)
        {
            string sql;
            sql = "SELECT DISTINCT ReservedRoom.ReservationID, Guest.Lastname, Guest.Firstname, Reservation.CheckinDate, ReservedRoom.RoomID, ReservedRoom.ReservedRoomID FROM ReservedRoom, Guest, Reservation " +
                  "WHERE Reservation.ReservationID = ReservedRoom.ReservationID AND Guest.GuestID = Reservation.GuestID";
            if (chkdout)
                sql += " AND ReservedRoom.Status = 'Checked-out'";
            else
                sql += " AND (ReservedRoom.Status = 'Checked-in' OR ReservedRoom.Status = 'Reserved')";
            sql += " ORDER BY Guest.Lastname";
            return Datasource.GetData(sql);
        }

        public DateTime CheckedinDateTime(int resid)
        {
            string sql;
            sql = "SELECT CheckinDate FROM Reservation WHERE ReservationID =" + resid;
            // A missing reservation makes ExecScalar return null, which Convert.ToDateTime turns
            // into DateTime.MinValue.
            return Convert.ToDateTime(Datasource.ExecScalar(sql));
        }
    }
}
