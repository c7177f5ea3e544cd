using System;
using System.Linq;
using System.Data;

namespace PrmsLib
{
    //Class for reservation operation 
    public class Reservation : PRMSClasses
    {
        /// <summary>
        /// Default constructor 
        /// </summary>
        /// <param name="PRMSClasses">The base class from which this class is inherited.</param>
        public Reservation(PRMSClasses PRMSClasses)
        {
            this.Datasource = PRMSClasses.Datasource;
            Utilities = new Utilities();
        }

        /// <summary>
        /// This function saves the new guest profile
        /// </summary>
        /// <param name="guest">A string array containing the guest information</param>
        /// <returns>The number of rows affected</returns>
        public int SaveGuestProfile(string[] guest)
        {
            string sql = "INSERT INTO Guest (Lastname, Firstname, Company, Street, City, Province, Country, Email, HomePhone, MobilePhone) VALUES ('"
                + Utilities.SQLString(guest[0]) + "', '" + Utilities.SQLString(guest[1]) + "', '" + Utilities.SQLString(guest[2]) + "', '"
                + Utilities.SQLString(guest[3]) + "', '" + Utilities.SQLString(guest[4]) + "', '" + Utilities.SQLString(guest[5]) + "', '"
                + Utilities.SQLString(guest[6]) + "', '" + Utilities.SQLString(guest[7]) + "', '" + Utilities.SQLString(guest[8]) + "', '"
                + Utilities.SQLString(guest[9]) + "')";
            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This function saves the updated guest profile
        /// </summary>
        /// <param name="gid">An integer parameter containing the Guest ID</param>
        /// <param name="guest">A string array containing the guest information</param>
        /// <returns>The number of rows affected</returns>
        public int SaveGuestProfile(int gid, string[] guest)
        {
            string sql = "UPDATE Guest SET Lastname ='" + Utilities.SQLString(guest[0]) + "', Firstname ='" + Utilities.SQLString(guest[1]) + "', Company ='"
                + Utilities.SQLString(guest[2]) + "', Street = '" + Utilities.SQLString(guest[3]) + "', City ='" + Utilities.SQLString(guest[4]) + "', Province ='"
                + Utilities.SQLString(guest[5]) + "', Country='" + Utilities.SQLString(guest[6]) + "', Email ='" + Utilities.SQLString(guest[7]) + "', HomePhone ='"
                + Utilities.SQLString(guest[8]) + "', MobilePhone ='" + Utilities.SQLString(guest[9]) + "' WHERE GuestID =" + gid.ToString();
            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This function returns a record of the client profile
        /// </summary>
        /// <param name="gid">An integer parameter for the Guest ID</param>
        /// <returns>Data table containing a record of the client profile</returns>
        public DataTable GuestProfile(int gid)
        {
            string sql = "SELECT * FROM Guest WHERE GuestID =" + gid.ToString();
            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function returns the records of client who has reservations in the system
        /// </summary>
        /// <param name="guest">A string parameter for the guest key word</param>
        /// <returns>Data table containing the list of clients with reservations</returns>
        public DataTable ReservedGuest(string guest)
        {
            guest = Utilities.SQLString(guest);

            string sql = "SELECT Guest.GuestID,Guest.Lastname, Guest.Firstname FROM Guest,Reservation WHERE (Guest.Lastname LIKE '" + guest + "%' OR Guest.Firstname LIKE '" + guest + "%') AND Guest.GuestID = Reservation.GuestID ORDER BY Guest.Lastname";

            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function returns the reservation ID of a given guest
        /// </summary>
        /// <param name="gid">An integer parameter for the Guest ID</param>
        /// <returns>Integer containing the reservation ID</returns>
        public int GetReservationID(int gid)
        {
            string sql = "SELECT ReservationID FROM Reservation WHERE GuestID =" + gid.ToString();
            
            DataTable dt = this.Datasource.GetData(sql);

            if (dt != null && dt.Rows.Count > 0)
                return Convert.ToInt32(dt.Rows[0][0]);
            else
                return 0;
        }

        /// <summary>
        /// This fucntion returns the guest ID of the specidied reservation
        /// </summary>
        /// <param name="resid">An integer parameter for the reservation ID</param>
        /// <returns>Integer containing the guest ID</returns>
        public int GetGuestID(int resid)
        {
            string sql = "SELECT GuestID FROM Reservation WHERE ReservationID =" + resid.ToString();
            return Convert.ToInt32(this.Datasource.ExecScalar(sql));
         }

        /// <summary>
        /// This functions return the guest ID
        /// </summary>
        /// <param name="lastname">A string parameter containing the guest last name</param>
        /// <param name="firstname">A string parameter containing the guest first name</param>
        /// <returns>Integer containing the ID of thespecified guest</returns>
        public int GetGuestID(string lastname, string firstname)
        {
            lastname = Utilities.SQLString(lastname);
            firstname = Utilities.SQLString(firstname);

            string sql = "SELECT GuestID FROM Guest WHERE Lastname ='" + lastname + "' AND Firstname ='" + firstname + "'";
            
            DataTable dt = this.Datasource.GetData(sql);

            if (dt.Rows.Count > 0)
            {
                for (int x = 0; x < dt.Rows.Count; x++)
                {
                    sql = "SELECT GuestID FROM Reservation WHERE GuestID =" + Convert.ToInt32(dt.Rows[x][0]).ToString();
                    if (this.Datasource.GetData(sql).Rows.Count == 0)
                    {
                        return Convert.ToInt32(dt.Rows[x][0]);
                    }
                }
            }

            return 0;
        }
 
        /// <summary>
        /// This function returns the guest profile
        /// </summary>
        /// <param name="gid">An integer parameter for the Guest ID</param>
        /// <returns>Data table containing the lsit of Guest profile</returns>
        public DataTable LoadGuest(int gid)
        {
            string sql = "SELECT Lastname, Firstname FROM Guest WHERE GuestID =" + gid.ToString();
            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function returns the list of clients who has reservation for tody
        /// </summary>
        /// <returns>Data table containing the records of the guest profile</returns>
        public DataTable LoadGuests()
        {
            string sql = "SELECT DISTINCT Reservation.ReservationID,Guest.Lastname, Guest.Firstname, Guest.GuestID FROM Reservation, Guest, ReservedRoom WHERE (Reservation.GuestID = Guest.GuestID AND Reservation.CheckinDate LIKE '" + DateTime.Today.ToShortDateString() + "%') AND Reservation.ReservationID = ReservedRoom.ReservationID AND ReservedRoom.Status ='Reserved' ORDER BY Guest.Lastname";
            
            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function returns the list of rooms types of the client
        /// </summary>
        /// <param name="resid">An integer parameter for the Reservation ID</param>
        /// <returns>Data table containing the list of reserved rooms of the client</returns>
        public DataTable LoadRoomType(int resid)
        {
            string sql = "SELECT DISTINCT RoomType.RoomType FROM RoomType, ReservedRoom, Room WHERE ReservedRoom.ReservationID =" + resid.ToString() + " AND ReservedRoom.RoomID = Room.RoomID AND Room.RoomTypeID = RoomType.RoomTypeID AND ReservedRoom.Status = 'Reserved'";
            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function returns the list of reserved reservation
        /// </summary>
        /// <param name="rmtypeID">An integer parameter containing the room type ID</param>
        /// <param name="resid">An integer parameter containing the Reservation ID</param>
        /// <returns>Data table containing the list of Room of the client</returns>
        public DataTable LoadRooms(int rmtypeID, int resid)
        {
            string sql = "SELECT Room.Room FROM Room, ReservedRoom WHERE Room.RoomTypeID =" + rmtypeID.ToString() + " AND ReservedRoom.ReservationID =" + resid.ToString() + " AND Room.RoomID = ReservedRoom.RoomID AND ReservedRoom.Status = 'Reserved' ORDER BY Room.Room";
            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function returns the list of guest based on the specified status, status are "Reserved", "Checked-in", "Checked-out"
        /// </summary>
        /// <param name="status">A string parameter for the reservation status</param>
        /// <param name="filter">A string parameter for the key word</param>
        /// <param name="dFrom">A datetime parameter containing the start date</param>
        /// <param name="dTo">A datetime parameter containing the end date</param>
        /// <returns>Data table containing the guest list</returns>
        public DataTable LoadGuests(string status, string filter, DateTime dFrom, DateTime dTo)
        {
            filter = Utilities.SQLString(filter);
            status = Utilities.SQLString(status);

            string sql = "SELECT DISTINCT Reservation.ReservationID, Reservation.CheckinDate,";

            if (status == "Checked-out")
                sql = sql + " ReservedRoom.CheckoutDate,";
            else
                sql = sql + " Reservation.CheckoutDate,";

            sql = sql + " Guest.Lastname, Guest.Firstname FROM ReservedRoom, Reservation, Guest WHERE ReservedRoom.Status = '" + status + "' AND Reservation.ReservationID = ReservedRoom.ReservationID AND Guest.GuestID = Reservation.GuestID";

            if (filter != "")
                sql = sql + " AND Guest.Lastname LIKE '" + filter + "'";

            if (status == "Checked-out")
                sql = sql + " AND (ReservedRoom.CheckoutDate > DateValue('" + dFrom.ToShortDateString() + "') OR ReservedRoom.CheckoutDate = DateValue('" + dFrom.ToShortDateString() + "')) AND ReservedRoom.CheckoutDate < DateValue('" + dTo.AddDays(1).ToShortDateString() + "')";
            else
                sql = sql + " AND (Reservation.CheckinDate > DateValue('" + dFrom.ToShortDateString() + "') OR Reservation.CheckinDate =DateValue('" + dFrom.ToShortDateString() + "')) AND Reservation.CheckinDate < DateValue('" + dTo.AddDays(1).ToShortDateString() + "')";

            if (status == "Checked-in")
                sql += " ORDER BY Reservation.CheckoutDate";
            else
                sql += " ORDER BY Guest.Lastname";

            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function saves the new reservaton
        /// </summary>
        /// <param name="resnum">An integer parameter containing the reservation ID</param>
        /// <param name="gid">An integer parameter containing the Guest ID</param>
        /// <param name="d">A DateTime array containing the check-in date and check-out date</param>
        /// <returns>Number of rows affected</returns>
        public int SaveReservation(int resnum, int gid, DateTime[] d)
        {
            d[1] = Convert.ToDateTime(d[1].ToLongDateString());

            string sql;

            if (resnum > 0)
            {
                sql = "UPDATE Reservation SET CheckinDate ='" + d[0].ToString() + "', CheckoutDate ='" + d[1].ToString() + "' WHERE ReservationID =" + resnum.ToString();
            }
            else
            {
                sql = "INSERT INTO Reservation (GuestID, CheckinDate, CheckoutDate) VALUES (" + gid.ToString() + ", '" + d[0].ToString() + "', '" + d[1].ToString() + "')";
            }

            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This function upadate the saved reservation
        /// </summary>
        /// <param name="resnum">An integer parameter containing the Reservation ID</param>
        /// <param name="rid">An integer parameter containing the Reserved Room ID</param>
        /// <param name="res">An integer array containing the reservation information</param>
        /// <returns>Number of rows affected</returns>
        public int SaveReservedRooms(int resnum, int rid, int[] res)
        {
            string sql = "UPDATE ReservedRoom SET RoomID =" + res[0].ToString() + ", BedID =" + res[1].ToString() + ", RateTypeID =" + res[2].ToString() + ", AdultCount =" + res[3].ToString() + ", ChildCount =" + res[4].ToString();
            sql = sql + " WHERE ReservationID =" + resnum.ToString() + " AND ReservedRoomID =" + rid.ToString();
            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This fucntion saves the reservations
        /// </summary>
        /// <param name="gid">An integer parameter containing the Guest ID</param>
        /// <param name="res">An inetger array containing the reservation information</param>
        /// <param name="status">A string parameter containing the status of the reservation</param>
        /// <returns>The number of rows affected</returns>
        public int SaveReservedRooms(int gid, int[] res, string status)
        {
            int resid = GetReservationID(gid);
            status = Utilities.SQLString(status);

            string sql = "INSERT INTO ReservedRoom (ReservationID, RoomID, Status, BedID,RateTypeID, AdultCount, ChildCount) VALUES (" + resid.ToString() + ", "
                + res[0].ToString() + ", '" + status + "', " + res[1].ToString() + ", " + res[2].ToString() + ", " + res[3].ToString() + ", " + res[4].ToString() + ")";
            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This fucntion delete the reserved room information
        /// </summary>
        /// <param name="rrid">An integer parameter containing the reserved room ID</param>
        /// <returns>The number of rows affected</returns>
        public int DelReservedRooms(int rrid)
        {
            string sql = "DELETE FROM ReservedRoom WHERE ReservedRoomID =" + rrid.ToString();
            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This function returns the reservation information
        /// </summary>
        /// <param name="gid">An integer parameter containing the Guest ID</param>
        /// <returns>Data table containing the reservation information</returns>
        public DataTable RetrieveReservation(int gid)
        {
            string sql = "SELECT * FROM Reservation WHERE GuestID =" + gid.ToString();
            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function returns the latest reservation of the room
        /// </summary>
        /// <param name="d">A DateTime value containing the latest reservation</param>
        /// <param name="rmid">A integer parameter containing the Room ID</param>
        /// <returns>Integer containing the reservaton ID, 0 if there is none</returns>
        public int RetrieveReservation(DateTime d,int rmid)
        {
            string sql = "SELECT Reservation.ReservationID FROM Reservation, ReservedRoom WHERE (Reservation.CheckinDate < DateValue('" + d.AddDays(1).ToShortDateString() + "') OR Reservation.CheckinDate = DateValue('" + d.ToShortDateString() + "')) AND ReservedRoom.RoomID =" + rmid.ToString() + " AND Reservation.ReservationID = ReservedRoom.ReservationID AND NOT ReservedRoom.Status = 'Cancelled' ORDER BY Reservation.CheckinDate DESC";
            
            DataTable dt = this.Datasource.GetData(sql);

            if (dt.Rows.Count > 0)
                return Convert.ToInt32(dt.Rows[0][0]);
            return 0;
        }

        /// <summary>
        /// This function returns the records of the reserved rooms
        /// </summary>
        /// <param name="resid">An integer parameter containining the Reservation ID</param>
        /// <param name="status">A string parameter containing the status of the reservation</param>
        /// <returns>Data table containing the records of the Reserved Rooms</returns>
        public DataTable RetrieveRooms(int resid, string status)
        {
            string sql = "SELECT * FROM ReservedRoom WHERE ReservationID =" + resid.ToString();
            
            if (status != "")
                sql = sql + " AND Status = '" + Utilities.SQLString(status) + "'";

            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function edits the reservation
        /// </summary>
        /// <param name="gid">An integer parameter containing the Guest ID</param>
        /// <param name="status">A string parameter containing the new status of the reservation</param>
        /// <returns>Number of rows affected</returns>
        public int EditReservation(int gid, string status)
        {
            status = Utilities.SQLString(status);
            string sql = "UPDATE Reservation SET Status ='" + status + "' WHERE GuestID =" + gid.ToString();
            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This function checks in the client
        /// </summary>
        /// <param name="resid">An integer parameter containing the Reservation ID</param>
        /// <returns>The number of rows affected</returns>
        public int CheckinReservation(int resid)
        {
            string sql = "UPDATE Reservation, ReservedRoom SET Reservation.CheckinDate ='" + DateTime.Now.ToString() + "', ReservedRoom.Status = 'Checked-in' WHERE Reservation.ReservationID = ReservedRoom.ReservationID AND ReservedRoom.Status = 'Reserved' AND Reservation.ReservationID =" + resid.ToString();
            return this.Datasource.ExecSql(sql);
        }
        
        /// <summary>
        /// This function checks out the client
        /// </summary>
        /// <param name="resid">An integer parameter containing the Reservation ID</param>
        /// <param name="rrmid">An integer parameter containing the Reserved Room ID</param>
        /// <returns>Number of rows affected</returns>
        public int CheckoutReservation(int resid, int rrmid)
        {
            string sql = "UPDATE ReservedRoom SET CheckoutDate ='" + DateTime.Now.ToString() + "' WHERE ReservationID =" + resid.ToString() + " AND ReservedRoomID = "+rrmid.ToString()+" AND Status = 'Checked-out'";
            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This function returns a list of client records
        /// </summary>
        /// <param name="chkdout">A bool paramater that selects checked-out records (true) or checked-in and reserved records (false)</param>
        /// <returns>Data table containing the reservation records ordered by the guest last name</returns>
        public DataTable LoadReservations(bool chkdout)
        {
            string sql = "SELECT DISTINCT ReservedRoom.ReservationID, Guest.Lastname, Guest.Firstname, Reservation.CheckinDate, ReservedRoom.RoomID, ReservedRoom.ReservedRoomID FROM ReservedRoom, Guest, Reservation WHERE Reservation.ReservationID = ReservedRoom.ReservationID AND Guest.GuestID = Reservation.GuestID";
            
            if (chkdout)
                sql = sql + " AND ReservedRoom.Status = 'Checked-out'";
            else
                sql = sql + " AND (ReservedRoom.Status = 'Checked-in' OR ReservedRoom.Status = 'Reserved')";
            
            sql = sql + " ORDER BY Guest.Lastname";
            
            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function retrieves the chekced in date and time of the client
        /// </summary>
        /// <param name="resid">An integer parameter containing the Reservation ID</param>
        /// <returns>A DateTime value containing the date and time when the client was checked in</returns>
        public DateTime CheckedinDateTime(int resid)
        {
            string sql = "SELECT CheckinDate FROM Reservation WHERE ReservationID =" + resid.ToString();
            return Convert.ToDateTime(Datasource.ExecScalar(sql));     
        }
    }
}
