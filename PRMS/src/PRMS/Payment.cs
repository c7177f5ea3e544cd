/*
 * Reads and writes the hotel's payment data: exchange rates, credit card types, payments with
 * their credit card or gift check detail rows, deposits and refunds. Every method builds SQL text
 * by concatenating its arguments and passes it to the shared Datasource. ExecSQL is used for
 * writes and returns a bool, ExecScalar for single values, and GetData for tables. A payment is
 * stored as a Payment header row, and detail rows in CreditCardPayment or GiftChkPayment link to
 * it through PaymentID. The detail overloads of SavePayment therefore need the id of an existing
 * header, which PaymentID can look up.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace PRMS
{
	public class Payment : PRMSClasses
	{
		/// <summary>
		/// Reuses the Datasource of the passed instance, so queries go through the same data
		/// source, and creates its own Utilities for string preparation.
		/// </summary>
		public Payment(PRMSClasses PRMSClasses)
		{
			Datasource = PRMSClasses.Datasource;
			Utilities = new Utilities();

		}

		/// <summary>
		/// Adds a currency. The name passes through Utilities.SQLString before being quoted. The
		/// rate is appended with the current culture's number format.
		/// </summary>
		public bool  Forex(string currency, double rate)
		{
			currency = Utilities.SQLString(currency);
			string sql;
			sql = @"INSERT INTO Forex (CCurrency, ExchangeRate) VALUES ('" + currency + "', " + rate + ")";
			return (Datasource.ExecSQL(sql));
		}
		/// <summary>
		/// Changes only the rate of an existing currency row. Its Active flag is left as it is.
		/// </summary>
		public bool Forex(int forexid, double rate)
		{
			string sql;
			sql = @"UPDATE Forex SET ExchangeRate =" + rate + " WHERE ForexID =" + forexid; 
			return (Datasource.ExecSQL(sql));
		}
		public String LoadForex(int forexid)
		{
			string sql = @"SELECT CCurrency FROM Forex WHERE ForexID =" + forexid;
			return (Convert.ToString(Datasource.ExecScalar(sql)));
		}
		/// <summary>
		/// With active false, every currency is returned, including inactive ones.
		/// </summary>
		public DataTable ExchangeRates(bool active)
		{
			string sql;
			sql = @"SELECT * FROM Forex";
			if(active)
				sql += " WHERE Active =true";
			sql += " ORDER BY CCurrency";
			return (Datasource.GetData(sql));
		}

		public DataTable CreditCard(bool active)
		{
			string sql;
			sql = @"SELECT * FROM CreditCard";
			if(active)
				sql += " WHERE Active =true";
			sql += " ORDER BY CreditCard";
			return (Datasource.GetData(sql));
		}

		/// <summary>
		/// Adds a card type. New rows get whatever Active default the table defines.
		/// </summary>
		public bool CreditCard(string card)
		{
			
			card = Utilities.SQLString(card);
			string sql="INSERT INTO CreditCard(CreditCard) VALUES ('"+card+"')";
			return (Datasource.ExecSQL(sql));
			
		}

		/// <summary>
		/// The rate is written only when activating. For example, (3, false, 45.0) gives "UPDATE
		/// Forex SET Active =False WHERE ForexID =3", so deactivating keeps the old rate.
		/// </summary>
		public bool UpdateExchangeRate(int forexid, bool active, double rate)
		{
			string sql = @"UPDATE Forex SET Active =" + active;
			if(active)
				sql += ", ExchangeRate =" + rate;
			sql += " WHERE ForexID =" + forexid;			
			return (Datasource.ExecSQL(sql));
		}

		public bool UpdateCreditCard(int cardId, bool active)
		{
			string sql;
			sql = @"UPDATE CreditCard SET Active =" + active + " WHERE CreditCardID =" + cardId;	
			return (Datasource.ExecSQL(sql));
		}

		public bool UpdateCreditCard(int cardId, string card)
		{
			card = Utilities.SQLString(card);
			string sql;
			sql = @"UPDATE CreditCard SET CreditCard ='" + card + "' WHERE CreditCardID =" + cardId;	
			return (Datasource.ExecSQL(sql));
		}

		/// <summary>
		/// Only active card types match, so an inactive name is looked up like an unknown one.
		/// </summary>
		public int CreditCardID(string card)
		{
			card = Utilities.SQLString(card);
			string sql="SELECT CreditCardID FROM CreditCard WHERE CreditCard ='"+card+"' AND Active =true";
			return (Convert.ToInt32(Datasource.ExecScalar(sql)));
		}

		/// <summary>
		/// Joins the card type name and the payment amount onto the card details of one payment.
		/// </summary>
		public DataTable CreditCardPayment(int pid)
		{
			string sql;
			sql = @"SELECT CreditCard.CreditCard, CreditCardPayment.NameOnCard, CreditCardPayment.CardNumber, CreditCardPayment.ExpMonth, CreditCardPayment.ExpYear, Payment.Amount FROM CreditCard, CreditCardPayment, Payment WHERE Payment.PaymentID =" + pid +" AND CreditCardPayment.PaymentID = Payment.PaymentID AND CreditCard.CreditCardID = CreditCardPayment.CreditCardID";
			return (Datasource.GetData(sql));
		}

		public DataTable GiftChkPayment(int pid)
		{
			string sql;
			sql = @"SELECT GiftChkPayment.GiftChkType, GiftChkPayment.GiftChkNumber, Payment.Amount FROM GiftChkPayment, Payment WHERE Payment.PaymentID =" + pid +" AND GiftChkPayment.PaymentID = Payment.PaymentID";
			return (Datasource.GetData(sql));
		}

		/// <summary>
		/// Writes the header row of a payment. The date is embedded as the DateTime's default text,
		/// so a later PaymentID lookup must pass the same value.
		/// </summary>
		public bool SavePayment(string type, int rrmid, string payee, DateTime d, int paymentid, int forexid, double amount, double localAmount, string ornum)
		{
			type = Utilities.SQLString(type);
			payee = Utilities.SQLString(payee);
			ornum = Utilities.SQLString(ornum);
			string sql = @"INSERT INTO Payment (PaymentType, ReservedRoomID, PayingGuest, PaymentDateTime, PaymentModeID, ForexID, Amount, LocalAmount, ORNumber) VALUES ('" + type +"', " + rrmid + ", '"+ payee +"', '" + d + "', "+ paymentid +", "+ forexid +", "+ amount +"," + localAmount + ",'" + ornum +"')" ; 
			return (Datasource.ExecSQL(sql));
		}

		/// <summary>
		/// Adds the credit card detail for the payment whose id is pid.
		/// </summary>
		public bool SavePayment(int pid, int ccardid, string nameoncard, string cardnum, int expm, int expy)
		{
			nameoncard = Utilities.SQLString(nameoncard);
			cardnum = Utilities.SQLString(cardnum);
			string sql;
			sql = @"INSERT INTO CreditCardPayment (PaymentID, CreditCardID, NameOnCard, CardNumber, ExpMonth, ExpYear) VALUES (" + pid + ", " + ccardid + ", '" + nameoncard + "', '" + cardnum + "', " + expm +", " + expy + ")" ; 
			return (Datasource.ExecSQL(sql));
		}

		/// <summary>
		/// Adds the gift check detail for the payment whose id is pid.
		/// </summary>
		public bool SavePayment(int pid, string gctype, string gcnum)
		{
			gctype = Utilities.SQLString(gctype);
			gcnum = Utilities.SQLString(gcnum);
			string sql;
			sql = @"INSERT INTO GiftChkPayment (PaymentID, GiftChkType, GiftChkNumber) VALUES (" + pid + ", '" + gctype + "', '" + gcnum +"')" ; 
			return (Datasource.ExecSQL(sql));
		}

		/// <summary>
		/// Finds a payment by its reserved room and the text of its DateTime. This is how the id of
		/// a header just written by SavePayment is matched.
		/// </summary>
		public int PaymentID(int rrmid, DateTime d)
		{
			string sql;
			sql = @"SELECT PaymentID FROM Payment WHERE ReservedRoomID =" + rrmid + " AND PaymentDateTime LIKE ('"+ d +"')" ;
			return (Convert.ToInt32(Datasource.ExecScalar(sql)));
		}

		/// <summary>
		/// Converts a foreign amount with the stored rate of the currency. For example, a rate of
		/// 50 and an amount of 20 give 1000.
		/// </summary>
		public double LocalAmount(string currency, double amount)
		{
			currency = Utilities.SQLString(currency);
			string sql = @"SELECT ExchangeRate FROM Forex WHERE CCurrency ='" + currency + "'";
			double rate = Convert.ToDouble(Datasource.ExecScalar(sql));
			return rate * amount;
		}
		/// <summary>
		/// Returns the ForexID of the active currency whose rate is exactly 1, which is the one
		/// amounts are counted in locally.
		/// </summary>
		public int LocalAmount()
		{
			string sql = @"SELECT ForexID FROM Forex WHERE ExchangeRate =1 AND Active =" + true;
			return (Convert.ToInt32(Datasource.ExecScalar(sql)));
		}


		public DataTable LoadPayments(int rrmid)
		{
			string sql;
			sql = "SELECT Payment.PayingGuest, Payment.PaymentDateTime, Payment.PaymentModeID, Forex.CCurrency, Payment.Amount, Payment.LocalAmount FROM Payment, Forex WHERE Payment.ReservedRoomID =" +rrmid +" AND Forex.ForexID = Payment.ForexID ORDER BY Payment.PaymentDateTime";
			return (Datasource.GetData(sql));
		}
		/// <summary>
		/// Covers dFrom onward and ends at midnight after dTo. dTo is cut to its date and a day is
		/// added, so 5 March 14:30 becomes 6 March 00:00 and the whole of 5 March is included.
		/// </summary>
		public DataTable LoadPayments(DateTime dFrom,DateTime dTo)
		{
			string sql;
			sql = @"SELECT  Payment.PaymentDateTime, ReservedRoom.ReservationID, Guest.Lastname, Guest.Firstname, Room.Room, Payment.PayingGuest, Payment.PaymentType, Payment.LocalAmount, Payment.ORNumber FROM Payment, Guest, Reservation,ReservedRoom, Room WHERE ((Payment.PaymentDateTime = DateValue('" + dFrom +"') OR Payment.PaymentDateTime > DateValue('" + dFrom + "')) AND Payment.PaymentDateTime < DateValue('" + Convert.ToDateTime(dTo.ToShortDateString()).AddDays(1) +"')) AND Reservation.ReservationID = ReservedRoom.ReservationID AND Guest.GuestID = Reservation.GuestID AND ReservedRoom.ReservedRoomID = Payment.ReservedRoomID AND Room.RoomID = ReservedRoom.RoomID";
			return (Datasource.GetData(sql));
		}

		/// <summary>
		/// Returns the local amount of every payment row of the room, whatever its PaymentType.
		/// </summary>
		public DataTable LoadDeposits(int rrmid)
		{
			string sql;
			sql = "SELECT LocalAmount FROM Payment WHERE ReservedRoomID =" +rrmid;
			return (Datasource.GetData(sql));
		}
		public DataTable LoadDeposits(DateTime dFrom, DateTime dTo)
		{
			string sql;
			// The equality test uses dFrom with its time, while the greater-than test uses only
			// its date. The upper bound works as in LoadPayments.
			sql = @"SELECT ReservedRoom.ReservationID, Guest.Lastname, Guest.Firstname, Reservation.CheckinDate, Payment.PaymentDateTime, Payment.PayingGuest, Payment.PaymentModeID, Payment.ForexID, Payment.Amount, Payment.LocalAmount,Room.Room, Payment.ORNumber, ReservedRoom.ReservedRoomID, Payment.PaymentID FROM Payment, Guest, Reservation, ReservedRoom, Room WHERE Payment.PaymentType ='Deposit' AND ((Payment.PaymentDateTime = DateValue('" + dFrom + "') OR Payment.PaymentDateTime > DateValue('" + dFrom.ToShortDateString() + "')) AND Payment.PaymentDateTime < DateValue('" + Convert.ToDateTime(dTo.ToShortDateString()).AddDays(1) +
				"')) AND Reservation.ReservationID = ReservedRoom.ReservationID AND Guest.GuestID = Reservation.GuestID AND ReservedRoom.ReservedRoomID = Payment.ReservedRoomID AND Room.RoomID = ReservedRoom.RoomID ORDER BY Room.Room";
			return (Datasource.GetData(sql));
		}

		/// <summary>
		/// Collects deposits over all reserved rooms of one reservation and joins the payment mode
		/// name and currency code.
		/// </summary>
		public DataTable ClientDeposits(int resid)
		{
			string sql;
			sql = @"SELECT Payment.PaymentDateTime, Payment.PayingGuest, PaymentMode.PaymentMode,Forex.CCurrency, Payment.Amount, Payment.LocalAmount FROM Payment, PaymentMode, Forex, ReservedRoom WHERE ReservedRoom.ReservationID =" +resid + " AND Payment.ReservedRoomID = ReservedRoom.ReservedRoomID AND PaymentMode.ID = Payment.PaymentModeID AND Forex.ForexID = Payment.ForexID AND Payment.PaymentType = 'Deposit'ORDER BY Payment.PaymentDateTime";
			return (Datasource.GetData(sql));
		}

		/// <summary>
		/// The stored refund time is read from the clock when the row is inserted.
		/// </summary>
		public bool Refund(int rrmid, string ornum, double refAmt, string receiver, string d, double depAmt)
		{   
			ornum = Utilities.SQLString(ornum);
			receiver = Utilities.SQLString(receiver);
			string sql;
			sql = @"INSERT INTO Refund( ReservedRoomID, ORNumber, Amount, Receiver, RefundDateTime) VALUES (" + rrmid + ", '" + ornum + "', " + refAmt + ", '" + receiver + "', '" + DateTime.Now + "')";
			return (Datasource.ExecSQL(sql));
		}

		/// <summary>
		/// Adds up the amounts of all refunds of a reserved room. For example, refunds of 100 and
		/// 50 give 150, and no rows give 0.
		/// </summary>
		public double Refund(int rrmid)
		{
			double amt = 0;
			string sql = @"SELECT Amount FROM Refund WHERE ReservedRoomID =" + rrmid;
			DataTable dt = Datasource.GetData(sql);
			if(dt.Rows.Count > 0)
				foreach(DataRow dr in dt.Rows)
				amt += Convert.ToDouble(dr[0]);
			return amt;
		}

		/// <summary>
		/// Both bounds are cut to whole dates, so the range runs from midnight of dFrom to midnight
		/// after dTo.
		/// </summary>
		public DataTable LoadRefunds(DateTime dFrom, DateTime dTo)
		{
			string sql;
			sql = @"SELECT ReservedRoom.ReservationID, ReservedRoom.RoomID, Guest.Lastname, Guest.Firstname, Refund.ORNumber, Refund.Amount, Refund.Receiver, Refund.RefundDateTime FROM Refund, Guest, Reservation, ReservedRoom WHERE ((RefundDateTime = DateValue('" + Convert.ToDateTime(dFrom.ToShortDateString()) + "') OR RefundDateTime > DateValue('" + Convert.ToDateTime(dFrom.ToShortDateString())  + "')) AND RefundDateTime < DateValue('" + Convert.ToDateTime(dTo.ToShortDateString()).AddDays(1) +
					"')) AND Reservation.ReservationID = ReservedRoom.ReservationID AND Guest.GuestID = Reservation.GuestID AND ReservedRoom.ReservedRoomID = Refund.ReservedRoomID";
			return (Datasource.GetData(sql));
		}

		/// <summary>
		/// Gives the same total as Refund(int) for the given room.
		/// </summary>
		public double LoadRefunds(int rrmid)
		{
			double amt = 0;
			string sql = @"SELECT Amount FROM Refund WHERE ReservedRoomID =" + rrmid;
			DataTable dt = Datasource.GetData(sql);
			if(dt.Rows.Count > 0)
				foreach(DataRow dr in dt.Rows)
					amt += Convert.ToDouble(dr[0]);
			return amt;
		}

	}
}
