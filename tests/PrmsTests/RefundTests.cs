/*
 * Drives FormRefund as a modal dialog. The first handler given to Answer fills the receiver, O.R.
 * number and amount and clicks Refund, and the queued Box handlers answer the message boxes that
 * follow, in order. Refunds reads back what was saved.
 */
using System.Windows.Forms;
using PRMSUI;
using Xunit;

namespace PrmsTests
{
    /// <summary>FormRefund opened as its summary asks: the read-only boxes, RRoomID, and txtAmount or lblAmt.</summary>
    public class RefundTests : PrmsTest
    {
        private static FormRefund Refund(string amount, string deposit)
        {
            FormRefund refund = new FormRefund(PRMSClasses);
            refund.txtResNum.Text = "1";
            refund.txtGuest.Text = "Cruz, Ana";
            refund.txtRoom.Text = "101";
            refund.txtPaidBy.Text = "Ana Cruz";
            refund.txtPayDate.Text = "2026-12-14 09:00:00";
            refund.RRoomID = 7;
            refund.txtAmount.Text = amount;
            refund.lblAmt.Text = deposit;
            return refund;
        }

        private static void Fill(Form form, string receiver, string ornum, string amount)
        {
            Find<TextBox>(form, "txtReceiver").Text = receiver;
            Find<TextBox>(form, "txtORNum").Text = ornum;
            Find<TextBox>(form, "txtAmount").Text = amount;
            Click(form, "btnRefund");
        }

        private static string[] Refunds()
        {
            return Rows(PRMSClasses.Datasource.GetData("SELECT ReservedRoomID, Receiver, ORNumber, Amount FROM Refund"));
        }

        [Fact]
        public void RefundSaved()
        {
            string suggested = null;
            Answer(form =>
            {
                // Read before Fill overwrites it, to check the amount the form suggests.
                suggested = Find<TextBox>(form, "txtAmount").Text;
                Fill(form, "Ana Cruz", "OR-1001", "1,000.50");
            }, Box("Are you sure you want to refund this deposit?", DialogResult.Yes), Box("Deposit refunded."));
            using (FormRefund refund = Refund("0.00", "1,500"))
                Assert.Equal(DialogResult.OK, refund.ShowDialog());
            // The amount passed as 0.00 had been replaced by one made from the deposit 1,500 by
            // the time the handler ran.
            Assert.Equal("1, 500.00", suggested);
            // RRoomID 7 becomes ReservedRoomID, and 1,000.50 is stored as 1000.5.
            Assert.Equal(new[] { "7|Ana Cruz|OR-1001|1000.5" }, Refunds());
        }

        /// <summary>A negative amount, more than the deposit, and an empty receiver, are refused.</summary>
        [Fact]
        public void RefundRefused()
        {
            // Only two boxes are queued for three attempts: -100 must be refused without a
            // message, 900 exceeds the deposit of 0, and the empty receiver is refused last.
            Answer(form =>
            {
                Fill(form, "Ana Cruz", "OR-1002", "-100");
                Fill(form, "Ana Cruz", "OR-1002", "900");
                Fill(form, "", "OR-1002", "800");
                form.Close();
            }, Box("Refund amount is greater than the deposit."), Box("You can't leave the Receiver and O. R. Number empty."));
            using (FormRefund refund = Refund("800", "0"))
                Assert.Equal(DialogResult.No, refund.ShowDialog());
            Assert.Empty(Refunds());
        }
    }
}
