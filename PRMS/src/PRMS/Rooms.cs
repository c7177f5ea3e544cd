/*
 * Builds SQL text for rooms, beds, rate types, reserved rooms, guest items and dirty-room records,
 * and runs it on the shared Datasource. Reads go through GetData for tables or ExecScalar for
 * single values, and writes go through ExecSQL. Every string argument placed inside quotes first
 * passes through Utilities.SQLString, while integers, bools, doubles and dates are concatenated
 * directly. The lookups chain through RoomConfig: a room type narrows the beds, a room type plus a
 * bed narrows the rate types, and the row for a room type, bed and rate type triple holds the
 * rate.
 */
using System;
using System.Data;

namespace PRMS
{
	public class Rooms : PRMSClasses
	{
		/// <summary>
		/// Reuses the Datasource reference of the passed instance instead of opening a new one, so
		/// that instance must already have its Datasource set.
		/// </summary>
		public Rooms(PRMSClasses PRMSClasses)
		{
			this.Datasource = PRMSClasses.Datasource;
			this.Utilities = new Utilities();
		}
		/// <summary>
		/// With active false the WHERE clause is left out, so inactive rows are returned too. ORDER
		/// BY is appended in both cases, which is why the filter must be added before it; LoadBeds
		/// and LoadRateType follow the same pattern.
		/// </summary>
		public DataTable LoadRoomType(bool active)
		{
			string Query = "SELECT * FROM RoomType";
			if(active)
				Query = Query + " WHERE Active = true";
			Query = Query + " ORDER BY RoomType";
			return this.Datasource.GetData(Query);
		}
		public DataTable LoadRoomType(int rmid)
		{
			// Joins Room to RoomType to find the type name and ID of a single room.
			string Query = "SELECT RoomType.RoomTypeID, RoomType.RoomType FROM RoomType,Room WHERE RoomType.RoomTypeID = Room.RoomTypeID AND Room.RoomID=" + rmid;
			return this.Datasource.GetData(Query);
		}
		public DataTable LoadBeds(bool active)
		{
			string Query = "SELECT * FROM Bed";
			if(active)
				Query = Query + " WHERE Active = true";
			Query = Query + " ORDER BY Bed";
			return this.Datasource.GetData(Query);
		}
		public DataTable LoadBeds(int rid)
		{
			// DISTINCT is needed because RoomConfig has one row per bed and rate type pair, so a
			// bed would otherwise repeat once for each rate type configured for the room type.
			string Query = "SELECT DISTINCT Bed.Bed FROM Bed,RoomConfig WHERE Bed.BedID = RoomConfig.BedID AND RoomConfig.RoomTypeID =" + rid + " ORDER BY Bed";
			return this.Datasource.GetData(Query);
		}
		public string Bed(int bid)
		{
			string Query = "SELECT Bed FROM Bed WHERE BedID =" + bid;
			// Convert.ToString turns a null or DBNull scalar into an empty string, so an unknown
			// BedID gives "" instead of throwing.
			return Convert.ToString(this.Datasource.ExecScalar(Query));
		}
		public DataTable LoadRateType(bool active)
		{
			string Query = "SELECT * FROM RateType";
			if(active)
				Query = Query + " WHERE Active = true";
			Query = Query + " ORDER BY RateType";
			return this.Datasource.GetData(Query);
		}
		public DataTable LoadRateType(int rid, int bid)
		{
			// Lists the rate types configured in RoomConfig for one room type and bed pair.
			string Query = "SELECT DISTINCT RateType.RateType FROM RateType, RoomConfig WHERE RateType.RateTypeID = RoomConFig.RateTypeID AND RoomTypeID ="
				+ rid + " AND BedID =" + bid + " ORDER BY RateType";
			return this.Datasource.GetData(Query);
		}
		public string RateType(int rtid)
		{
			string Query = "SELECT RateType FROM RateType WHERE RateTypeID=" + rtid;
			return Convert.ToString(this.Datasource.ExecScalar(Query));
		}
		public DataTable LoadMemberRooms(int RoomTypeID)
		{
			// Concatenating true writes "True" into the SQL text.
			string Query = "SELECT Room, RoomID From Room WHERE RoomTypeID = " + RoomTypeID + " AND Active =" + true + " ORDER BY Room";
			return this.Datasource.GetData(Query);
		}
		//generic SQL commands, extremely versatile
		public bool SaveNewTableItem(string t, string c1, string c2, int v1, string v2)
		{
			v2 = this.Utilities.SQLString(v2);
			string Query;
			// A positive v1 selects the two-column insert, which writes the integer into c1.
			// Otherwise only c2 is written; for example t "Bed", c2 "Bed", v1 0 and v2 "King" give
			// INSERT INTO Bed (Bed) VALUES ('King').
			if(v1 >0)
				Query = "INSERT INTO " + t + " (" + c1 + ", " + c2 + ") VALUES (" + v1 + ", '" + v2 + "')";
			else
				Query = "INSERT INTO " + t + " (" + c2 + ") VALUES ('" + v2 + "')";
			return this.Datasource.ExecSQL(Query);
		}
		public bool EditTableItem(string t, string c1, string c2, int v1, string v2, string v3)
		{
			v2 = this.Utilities.SQLString(v2);
			v3 = this.Utilities.SQLString(v3);
			// The row must match both the key c1 = v1 and the old value v3 in c2, so the update
			// only renames an entry that still holds v3.
			string Query = "UPDATE " + t + " SET " + c2 + " ='" + v2 + "' WHERE " + c1 + " = "+ v1 + " AND " + c2 + " = '" + v3 + "'";
			return this.Datasource.ExecSQL(Query);
		}
		public DataTable TableItemExists(string t, string c, string v)
		{
			v = this.Utilities.SQLString(v);
			// Callers test existence through the row count of the returned table.
			string Query =  "SELECT * FROM " + t + " WHERE " + c + " ='" + v + "'";
			return this.Datasource.GetData(Query);
		}
		public DataTable RoomExists(int rid, string rm)
		{
			rm = this.Utilities.SQLString(rm);
			// Returns Active along with RoomID so the caller can tell an existing inactive room
			// from a name that has not been used.
			string Query = "SELECT RoomID, Active FROM Room WHERE Room ='" + rm + "' AND RoomTypeID =" + rid;
			return this.Datasource.GetData(Query);
		}
		public int GetID(string t, string c1, string c2, string v)
		{
			v = this.Utilities.SQLString(v);
			string Query = "SELECT " + c1 + " FROM " + t + " WHERE " + c2 + " = '" + v + "'";
			// If ExecScalar returns null for no match, Convert.ToInt32 yields 0, so 0 means not
			// found.
			return Convert.ToInt32(this.Datasource.ExecScalar(Query));
		}
		public int GetID(string t, string c1, string c2, string v, bool active)
		{
			v = this.Utilities.SQLString(v);
			string Query = "SELECT " + c1 + " FROM " + t + " WHERE " + c2 + " = '" + v + "' AND Active = " + active;
			return Convert.ToInt32(this.Datasource.ExecScalar(Query));
		}
		public int GetReservedRoomID(int resid, int rmid, bool cancelled)
		{
			string Query = "SELECT ReservedRoomID FROM ReservedRoom WHERE ReservationID =" + resid + " AND RoomID =" + rmid;
			// With cancelled false, cancelled reserved rows are excluded; with true they can also
			// be returned.
			if(!cancelled)
				Query = Query + " AND NOT Status = 'Cancelled'";
			return Convert.ToInt32(this.Datasource.ExecScalar(Query));
		}
		public int GetRoomID(string room, bool active)
		{
			room = this.Utilities.SQLString(room);
			string Query = "SELECT RoomID FROM Room WHERE Room ='" + room + "'";
			if(active)
				Query = Query + " AND Active =" + true;
			return Convert.ToInt32(this.Datasource.ExecScalar(Query));
		}
		public bool EditRate(int rm, int b, int rt, double rate)
		{
			// A rate of 0 means no configuration. An existing row is deleted, and a missing row is
			// left alone with a result of true. Any other rate updates the existing row or inserts
			// a new one; for example (1, 2, 3, 0) with no row returns true without touching the
			// database.
			string Query = "SELECT ID FROM RoomConfig WHERE RoomTypeID = " + rm
				+ " AND BedID = " + b + " AND RateTypeID = " + rt;
			DataTable Data = this.Datasource.GetData(Query);
			if(Data.Rows.Count > 0)
			{
				if(rate == 0)
				{
					Query = "DELETE FROM RoomConfig WHERE ID =" + Convert.ToInt32(Data.Rows[0][0]);
					return this.Datasource.ExecSQL(Query);
				}
				// Only the first matching row's ID is updated.
				Query = "UPDATE RoomConfig SET Rate = " + rate + " WHERE ID = " + Convert.ToInt32(Data.Rows[0][0]);
			}
			else
			{
				if(rate == 0)
					return true;
				Query = "INSERT INTO RoomConfig ( RoomTypeID,BedID,RateTypeID,Rate) VALUES ("+rm+", "
					+ b + ", " + rt + ", "+ rate + ")";
			}
			return this.Datasource.ExecSQL(Query);
		}
		public string GetRate(int rm, int b, int rt)
		{
			string Query = "SELECT Rate FROM RoomConfig WHERE RoomTypeID =" + rm
				+ " AND BedID =" + b + " AND RateTypeID =" + rt;
			return Convert.ToString(this.Datasource.ExecScalar(Query));
		}
		public DataTable LoadRooms(int rid)
		{
			// An rid of 0 or less leaves out the type filter and lists every active room. The
			// "AND" is appended with the type filter so the Active clause always follows
			// correctly.
			string Query = "SELECT Room, RoomID FROM Room WHERE ";
			if(rid > 0)
				Query = Query + "RoomTypeID =" + rid + " AND";
			Query = Query + " Active =" + true + " ORDER BY Room";
			return this.Datasource.GetData(Query);
		}
		public DataTable LoadRooms(int rid, int resid, DateTime dtpIn, DateTime dtpOut)
		{
			// Collects the rooms of type rid that are already booked by other reservations for
			// this stay. Cancelled rows and reservation resid itself are left out. A booking
			// overlaps when its checkout is on or after dtpIn plus one day and its check-in is
			// before dtpOut. For example, with dtpIn on the 5th and dtpOut on the 8th, a booking
			// leaving on the 5th is ignored and one leaving on the 6th blocks the room.
			string Query = "SELECT DISTINCT ReservedRoom.RoomID, ReservedRoom.Status, ReservedRoom.CheckoutDate FROM Reservation, ReservedRoom, Room WHERE (Reservation.CheckoutDate > DateValue('" 
				+ dtpIn.AddDays(1).ToShortDateString() + "') OR Reservation.CheckoutDate = DateValue('"
				+ dtpIn.AddDays(1).ToShortDateString() + "')) AND Reservation.CheckinDate < DateValue('"
				+ dtpOut.ToShortDateString() + "') AND ReservedRoom.ReservationID = Reservation.ReservationID AND Room.Active =" + true
				+ " AND NOT Reservation.ReservationID = " + resid + " AND NOT ReservedRoom.Status = 'Cancelled'"
				+ " AND Room.RoomTypeID =" + rid + " AND ReservedRoom.RoomID = Room.RoomID";
			DataTable Data = this.Datasource.GetData(Query);
			// When nothing overlaps, the method returns null rather than a table, so callers must
			// test for null.
			if(Data.Rows.Count > 0)
			{
				bool IDAdded = false;
				Query = "SELECT Room FROM Room WHERE";
				for(int i =0;i < Data.Rows.Count;i++)
				{
					// Columns are 0 RoomID, 1 Status and 2 ReservedRoom.CheckoutDate. A room
					// already Checked-out on or before the check-in date is marked -1 so it does
					// not block. The short-date round trip drops the time of day before the
					// comparison.
					if(!Convert.IsDBNull(Data.Rows[i][2]))
					{
						string Checkout = Convert.ToDateTime(Data.Rows[i][2]).ToShortDateString();
						string Checkin = dtpIn.ToShortDateString();
						if(Data.Rows[i][1].ToString() == "Checked-out")
						{
							if(Convert.ToDateTime(Checkout) == Convert.ToDateTime(Checkin) 
								| Convert.ToDateTime(Checkout) < Convert.ToDateTime(Checkin))
								Data.Rows[i][0] = -1;
						}
					}
					if(Convert.ToInt32(Data.Rows[i][0]) == -1)
						continue;
					// Produces "NOT RoomID =a AND NOT RoomID =b"; IDAdded records whether an AND
					// is needed before the next term.
					if(IDAdded)
						Query = Query + " AND";
					Query = Query + " NOT RoomID =" + Convert.ToInt32(Data.Rows[i][0]);
					IDAdded = true;
				}
				// If every row was marked -1, no NOT terms were added, and the query returns all
				// active rooms of the type.
				if(IDAdded)
					Query = Query + " AND";
				Query = Query + " RoomTypeID = " + rid + " AND Room.Active =" + true;
				return this.Datasource.GetData(Query);
			}
			else
				return null;
		}
		public string RoomStatus(int resid, int rmid)
		{
			string Query = "SELECT Status FROM ReservedRoom WHERE RoomID =" + rmid
				+ " AND ReservationID =" + resid;
			return Convert.ToString(this.Datasource.ExecScalar(Query));
		}
		public DataTable RoomStatus(int rmid, DateTime d)
		{
			// Moves d to the last millisecond of the same day, for example the 10th at 00:00
			// becomes the 10th at 23:59:59.999, before it is written through DateTime's default
			// string form.
			d = d.AddDays(1).Subtract(TimeSpan.FromMilliseconds(1));
			// Selects non-cancelled bookings of the room whose reservation-level or room-level
			// checkout falls after d.
			string Query = "SELECT ReservedRoom.Status, Reservation.CheckinDate, Reservation.CheckoutDate,ReservedRoom.CheckoutDate FROM Reservation, ReservedRoom, Room WHERE (Reservation.CheckoutDate > DateValue('" 
				+ d + "') OR ReservedRoom.CheckoutDate > DateValue('"
				+ d + "')) AND ReservedRoom.ReservationID = Reservation.ReservationID AND ReservedRoom.RoomID ="
				+ rmid + " AND NOT ReservedRoom.Status ='Cancelled' AND Room.RoomID = ReservedRoom.RoomID AND Room.Active = " + true;
			return this.Datasource.GetData(Query);
		}		
		public bool RoomStatus(int rrmid, string status)
		{
			status = this.Utilities.SQLString(status);
			string Query = "UPDATE ReservedRoom SET Status = '" + status + "' WHERE ReservedRoomID = " + rrmid;
			return this.Datasource.ExecSQL(Query);
		}
		public bool RoomStatus(int rrmid)
		{
			string Query = "SELECT Status FROM ReservedRoom WHERE ReservedRoomID =" + rrmid;
			string stat = Convert.ToString(this.Datasource.ExecScalar(Query));
			// True only for Checked-in or Checked-out; any other status, including "" for a
			// missing row, gives false.
			if(stat == "Checked-in" | stat == "Checked-out")
				return true;
			else
				return false;
		}
		public string LoadRoom(int rmid)
		{
			string Query = "SELECT Room FROM Room WHERE RoomID =" + rmid;
			return Convert.ToString(this.Datasource.ExecScalar(Query));
		}
		public DataTable DirtyRoomStatus(DateTime d, int rmid)
		{
			// LIKE with a trailing % matches DirtyDate values whose text begins with the short
			// date string.
			string Query = "SELECT ID FROM DirtyRoom WHERE DirtyDate LIKE '" + d.ToShortDateString()
				+ "%' AND RoomID =" + rmid;
			return this.Datasource.GetData(Query);
		}
		public bool EditRoomStatus(DateTime d, int rmid, string status)
		{
			string Query;
			// Only the exact status "Dirty" inserts a record, and any other status deletes that
			// day's record. The existence check keeps one row per room and date.
			if(status == "Dirty")
			{
				Query = "SELECT ID FROM DirtyRoom WHERE DirtyDate = DateValue('" + d.ToShortDateString()
					+ "') AND RoomID =" + rmid;
				if(Convert.ToInt32(this.Datasource.ExecScalar(Query))>0)
					return true;
				Query = "INSERT INTO DirtyRoom (RoomID, DirtyDate) VALUES (" + rmid + ", '" + d.ToShortDateString() + "')";
			}
			else
			{
				Query = "DELETE FROM DirtyRoom WHERE RoomID =" + rmid + " AND DirtyDate = DateValue('"
					+ d.ToShortDateString() + "')";
			}
			return this.Datasource.ExecSQL(Query);
		}
		public bool GuestItem(int rrmid, string item, double cost, int id, bool newItem)
		{
			item = this.Utilities.SQLString(item);
			string Query;
			// On insert, id is ignored. On update, the ReservedRoomID must match as well, so only
			// an item belonging to that reserved room is changed.
			if(newItem)
				Query = "INSERT INTO GuestItem(ReservedRoomID, Item, Cost) VALUES (" + rrmid + ", '" + item + "', " + cost + ")";
			else
				Query = "UPDATE GuestItem Set Item ='" + item + "', Cost =" + cost + " WHERE ID =" 
					+ id + " AND ReservedRoomID =" + rrmid;
			return this.Datasource.ExecSQL(Query);
		}
		public DataTable LoadItems(int rrmid)
		{
			string Query = "SELECT ID, Item, Cost FROM GuestItem WHERE ReservedRoomID =" + rrmid;
			return this.Datasource.GetData(Query);
		}
		public bool DeleteItem(int id, int rrmid)
		{
			string Query = "DELETE FROM GuestItem WHERE ID =" + id + " AND ReservedRoomID =" + rrmid;
			return this.Datasource.ExecSQL(Query);
		}
		public bool UpdateRoom(int rmid, bool status)
		{
			string Query = "UPDATE Room SET Active =" + status + " WHERE RoomID =" + rmid;
			return this.Datasource.ExecSQL(Query);
		}
		public bool DelRoomType(int rmtypeId)
		{
			// Returns true without changing anything when any room of this type has a Checked-in
			// or Reserved booking. Otherwise it removes the type's RoomConfig rates and sets its
			// rooms and the type itself to inactive instead of deleting them.
			string Query= "SELECT ReservedRoom.RoomID FROM ReservedRoom, Room WHERE Room.RoomTypeID =" + rmtypeId + " AND ReservedRoom.RoomID = Room.RoomID AND" +
				" (ReservedRoom.Status = 'Checked-in' OR ReservedRoom.Status = 'Reserved')";
			if(this.Datasource.GetData(Query).Rows.Count >0)
				return true;
			Query = "DELETE FROM RoomConfig WHERE RoomTypeID =" + rmtypeId;
			this.Datasource.ExecSQL(Query);
			Query = "UPDATE Room SET Active = false WHERE RoomTypeID =" + rmtypeId;
			this.Datasource.ExecSQL(Query);
			Query = "UPDATE RoomType SET Active = false WHERE RoomTypeID =" + rmtypeId;
			return (!this.Datasource.ExecSQL(Query));
		}
		public bool DelBed(int bid)
		{
			// Same guard as DelRoomType, keyed on the BedID stored in ReservedRoom, followed by
			// removing its rates and deactivating the bed.
			string Query = "SELECT BedID FROM ReservedRoom WHERE BedID = " + bid + " AND (ReservedRoom.Status = 'Checked-in' OR ReservedRoom.Status = 'Reserved')";
			if( this.Datasource.GetData(Query).Rows.Count > 0)
				return true;
			Query = "DELETE FROM RoomConfig WHERE BedID =" + bid;
			this.Datasource.ExecSQL(Query);
			Query = "UPDATE Bed SET Active = false WHERE BedID =" + bid;
			return (!this.Datasource.ExecSQL(Query));
		}
		public bool DelRateType(int rtypeId)
		{
			// Same guard keyed on RateTypeID, followed by removing its RoomConfig rows and
			// deactivating the rate type.
			string Query = "SELECT RateTypeID FROM ReservedRoom WHERE RateTypeID =" + rtypeId +" AND (ReservedRoom.Status = 'Checked-in' OR ReservedRoom.Status = 'Reserved')";
			if( this.Datasource.GetData(Query).Rows.Count > 0)
				return true;
			Query = "DELETE FROM RoomConfig WHERE RateTypeID =" + rtypeId;
			this.Datasource.ExecSQL(Query);
			Query = "UPDATE RateType SET Active = false WHERE RateTypeID =" + rtypeId;
			return (!this.Datasource.ExecSQL(Query));
		}
	}
}
