using System;
using System.Linq;
using System.Data;

namespace PrmsLib
{
    public class Payment:PRMSClasses
    {
        /// <summary>
        /// Default constructor for Payment class
        /// </summary>
        /// <param name="PRMSClasses">The base class from which this class is inherited</param>
        public Payment(PRMSClasses PRMSClasses)
        {
            this.Datasource = PRMSClasses.Datasource;
            Utilities = new Utilities();
        }

        /// <summary>
        /// This function saves the exchange rate
        /// </summary>
        /// <param name="currency">A string parameter containing the currency name e.g. USD, EUR</param>
        /// <param name="rate">A double parameter for the exchange rate</param>
        /// <returns>Number of rows affectd by the query</returns>
        public int Forex(string currency, double rate)
        {
            currency = Utilities.SQLString(currency);
            string sql = "INSERT INTO Forex (CCurrency, ExchangeRate) VALUES ('" + currency + "', " + rate.ToString() + ")";
            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This function update the exchange rate
        /// </summary>
        /// <param name="forexid">An integer parameter which specifies the exchange rate that will be updated</param>
        /// <param name="rate">A double parameter for the new exchange rate</param>
        /// <returns>Number of rows affected by the query</returns>
        public int Forex(int forexid, double rate)
        {
            string sql = "UPDATE Forex SET ExchangeRate =" + rate.ToString() + " WHERE ForexID =" + forexid.ToString();
            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This function returns the currency based on the exchange rate id passed to the function
        /// </summary>
        /// <param name="forexid">An integer parameter which specifies the exchange rate </param>
        /// <returns>String for the curreny name</returns>
        public string LoadForex(int forexid)
        {
            string sql = "SELECT CCurrency FROM Forex WHERE ForexID =" + forexid.ToString();
            return Convert.ToString(this.Datasource.ExecScalar(sql));
        }

        /// <summary>
        /// This function returns the exchange rates in the database
        /// </summary>
        /// <param name="active">A boolean paramater that specifies the exchange rates to be returned (active or inactive)</param>
        /// <returns>Data table containing the exchange rates </returns>
        public DataTable ExchangeRates(bool active)
        {
            string sql = "SELECT * FROM Forex";

            if (active)
                sql = sql + " WHERE Active =true";

            sql = sql + " ORDER BY CCurrency";

            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function returns the list of credit card names available in the database
        /// </summary>
        /// <param name="active">A boolean paramater that specifies the names to be returned (active or inactive)</param>
        /// <returns>Data table that contains the list of credit card names</returns>
        public DataTable CreditCard(bool active)
        {
            string sql = "SELECT * FROM CreditCard";

            if (active)
                sql = sql + " WHERE Active =true";

            sql = sql + " ORDER BY CreditCard";

            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function saves a new credit card name
        /// </summary>
        /// <param name="card">A string parameter containing the credit card name</param>
        /// <returns>The number of rows affected</returns>
        public int CreditCard(string card)
        {
            card = Utilities.SQLString(card);
            string sql = "INSERT INTO CreditCard(CreditCard) VALUES ('" + card + "')";
            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This function updates the exchange rates
        /// </summary>
        /// <param name="forexid">An integer parameter for the exchange rate ID</param>
        /// <param name="active">An integer parameter for the active state of the exchange rate; the rate is only updated when it is greater than zero</param>
        /// <param name="rate">A double parameter for the new exchange rate</param>
        /// <returns>Number of rows affected by the query</returns>
        public int UpdateExchangeRate(int forexid, int active, double rate)
        {
            string sql = "UPDATE Forex SET Active =" + active.ToString();
            
            if (active > 0)
                sql = sql + ", ExchangeRate =" + rate.ToString();

            sql = sql + " WHERE ForexID =" + forexid.ToString();

            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This fucntion updates the active of the credit card record
        /// </summary>
        /// <param name="cardId">An Integer parameter for the credit card ID</param>
        /// <param name="active">A boolean parameter which specifies the active state (active-true, inactive-false)</param>
        /// <returns>The number of rows affected</returns>
        public int UpdateCreditCard(int cardId, bool active)
        {
            string sql = "UPDATE CreditCard SET Active =" + active.ToString() + " WHERE CreditCardID =" + cardId.ToString();
            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This function updates the credit card name
        /// </summary>
        /// <param name="cardId">An Integer parameter for the credit card ID</param>
        /// <param name="card">A string parameter containing the new credit card name</param>
        /// <returns>The number of rows affected</returns>
        public int UpdateCreditCard(int cardId, string card)
        {
            card = Utilities.SQLString(card);
            string sql = "UPDATE CreditCard SET CreditCard ='" + card + "' WHERE CreditCardID =" + cardId.ToString();
            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This function returns the ID of the specified credit card name
        /// </summary>
        /// <param name="card">A string parameter containing the credit card name</param>
        /// <returns>Integer for the credit card ID</returns>
        public int CreditCardID(string card)
        {
            card = Utilities.SQLString(card);
            string sql = "SELECT CreditCardID FROM CreditCard WHERE CreditCard ='" + card + "' AND Active =true";
            return Convert.ToInt32(this.Datasource.ExecScalar(sql));
        }

        /// <summary>
        /// This function returns the records of the credit card information of the selected payment transaction
        /// </summary>
        /// <param name="pid">An integer parameter containing the payment ID</param>
        /// <returns>Data table containing the credit card payment information</returns>
        public DataTable CreditCardPayment(int pid)
        {
            string sql = "SELECT CreditCard.CreditCard, CreditCardPayment.NameOnCard, CreditCardPayment.CardNumber, CreditCardPayment.ExpMonth, CreditCardPayment.ExpYear, Payment.Amount FROM CreditCard, CreditCardPayment, Payment WHERE Payment.PaymentID =" + pid.ToString() + " AND CreditCardPayment.PaymentID = Payment.PaymentID AND CreditCard.CreditCardID = CreditCardPayment.CreditCardID";
            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function returns the records of the gift check information of the selected payment transaction
        /// </summary>
        /// <param name="pid">An integer parameter containing the payment ID</param>
        /// <returns>Data table containing the gift check payment information</returns>
        public DataTable GiftChkPayment(int pid)
        {
            string sql = "SELECT GiftChkPayment.GiftChkType, GiftChkPayment.GiftChkNumber, Payment.Amount FROM GiftChkPayment, Payment WHERE Payment.PaymentID =" + pid.ToString() + " AND GiftChkPayment.PaymentID = Payment.PaymentID";
            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function saves the payment transaction
        /// </summary>
        /// <param name="type">A string parameter containing the transaction type (ex Deposit, Payment)</param>
        /// <param name="rrmid">An integer parameter containing the Reserved Room ID </param>
        /// <param name="payee">A string parameter containing the payee</param>
        /// <param name="d">DateTime variable indicate the datat</param>
        /// <param name="paymentid">Integer parameter containing the payment mode</param>
        /// <param name="forexid">Integer parameter containing the foreign exchange rate ID</param>
        /// <param name="amount">Double parameter containing the payment amount</param>
        /// <param name="localAmount">Double parameter containing the converted payment amount</param>
        /// <param name="ornum">String parameter containing the official receipt number</param>
        /// <returns>The number of row affected</returns>
        public int SavePayment(string type, int rrmid, string payee, DateTime d, int paymentid, int forexid, double amount, double localAmount, string ornum)
        {
            type = Utilities.SQLString(type);
            payee = Utilities.SQLString(payee);
            ornum = Utilities.SQLString(ornum);

            string sql = "INSERT INTO Payment (PaymentType, ReservedRoomID, PayingGuest, PaymentDateTime, PaymentModeID, ForexID, Amount, LocalAmount, ORNumber) VALUES ('" + type + "', " + rrmid.ToString() + ", '" + payee + "', '" + d.ToString() + "', " + paymentid.ToString() + ", " + forexid.ToString() + ", " + amount.ToString() + "," + localAmount.ToString() + ",'" + ornum + "')";
            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This function saves the credit card information in the database
        /// </summary>
        /// <param name="pid">Integer parameter containing the payment ID</param>
        /// <param name="ccardid">Integer parameter containing the credit card ID</param>
        /// <param name="nameoncard">String parameter containing the name on credit card</param>
        /// <param name="cardnum">String containing the credit card number</param>
        /// <param name="expm">Integer paramter containing the credit card expiry month</param>
        /// <param name="expy">Integer parameter containing the credit card expiry year</param>
        /// <returns>The number of rows affected</returns>
        public int SavePayment(int pid, int ccardid, string nameoncard, string cardnum, int expm, int expy)
        {
            nameoncard = Utilities.SQLString(nameoncard);
            cardnum = Utilities.SQLString(cardnum);

            string sql = "INSERT INTO CreditCardPayment (PaymentID, CreditCardID, NameOnCard, CardNumber, ExpMonth, ExpYear) VALUES (" + pid.ToString() + ", " + ccardid.ToString() + ", '" + nameoncard + "', '" + cardnum + "', " + expm.ToString() + ", " + expy.ToString() + ")";
            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This function saves the gift check information in the database
        /// </summary>
        /// <param name="pid">Integer parameter containing the payment ID</param>
        /// <param name="gctype">String paramter containing the gift check name</param>
        /// <param name="gcnum">String parameter containing the gift check number</param>
        /// <returns>The number of rows affected</returns>
        public int SavePayment(int pid, string gctype, string gcnum)
        {
            gctype = Utilities.SQLString(gctype);
            gcnum = Utilities.SQLString(gcnum);

            string sql = "INSERT INTO GiftChkPayment (PaymentID, GiftChkType, GiftChkNumber) VALUES (" + pid.ToString() + ", '" + gctype + "', '" + gcnum + "')";
            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This function retrieves the payment ID record of a specified date and Reserved Room ID
        /// </summary>
        /// <param name="rrmid">An integer parameter containing the Reserved Room ID</param>
        /// <param name="d">A DateTime parameter given a specific date</param>
        /// <returns>Integer value of the payment ID</returns>
        public int PaymentID(int rrmid, DateTime d)
        {
            string sql = "SELECT PaymentID FROM Payment WHERE ReservedRoomID =" + rrmid.ToString() + " AND PaymentDateTime LIKE ('" + d.ToString() + "')";
            
            return Convert.ToInt32(this.Datasource.ExecScalar(sql));
        }

        /// <summary>
        /// This function returns the value of the payment in the lcoal currency in the business
        /// </summary>
        /// <param name="currency">A string value which specifies the currency of the payment</param>
        /// <param name="amount">A double paramater containing the payment amount</param>
        /// <returns>A double value containing the converted amount in the local currency</returns>
        public double LocalAmount(string currency, double amount)
        {
            currency = Utilities.SQLString(currency);

            string sql = "SELECT ExchangeRate FROM Forex WHERE CCurrency ='" + currency + "'";
            double rate = Convert.ToDouble(this.Datasource.ExecScalar(sql));

            return rate * amount;
        }

        /// <summary>
        /// This funtion returns the exchange rate ID of the local currency of the business
        /// </summary>
        /// <returns>Integer value containing the ID of the active exchange rate with a rate of 1</returns>
        public int LocalAmount()
        {
            string sql = "SELECT ForexID FROM Forex WHERE ExchangeRate =1 AND Active =" + true.ToString();

            return Convert.ToInt32(this.Datasource.ExecScalar(sql));
        }

        /// <summary>
        /// This function retrieves the records payment made by a client
        /// </summary>
        /// <param name="rrmid">An integer parameter containing the Reserved Room ID</param>
        /// <returns>Data table containing the list of payments made by a client</returns>
        public DataTable LoadPayments(int rrmid)
        {
            string sql = "SELECT Payment.PayingGuest, Payment.PaymentDateTime, Payment.PaymentModeID, Forex.CCurrency, Payment.Amount, Payment.LocalAmount FROM Payment, Forex WHERE Payment.ReservedRoomID =" + rrmid.ToString() + " AND Forex.ForexID = Payment.ForexID ORDER BY Payment.PaymentDateTime";
            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function retieves a payment transaction within a period of time
        /// </summary>
        /// <param name="dFrom"> A DateTime parameter containing the start date</param>
        /// <param name="dTo">A DateTime parameter containing the end date</param>
        /// <returns>A Data table containing the payment transactions</returns>
        public DataTable LoadPayments(DateTime dFrom, DateTime dTo)
        {
            string sql = "SELECT "
                + " Payment.PaymentDateTime"
                + ", ReservedRoom.ReservationID"
                + ", Guest.Lastname"
                + ", Guest.Firstname"
                + ", Room.Room"
                + ", Payment.PayingGuest"
                + ", Payment.PaymentType"
                + ", Payment.LocalAmount"
                + ", Payment.ORNumber FROM Payment, Guest, Reservation,ReservedRoom, Room WHERE ((Payment.PaymentDateTime = DateValue('"
                + dFrom.ToString() + "') OR Payment.PaymentDateTime > DateValue('" + dFrom.ToString() + "')) AND Payment.PaymentDateTime < DateValue('"
                + Convert.ToDateTime(dTo.ToShortDateString()).AddDays(1).ToString() + "')) AND Reservation.ReservationID = ReservedRoom.ReservationID "
                + "AND Guest.GuestID = Reservation.GuestID AND ReservedRoom.ReservedRoomID = Payment.ReservedRoomID "
                + "AND Room.RoomID = ReservedRoom.RoomID";
           
            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function retrieves the deposit made by a client
        /// </summary>
        /// <param name="rrmid">An integer parameter containing the Reserved Room ID</param>
        /// <returns>Data table containing the amount of client's deposit</returns>
        public DataTable LoadDeposits(int rrmid)
        {
            string sql = "SELECT LocalAmount FROM Payment WHERE ReservedRoomID =" + rrmid.ToString();
            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function retrieves the deposits made within a period of time
        /// </summary>
        /// <param name="dFrom">A DateTime parameter containing the start date</param>
        /// <param name="dTo">A DateTime parameter containing the end date</param>
        /// <returns>A Data table containing the deposit transactions ordered by room</returns>
        public DataTable LoadDeposits(DateTime dFrom, DateTime dTo)
        {
            string sql = "SELECT"
                + " ReservedRoom.ReservationID"
                + ", Guest.Lastname"
                + ", Guest.Firstname"
                + ", Reservation.CheckinDate"
                + ", Payment.PaymentDateTime"
                + ", Payment.PayingGuest"
                + ", Payment.PaymentModeID"
                + ", Payment.ForexID"
                + ", Payment.Amount"
                + ", Payment.LocalAmount"
                + ",Room.Room"
                + ", Payment.ORNumber, ReservedRoom.ReservedRoomID, Payment.PaymentID FROM Payment, Guest, Reservation, ReservedRoom, Room WHERE Payment.PaymentType ='Deposit' AND "
                + "((Payment.PaymentDateTime = DateValue('" + dFrom + "') OR Payment.PaymentDateTime > DateValue('"
                + dFrom.ToShortDateString()
                + "')) AND Payment.PaymentDateTime < DateValue('"
                + Convert.ToDateTime(dTo.ToShortDateString()).AddDays(1)
                + "')) AND Reservation.ReservationID = ReservedRoom.ReservationID "
                + "AND Guest.GuestID = Reservation.GuestID AND ReservedRoom.ReservedRoomID = Payment.ReservedRoomID AND Room.RoomID = ReservedRoom.RoomID ORDER BY Room.Room";

            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function retrieves the list of deposits of a client from the database
        /// </summary>
        /// <param name="resid">An Integer parameter containing the Reservation ID</param>
        /// <returns>Data table containing the deposit records of the client</returns>
        public DataTable ClientDeposits(int resid)
        {
            string sql = "SELECT Payment.PaymentDateTime, Payment.PayingGuest, PaymentMode.PaymentMode,Forex.CCurrency, Payment.Amount, Payment.LocalAmount FROM Payment, PaymentMode, Forex, ReservedRoom WHERE ReservedRoom.ReservationID =" + resid.ToString() + " AND Payment.ReservedRoomID = ReservedRoom.ReservedRoomID AND PaymentMode.ID = Payment.PaymentModeID AND Forex.ForexID = Payment.ForexID AND Payment.PaymentType = 'Deposit'ORDER BY Payment.PaymentDateTime";
            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function saves the deposit refund with the current date and time
        /// </summary>
        /// <param name="rrmid">An Integer parameter containing the Reserved Room ID</param>
        /// <param name="ornum">A string parameter containing the OR number of the transaction</param>
        /// <param name="refAmt">A double parameter containing the refund amount</param>
        /// <param name="receiver">A string parameter containing the receiver of the refund amount</param>
        /// <param name="d">A string parameter for the date of the refund transaction (not used)</param>
        /// <param name="depAmt">A double parameter for the deposit amount (not used)</param>
        /// <returns>The numbr of rows affected </returns>
        public int Refund(int rrmid, string ornum, double refAmt, string receiver, string d, double depAmt)
        {
            ornum = Utilities.SQLString(ornum);
            receiver = Utilities.SQLString(receiver);

            string sql = "INSERT INTO Refund( ReservedRoomID, ORNumber, Amount, Receiver, RefundDateTime) VALUES (" + rrmid.ToString() + ", '" + ornum + "', " + refAmt.ToString() + ", '" + receiver + "', '" + DateTime.Now.ToString() + "')";
            return this.Datasource.ExecSql(sql);
        }

        /// <summary>
        /// This function retrieves the amount of refund of the cleint
        /// </summary>
        /// <param name="rrmid">An integer parameter containing the Reserved Room ID</param>
        /// <returns>The amount of the refund of the client</returns>
        public double Refund(int rrmid)
        {
            double amt = 0;
            string sql = "SELECT Amount FROM Refund WHERE ReservedRoomID =" + rrmid.ToString();
            DataTable dt = this.Datasource.GetData(sql);

            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                    amt += Convert.ToDouble(dr[0]);
            }

            return amt;
        }

        /// <summary>
        /// This function retrieves the Refunds of the clients during a period of time
        /// </summary>
        /// <param name="dFrom">A datetime parameter containing the start date</param>
        /// <param name="dTo">A datetime parameter containing the end date</param>
        /// <returns>A data table containing the record of the refunds</returns>
        public DataTable LoadRefunds(DateTime dFrom, DateTime dTo)
        {
            string sql = "SELECT ReservedRoom.ReservationID"
                + ", ReservedRoom.RoomID"
                + ", Guest.Lastname"
                + ", Guest.Firstname"
                + ", Refund.ORNumber"
                + ", Refund.Amount"
                + ", Refund.Receiver"
                + ", Refund.RefundDateTime "
                + "FROM Refund, Guest, Reservation, ReservedRoom WHERE ((RefundDateTime = DateValue('"
                + Convert.ToDateTime(dFrom.ToShortDateString())
                + "') OR RefundDateTime > DateValue('"
                + Convert.ToDateTime(dFrom.ToShortDateString())
                + "')) AND RefundDateTime < DateValue('"
                + Convert.ToDateTime(dTo.ToShortDateString()).AddDays(1)
                + "')) AND Reservation.ReservationID = ReservedRoom.ReservationID "
                + "AND Guest.GuestID = Reservation.GuestID AND ReservedRoom.ReservedRoomID = Refund.ReservedRoomID";
           
            return this.Datasource.GetData(sql);
        }

        /// <summary>
        /// This function retriev the refund amount of a client
        /// </summary>
        /// <param name="rrmid">An integer parameter containing the Reserved Room ID</param>
        /// <returns>The amount of the client's refund</returns>
        public double LoadRefunds(int rrmid)
        {
            double amt = 0;
            string sql = "SELECT Amount FROM Refund WHERE ReservedRoomID =" + rrmid.ToString();
            DataTable dt = this.Datasource.GetData(sql);

            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    amt += Convert.ToDouble(dr[0]);
                }
            }

            return amt;
        }
    }
}
