/*
 * Exercises Payment on the test database: exchange rates, credit cards, payments, deposits and
 * refunds. Deposits builds the data that two tests share, on top of Hotel and Reserve. Results are
 * compared as strings from Rows. The ids in them follow insert order because the base class
 * truncates every table before each test.
 */
using System;
using PRMS;
using Xunit;

namespace PrmsTests
{
    public class PaymentTests : PrmsTest
    {
        private readonly Payment payment = new Payment(PRMSClasses);

        /// <summary>Local amounts convert at the currency's rate; the local currency is the active
        /// one at rate 1.</summary>
        [Fact]
        public void ExchangeRates()
        {
            Assert.True(payment.Forex("USD", 56.5));
            Assert.True(payment.Forex("PHP", 1));
            Assert.True(payment.Forex("EUR", 1));
            // This sets id 1, USD, from 56.5 to 58.25, the rate that the later rows and sums use.
            Assert.True(payment.Forex(1, 58.25));
            // Deactivating EUR, id 3, leaves two rows for ExchangeRates(true), while
            // ExchangeRates(false) still lists all three.
            Assert.True(payment.UpdateExchangeRate(3, false, 0));
            Assert.Equal("USD", payment.LoadForex(1));
            Assert.Equal(new[] { "2|PHP|1|1", "1|USD|1|58.25" }, Rows(payment.ExchangeRates(true)));
            Assert.Equal(3, payment.ExchangeRates(false).Rows.Count);
            // 10 USD at 58.25 gives 582.5.
            Assert.Equal(582.5, payment.LocalAmount("USD", 10));
            // 2 is PHP's id; EUR also has rate 1 but is inactive at this point.
            Assert.Equal(2, payment.LocalAmount());
            Assert.True(payment.UpdateExchangeRate(3, true, 65));
            // Active again at 65, 10 EUR gives 650.
            Assert.Equal(650, payment.LocalAmount("EUR", 10));
        }

        [Fact]
        public void CreditCards()
        {
            Assert.True(payment.CreditCard("Visa"));
            Assert.True(payment.CreditCard("Amex"));
            Assert.True(payment.UpdateCreditCard(1, "VISA"));
            Assert.True(payment.UpdateCreditCard(2, false));
            Assert.Equal(new[] { "1|VISA|1" }, Rows(payment.CreditCard(true)));
            Assert.Equal(new[] { "2|Amex|0", "1|VISA|1" }, Rows(payment.CreditCard(false)));
            Assert.Equal(1, payment.CreditCardID("VISA"));
            // Amex, made inactive above, gives 0.
            Assert.Equal(0, payment.CreditCardID("Amex"));
        }

        /// <summary>Room 101's stay: two deposits, the card and the gift check they were paid by.</summary>
        private void Deposits()
        {
            Hotel();
            Reserve(1, "2026-12-14 14:00:00", "2026-12-16", "Checked-in", 1);
            Sql("INSERT INTO PaymentMode (PaymentMode) VALUES ('Credit Card'), ('Gift Check')");
            Assert.True(payment.Forex("PHP", 1));
            Assert.True(payment.Forex("USD", 56.5));
            Assert.True(payment.CreditCard("Visa"));
            DateTime paid = new DateTime(2026, 12, 14, 9, 30, 0);
            // Ana pays 100 in USD, which is id 2 here because PHP was added first; 5650 is 100
            // times 56.5, and mode 1 is Credit Card.
            Assert.True(payment.SavePayment("Deposit", 1, "Ana Cruz", paid, 1, 2, 100, 5650, "OR-1"));
            // PaymentID is given the same time as the payment above, so the card details attach to
            // that payment.
            Assert.True(payment.SavePayment(payment.PaymentID(1, paid), 1, "Ana Cruz", "4111", 12, 2028));
            // Ben pays 500 PHP, forex id 1, by mode 2, Gift Check, a day later.
            Assert.True(payment.SavePayment("Deposit", 1, "Ben Diaz", paid.AddDays(1), 2, 1, 500, 500, "OR-2"));
            Assert.True(payment.SavePayment(payment.PaymentID(1, paid.AddDays(1)), "Hotel", "GC-9"));
        }

        [Fact]
        public void PaymentsSavedAndRead()
        {
            Deposits();
            Assert.Equal(new[] { "Visa|Ana Cruz|4111|12|2028|100" }, Rows(payment.CreditCardPayment(1)));
            Assert.Equal(new[] { "Hotel|GC-9|500" }, Rows(payment.GiftChkPayment(2)));
            Assert.Equal(new[] { "Ana Cruz|2026-12-14 09:30:00|1|USD|100|5650", "Ben Diaz|2026-12-15 09:30:00|2|PHP|500|500" },
                Rows(payment.LoadPayments(1)));
            // A range from the 15th to the 15th still finds Ben's payment at 09:30, so the end
            // date covers its whole day, and Ana's payment of the 14th is left out.
            Assert.Equal(new[] { "2026-12-15 09:30:00|1|Cruz|Ana|101|Ben Diaz|Deposit|500|OR-2" },
                Rows(payment.LoadPayments(new DateTime(2026, 12, 15), new DateTime(2026, 12, 15))));
        }

        [Fact]
        public void DepositsRead()
        {
            Deposits();
            Assert.Equal(new[] { "5650", "500" }, Rows(payment.LoadDeposits(1)));
            Assert.Equal(new[] { "1|Cruz|Ana|2026-12-14 14:00:00|2026-12-14 09:30:00|Ana Cruz|1|2|100|5650|101|OR-1|1|1" },
                Rows(payment.LoadDeposits(new DateTime(2026, 12, 14), new DateTime(2026, 12, 14))));
            Assert.Equal(new[] { "2026-12-14 09:30:00|Ana Cruz|Credit Card|USD|100|5650", "2026-12-15 09:30:00|Ben Diaz|Gift Check|PHP|500|500" },
                Rows(payment.ClientDeposits(1)));
        }

        [Fact]
        public void Refunds()
        {
            Hotel();
            Reserve(1, "2026-12-14 14:00:00", "2026-12-16", "Checked-in", 1, 2);
            // Refund(1) below sums the two refunds saved here with first argument 1: 300 + 200.5 =
            // 500.5.
            Assert.True(payment.Refund(1, "OR-5", 300, "Ana Cruz", "", 1000));
            Assert.True(payment.Refund(1, "OR-6", 200.5, "Ana Cruz", "", 1000));
            Assert.True(payment.Refund(2, "OR-7", 100, "Ben Diaz", "", 100));
            Assert.Equal(500.5, payment.Refund(1));
            Assert.Equal(100, payment.LoadRefunds(2));
            // Back-dating refund 3 makes it the only one in a range of the 13th; the other two
            // keep the time they were saved, so today's range finds 2.
            Sql("UPDATE Refund SET RefundDateTime = '2026-12-13 18:00:00' WHERE ID = 3");
            Assert.Equal(new[] { "1|2|Cruz|Ana|OR-7|100|Ben Diaz|2026-12-13 18:00:00" },
                Rows(payment.LoadRefunds(new DateTime(2026, 12, 13), new DateTime(2026, 12, 13))));
            Assert.Equal(2, payment.LoadRefunds(DateTime.Today, DateTime.Today).Rows.Count);
        }
    }
}
