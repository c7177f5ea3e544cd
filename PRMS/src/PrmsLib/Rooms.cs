using System;
using System.Data;

namespace PrmsLib
{
	public class Rooms : PRMSClasses
	{
        public Rooms(PRMSClasses PRMSClasses)
		{
			Datasource = PRMSClasses.Datasource;
			Utilities = new Utilities();
		}
		/// <summary>
		/// Gets room types from the database.
		/// </summary>
		/// <param name="active">Returns only active room types.</param>
		/// <returns>A DataTable that contains all room types.</returns>
		public DataTable LoadRoomType(bool active)
		{
			string sql = "SELECT * FROM RoomType";
			if(active) sql = sql + " WHERE Active = true";
			sql = sql + " ORDER BY RoomType";
			return Datasource.GetData(sql);
		}
		/// <summary>
		/// Loads the room type of an individual room.
		/// </summary>
		/// <param name="rmid">RoomID</param>
		/// <returns>A DataTable that contains the RoomTypeID and RoomType.</returns>
		public DataTable LoadRoomType(int rmid)
		{
			string sql = "SELECT RoomType.RoomTypeID, RoomType.RoomType FROM RoomType,Room WHERE " + 
						"RoomType.RoomTypeID = Room.RoomTypeID AND Room.RoomID=" + rmid.ToString();
			return Datasource.GetData(sql);
		}
		/// <summary>
		/// Gets beds from the database.
		/// </summary>
		/// <param name="active">Gets only active beds.</param>
		/// <returns>A DataTable that contains all the room beds.</returns>
		public DataTable LoadBeds(bool active)
		{
			string sql = "SELECT * FROM Bed";
			if(active) sql = sql + " WHERE Active = true";
			sql = sql + " ORDER BY Bed";
			return Datasource.GetData(sql);
		}
		/// <summary>
		/// Loads configured beds by room type.
		/// </summary>
		/// <param name="rid">Room type ID.</param>
		/// <returns>A DataTable that contains beds configured for a particular room type.</returns>
		public DataTable LoadBeds(int rid)
		{
			string sql = "SELECT DISTINCT Bed.Bed FROM Bed,RoomConfig WHERE Bed.BedID = RoomConfig.BedID AND " + 
						"RoomConfig.RoomTypeID =" + rid.ToString() + " ORDER BY Bed";
		return Datasource.GetData(sql);
		}
		/// <summary>
		/// Loads a room bed.
		/// </summary>
		/// <param name="bid">Bed ID.</param>
		/// <returns>Bed (short description).</returns>
		public string Bed(int bid)
		{
			string sql = "SELECT Bed FROM Bed WHERE BedID =" + bid.ToString();
			return (Convert.ToString(Datasource.ExecScalar(sql)));
		}
		/// <summary>
		/// Gets rate types from the database.
		/// </summary>
		/// <param name="active">Gets only active rate types.</param>
		/// <returns>A DataTable that contains all the room rate types.</returns>
		public DataTable LoadRateType(bool active)
		{
			string sql = "SELECT * FROM RateType";
			if(active) sql = sql + " WHERE Active = true";
			sql = sql + " ORDER BY RateType";
			return Datasource.GetData(sql);
		}
		/// <summary>
		/// Loads rate types for a room type and bed configuration.
		/// </summary>
		/// <param name="rid">Room type ID.</param>
		/// <param name="bid">Bed ID.</param>
		/// <returns>A DataTable that contains rate types for a room type and bed configuration.</returns>
		public DataTable LoadRateType(int rid, int bid)
		{
			string sql = "SELECT DISTINCT RateType.RateType FROM RateType, RoomConfig WHERE RateType.RateTypeID = " + 
						"RoomConFig.RateTypeID AND RoomTypeID =" + rid.ToString() + " AND BedID =" + bid.ToString() +
						" ORDER BY RateType";
			return Datasource.GetData(sql);
		}
		/// <summary>
		/// Get short description of a room rate type.
		/// </summary>
		/// <param name="rtid">Rate type ID.</param>
		/// <returns>Rate type (short description).</returns>
		public string RateType(int rtid)
		{
			string sql = "SELECT RateType FROM RateType WHERE RateTypeID=" + rtid.ToString();
			return Convert.ToString(Datasource.ExecScalar(sql));
		}
		/// <summary>
		/// Loads individual rooms of a particular room type as a membership.
		/// </summary>
		/// <param name="RoomTypeID">Room type ID</param>
		/// <returns>A DataTable that contains individual rooms.</returns>		
		public DataTable LoadMemberRooms(int RoomTypeID)
		{
			string sql = "SELECT Room, RoomID From Room WHERE RoomTypeID = " + RoomTypeID.ToString() 
				+ " AND Active =" + true + " ORDER BY Room";
			return Datasource.GetData(sql);
		}
		/// <summary>
		/// Adds a new item to a table.
		/// </summary>
		/// <param name="t">Table name.</param>
		/// <param name="c1">First column name.</param>
		/// <param name="c2">Second column name.</param>
		/// <param name="v1">First value.</param>
		/// <param name="v2">Second value.</param>
		/// <returns>1 if successful, 0 otherwise.</returns>
		public int SaveNewTableItem(string t, string c1, string c2, int v1, string v2)
		{
			v2 = Utilities.SQLString(v2);
			string sql;

			if(v1 > 0)
			{
				sql = "INSERT INTO " + t + " (" + c1 + ", " + c2 + ") VALUES (" + v1.ToString() + 
					", '" + v2 + "')";
			}
			else
			{
				sql = "INSERT INTO " + t + " (" + c2 + ") VALUES ('" + v2 + "')";
			}
			return Datasource.ExecSql(sql);
		}
		/// <summary>
		/// Edits a table item.
		/// </summary>
		/// <param name="t">Table name.</param>
		/// <param name="c1">First column name.</param>
		/// <param name="c2">Second column name.</param>
		/// <param name="v1">First value.</param>
		/// <param name="v2">Second value.</param>
		/// <param name="v3">Value 3.</param>
		/// <returns>1 if successful, 0 otherwise.</returns>
		public int EditTableItem(string t, string c1, string c2, int v1, string v2, string v3)
		{
			v2 = Utilities.SQLString(v2);
			v3 = Utilities.SQLString(v3);

			string sql = "UPDATE " + t + " SET " + c2 + " ='" + v2 + "' WHERE " + c1 + " = " + v1.ToString() + 
						" AND " + c2 + " = '" + v3 + "'";
			return Datasource.ExecSql(sql);
		}
		/// <summary>
		/// Checks if a room type, room tax, bed or rate type exists in the database.
		/// </summary>
		/// <param name="t">Table name.</param>
		/// <param name="c">Column name.</param>
		/// <param name="v">Room type, room tax, bed or rate type.</param>
		/// <returns>A DataTable that contains a record if room type, room tax, bed or rate type exists; an empty DataTable otherwise.</returns>
		public DataTable TableItemExists(string t, string c, string v)
		{
			v = Utilities.SQLString(v);
			string sql = "SELECT * FROM " + t + " WHERE " + c + " ='" + v + "'";
			return Datasource.GetData(sql);
		}
		/// <summary>
		/// Check if an individual room exists.
		/// </summary>
		/// <param name="rid">Room type ID.</param>
		/// <param name="rm">Room number.</param>
		/// <returns>A DataTable thet contains the room ID  if room exists, otherwise an empty DataTable.</returns>
		public DataTable RoomExists(int rid, string rm)
		{
			rm = Utilities.SQLString(rm);
			string sql = "SELECT RoomID, Active FROM Room WHERE Room ='" + rm + "' AND RoomTypeID =" + rid.ToString();
			return Datasource.GetData(sql);
		}
		/// <summary>
		/// Gets the ID of a room type, room tax, bed or rate type.
		/// </summary>
		/// <param name="t">Table name.</param>
		/// <param name="c1">First column  name.</param>
		/// <param name="c2">Second column name.</param>
		/// <param name="v">Value.</param>
		/// <returns>Room type ID, room tax ID,bed ID, rate type ID.</returns>
		public int GetID(string t, string c1, string c2, string v)
		{
			v = Utilities.SQLString(v);
			string sql = "SELECT " + c1 + " FROM " + t + " WHERE " + c2 + " = '" + v + "'";
			return Convert.ToInt32(Datasource.ExecScalar(sql));
		}
		/// <summary>
		/// Gets the ID of a room type, bed or rate type.
		/// </summary>
		/// <param name="t">Table Name.</param>
		/// <param name="c1">First column Name.</param>
		/// <param name="c2">Second column Name.</param>
		/// <param name="v">Room type, Bed or Rate type.</param>
		/// <param name="active">Active.</param>
		/// <returns>Room type ID, Bed ID, Rate type ID.</returns>
		public int GetID(string t, string c1, string c2, string v, bool active)
		{
			v = Utilities.SQLString(v);
			string sql = "SELECT " + c1 + " FROM " + t + " WHERE " + c2 + " = '" + v + "' AND Active = " + active;
			return Convert.ToInt32(Datasource.ExecScalar(sql));
		}
		/// <summary>
		/// Gets the reserved room ID.
		/// </summary>
		/// <param name="resid">Reservation ID.</param>
		/// <param name="rmid">Room ID.</param>
		/// <param name="cancelled">Cancelled reservation.</param>
		/// <returns>Reserved room ID.</returns>
		public int GetReservedRoomID(int resid, int rmid, bool cancelled)
		{
			string sql = "SELECT ReservedRoomID FROM ReservedRoom WHERE ReservationID =" + 
						resid.ToString() + " AND RoomID =" + rmid.ToString();
			if(!cancelled) sql = sql + " AND NOT Status = 'Cancelled'";
			return Convert.ToInt32(Datasource.ExecScalar(sql));
		}
		/// <summary>
		/// Gets the room ID of an individual room.
		/// </summary>
		/// <param name="room">Room number.</param>
		/// <param name="active">Selects for active room.</param>
		/// <returns>Room ID.</returns>
		public int GetRoomID(string room, bool active)
		{
			room = Utilities.SQLString(room);
			string sql = "SELECT RoomID FROM Room WHERE Room ='" + room + "'";
			if(active) sql = sql + " AND Active =" + true;
			return Convert.ToInt32(Datasource.ExecScalar(sql));
		}
		/// <summary>
		/// Edits a room rate.
		/// </summary>
		/// <param name="rm">Room type ID.</param>
		/// <param name="b">Bed ID.</param>
		/// <param name="rt">Rate type ID.</param>
		/// <param name="rate">Room rate.</param>
		/// <returns>1 if successful, 0 otherwise.</returns>
		public int EditRate(int rm, int b, int rt, double rate)
		{
			string sql = "SELECT ID FROM RoomConfig WHERE RoomTypeID = " + rm.ToString()
							+ " AND BedID = " + b.ToString() + " AND RateTypeID = " + rt.ToString(); 
			DataTable RateTable = Datasource.GetData(sql);

			if(RateTable.Rows.Count > 0)
			{
				if(rate == 0)
				{
					sql = "DELETE FROM RoomConfig WHERE ID =" + Convert.ToInt32(RateTable.Rows[0][0]).ToString();
					return Datasource.ExecSql(sql);
				}
				else
				{
					sql = "UPDATE RoomConfig SET Rate = " + rate.ToString() + " WHERE ID = " + 
						Convert.ToInt32(RateTable.Rows[0][0]).ToString();
				}
			}
			else
			{
				if(rate == 0) return 1;
				sql = "INSERT INTO RoomConfig ( RoomTypeID,BedID,RateTypeID,Rate) VALUES (" + rm.ToString() + 
						", " + b.ToString() + ", " + rt.ToString() +", " + rate.ToString() + ")";
			}
			return Datasource.ExecSql(sql);
		}
		/// <summary>
		/// Gets the room rate.
		/// </summary>
		/// <param name="rm">Room type ID.</param>
		/// <param name="b">Bed ID.</param>
		/// <param name="rt">Rate type ID.</param>
		/// <returns>Room rate.</returns>
		public string GetRate(int rm, int b, int rt)
		{
			string sql = "SELECT Rate FROM RoomConfig WHERE RoomTypeID =" + rm.ToString() + 
							" AND BedID =" + b.ToString() + " AND RateTypeID =" + rt.ToString();
			return Convert.ToString(Datasource.ExecScalar(sql));
		}
		/// <summary>
		/// Loads individual rooms of a particular room type.
		/// </summary>
		/// <param name="rid">Room type ID.</param>
		/// <returns>A DataTable that contains individual rooms of a room type.</returns>
		/// <remarks>If room type ID is equal to 0, return all rooms of all room types.</remarks>
		public DataTable LoadRooms(int rid)
		{
			string sql = "SELECT Room, RoomID FROM Room WHERE ";
			if(rid > 0) sql = sql + "RoomTypeID =" + rid.ToString() + " AND";
			sql = sql + " Active =" + true + " ORDER BY Room";
			return Datasource.GetData(sql);
		}
		/// <summary>
		/// Loads rooms of a likely room type.
		/// </summary>
		/// <param name="rid">Room type ID.</param>
		/// <param name="resid">Reservation ID.</param>
		/// <param name="dtpIn">Check-in date.</param>
		/// <param name="dtpOut">Check-out date.</param>
		/// <returns>A DataTable that contains the rooms of the room type that are free in the period; null if no room of that type is reserved in the period.</returns>
		public DataTable LoadRooms(int rid, int resid, DateTime dtpIn, DateTime dtpOut)
		{
			string sql = 
				"SELECT DISTINCT ReservedRoom.RoomID, ReservedRoom.Status, ReservedRoom.CheckoutDate FROM Reservation, ReservedRoom, Room" +
				" WHERE (Reservation.CheckoutDate > DateValue('" + dtpIn.AddDays(1).ToShortDateString() + "') OR Reservation.CheckoutDate" +
				" = DateValue('" + dtpIn.AddDays(1).ToShortDateString() + "')) AND Reservation.CheckinDate < DateValue('" +
				dtpOut.ToShortDateString() + "') AND ReservedRoom.ReservationID = Reservation.ReservationID AND Room.Active =" 
				+ true + " AND NOT Reservation.ReservationID = " + resid.ToString() + 
				" AND NOT ReservedRoom.Status = 'Cancelled' AND Room.RoomTypeID =" + rid.ToString()
				+ " AND ReservedRoom.RoomID = Room.RoomID";

			DataTable UsedRoomTable = Datasource.GetData(sql);
			if(UsedRoomTable.Rows.Count > 0)
			{
				bool IDAdded = false;
				sql = "SELECT Room FROM Room WHERE";
				for(int i = 0; i < UsedRoomTable.Rows.Count; i++)
				{
					if(!Convert.IsDBNull(UsedRoomTable.Rows[i][2]))
					{
						string Checkout = Convert.ToDateTime(UsedRoomTable.Rows[i][2]).ToShortDateString();
						string Checkin = dtpIn.ToShortDateString();

						if(UsedRoomTable.Rows[i][1].ToString() == "Checked-out" )
						{
						
							if(Convert.ToDateTime(Checkout) == Convert.ToDateTime(Checkin)
								| Convert.ToDateTime(Checkout) < Convert.ToDateTime(Checkin))
							UsedRoomTable.Rows[i][0] = -1;
						}
					}
	
					if(Convert.ToInt32(UsedRoomTable.Rows[i][0]) != -1)
					{
						if(IDAdded) sql = sql + " AND";
						sql =  sql + " NOT RoomID =" + Convert.ToInt32(UsedRoomTable.Rows[i][0]).ToString();
						IDAdded = true;
					}
				}
				if(IDAdded) sql = sql + " AND";
				sql = sql + " RoomTypeID = " + rid + " AND Room.Active =" + true;
				return Datasource.GetData(sql);
			}	
			return null;
		}
		/// <summary>
		/// Gets the room status.
		/// </summary>
		/// <param name="resid">Reservation ID.</param>
		/// <param name="rmid">Room ID.</param>
		/// <returns>Room status.</returns>
		public string RoomStatus(int resid, int rmid)
		{
			string sql = "SELECT Status FROM ReservedRoom WHERE RoomID =" + rmid.ToString() + 
						" AND ReservationID =" + resid.ToString();
			return Convert.ToString(Datasource.ExecScalar(sql));
		}
		/// <summary>
		/// Gets the room status for a particular date.
		/// </summary>
		/// <param name="rmid">Room ID.</param>
		/// <param name="d">Date.</param>
		/// <returns>A DataTable that contains room status records.</returns>
		public DataTable RoomStatus(int rmid, DateTime d)
		{
			d = d.AddDays(1).Subtract(TimeSpan.FromMilliseconds(1));
			string sql = 
				"SELECT ReservedRoom.Status, Reservation.CheckinDate, Reservation.CheckoutDate,ReservedRoom.CheckoutDate" +
				" FROM Reservation, ReservedRoom, Room WHERE (Reservation.CheckoutDate > DateValue('" + d +
				"') OR ReservedRoom.CheckoutDate > DateValue('" + d  + "')) AND ReservedRoom.ReservationID =" + 
				" Reservation.ReservationID AND ReservedRoom.RoomID =" + rmid.ToString() + 
				" AND NOT ReservedRoom.Status ='Cancelled' AND Room.RoomID = ReservedRoom.RoomID AND Room.Active = " + true;
			return Datasource.GetData(sql);
		}
		/// <summary>
		/// Changes the reserved room status.
		/// </summary>
		/// <param name="rrmid">Reserved room ID</param>
		/// <param name="status">Status</param>
		/// <returns>1 if successful, 0 otherwise.</returns>
		public int RoomStatus(int rrmid, string status)
		{
			status = Utilities.SQLString(status ?? string.Empty);
			string sql = "UPDATE ReservedRoom SET Status = '" + status + 
							"' WHERE ReservedRoomID = " + rrmid.ToString();
			return Datasource.ExecSql(sql);
		}
		/// <summary>
		/// Checks if a reserved room has been checked-in.
		/// </summary>
		/// <param name="rrmid">Reserved room ID.</param>
		/// <returns>True if room has been checked-in/out, false otherwise.</returns>
		public bool RoomStatus(int rrmid)
		{
			string sql = "SELECT Status FROM ReservedRoom WHERE ReservedRoomID =" + rrmid.ToString();
			string r = Convert.ToString(Datasource.ExecScalar(sql)); 
			if(r == "Checked-in" | r == "Checked-out") return true;
			else return false;
		}
		/// <summary>
		/// Loads an individual room.
		/// </summary>
		/// <param name="rmid">Room ID.</param>
		/// <returns>Room number.</returns>
		public string LoadRoom(int rmid)
		{
			string sql = "SELECT Room FROM Room WHERE RoomID =" + rmid.ToString();
			return Convert.ToString(Datasource.ExecScalar(sql));
		}
		/// <summary>
		/// Gets room status on a particular date.
		/// </summary>
		/// <param name="d">Date</param>
		/// <param name="rmid">Room ID.</param>
		/// <returns>A DataTable that contains room status.</returns>
		public DataTable DirtyRoomStatus(DateTime d, int rmid)
		{
			string sql = "SELECT ID FROM DirtyRoom WHERE DirtyDate LIKE '" + d.ToShortDateString() + 
						"%' AND RoomID =" + rmid.ToString();
			return Datasource.GetData(sql);
		}
		/// <summary>
		/// Edits the room status on a particular date.
		/// </summary>
		/// <param name="d">Date.</param>
		/// <param name="rmid">Room ID.</param>
		/// <param name="status">Room status.</param>
		/// <returns>1 if successful, 0 otherwise.</returns>
		public int EditRoomStatus(DateTime d, int rmid, string status)
		{
			string sql;
			if(status == "Dirty") 
			{
				sql = "SELECT ID FROM DirtyRoom WHERE DirtyDate = DateValue('" + d.ToShortDateString() + 
					"') AND RoomID =" + rmid.ToString();
				if(Convert.ToInt32(Datasource.ExecScalar(sql)) > 0) return 1;

				sql = "INSERT INTO DirtyRoom (RoomID, DirtyDate) VALUES (" + rmid.ToString() + 
						", '" + d.ToShortDateString() + "')";
			}
			else
			{
				sql = "DELETE FROM DirtyRoom WHERE RoomID =" + rmid.ToString() + " AND DirtyDate ="
					+ " DateValue('" + d.ToShortDateString() + "')";
			}
			return Datasource.ExecSql(sql);
		}
		/// <summary>
		/// Adds a new guest item.
		/// </summary>
		/// <param name="rrmid">Reserved room ID.</param>
		/// <param name="item">Item.</param>
		/// <param name="cost">Cost.</param>
		/// <param name="id">ID(Item ID).</param>
		/// <param name="newItem">New item.</param>
		/// <returns>1 if successful, 0 otherwise.</returns>
		public int GuestItem(int rrmid, string item, double cost, int id, int newItem)
		{
			item = Utilities.SQLString(item);
			string sql;
			if(newItem > 0)
				sql = "INSERT INTO GuestItem(ReservedRoomID, Item, Cost) VALUES (" + rrmid.ToString() + 
						", '" + item + "', " + cost.ToString() + ")";
			else
				sql = "UPDATE GuestItem Set Item ='" + item + "', Cost =" + cost.ToString() + 
						" WHERE ID =" + id.ToString() +	" AND ReservedRoomID =" + rrmid.ToString();
			return Datasource.ExecSql(sql);
		}
		/// <summary>
		/// Loads guest items
		/// </summary>
		/// <param name="rrmid">Reserved room ID.</param>
		/// <returns>A DataTable that contains guest items.</returns>
		public DataTable LoadItems(int rrmid)
		{
			string sql = "SELECT ID, Item, Cost FROM GuestItem WHERE ReservedRoomID =" + rrmid.ToString();
			return Datasource.GetData(sql);
		}
		/// <summary>
		/// Deletes a guest item.
		/// </summary>
		/// <param name="id">Item ID.</param>
		/// <param name="rrmid">Reserved room ID.</param>
		/// <returns>1 if successful, 0 otherwise.</returns>
		public int DeleteItem(int id, int rrmid)
		{
			string sql = "DELETE FROM GuestItem WHERE ID =" + id.ToString() + " AND" +
						" ReservedRoomID =" + rrmid.ToString();
			return Datasource.ExecSql(sql);
		}
		/// <summary>
		/// Updates a room.
		/// </summary>
		/// <param name="rmid">Room ID.</param>
		/// <param name="status">Room status.</param>
		/// <returns>1 if successful, 0 otherwise.</returns>
		public int UpdateRoom(int rmid, bool status)
		{
			string sql = "UPDATE Room SET Active =" + status + " WHERE RoomID =" + rmid.ToString();
			return Datasource.ExecSql(sql);
		}
		/// <summary>
		/// Deletes a room type.
		/// </summary>
		/// <param name="rmtypeId">Room type ID.</param>
		/// <returns>1 if the room type is in use or was not deleted, 0 once it is deleted.</returns>
		public int DelRoomType(int rmtypeId)
		{
			string sql = "SELECT ReservedRoom.RoomID FROM ReservedRoom, Room WHERE Room.RoomTypeID =" 
							+ rmtypeId + " AND ReservedRoom.RoomID = Room.RoomID AND (ReservedRoom.Status = " +
							"'Checked-in' OR ReservedRoom.Status = 'Reserved')";
			if(Datasource.GetData(sql).Rows.Count > 0)
				return 1;
			else
			{
				sql = "DELETE FROM RoomConfig WHERE RoomTypeID =" + rmtypeId.ToString();
				Datasource.ExecSql(sql);
				sql = "UPDATE Room SET Active = false WHERE RoomTypeID =" + rmtypeId.ToString();
				Datasource.ExecSql(sql);
				sql = "UPDATE RoomType SET Active = false WHERE RoomTypeID =" + rmtypeId.ToString();
				return Datasource.ExecSql(sql) > 0 ? 0 : 1;
			}
		}
		/// <summary>
		/// Deletes bed type.
		/// </summary>
		/// <param name="bid">Bed ID.</param>
		/// <returns>1 if the bed is in use or was not deleted, 0 once it is deleted.</returns>
		public int DelBed(int bid)
		{
			string sql = "SELECT BedID FROM ReservedRoom WHERE BedID = " + bid.ToString()
				+ " AND (ReservedRoom.Status = 'Checked-in' OR ReservedRoom.Status = 'Reserved')";
			if(Datasource.GetData(sql).Rows.Count > 0)
				return 1;
			else
			{
				sql = "DELETE FROM RoomConfig WHERE BedID =" + bid.ToString(); 
				Datasource.ExecSql(sql);
				sql = "UPDATE Bed SET Active = false WHERE BedID =" + bid.ToString();
				return Datasource.ExecSql(sql) > 0 ? 0 : 1;
			}
		}
		/// <summary>
		/// Deletes rate type.
		/// </summary>
		/// <param name="rtypeId">Rate type ID.</param>
		/// <returns>1 if the rate type is in use or was not deleted, 0 once it is deleted.</returns>
		public int DelRateType(int rtypeId)
		{
			string sql = "SELECT RateTypeID FROM ReservedRoom WHERE RateTypeID =" +
						rtypeId.ToString() + " AND (ReservedRoom.Status = 'Checked-in' OR " + 
						"ReservedRoom.Status = 'Reserved')";
			if(Datasource.GetData(sql).Rows.Count > 0)
				return 1;
			else
			{
				sql = "DELETE FROM RoomConfig WHERE RateTypeID =" + rtypeId.ToString();
				Datasource.ExecSql(sql);
				sql = "UPDATE RateType SET Active = false WHERE RateTypeID =" + rtypeId.ToString();
				return Datasource.ExecSql(sql) > 0 ? 0 : 1;
			}
		}
	}
}
