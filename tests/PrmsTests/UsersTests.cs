/*
 * Checks Users password changes and listing, and the Utilities helpers for digit grouping, its
 * reversal and SQL quoting.
 */
using PRMS;
using Xunit;

namespace PrmsTests
{
    public class UsersTests : PrmsTest
    {
        [Fact]
        public void UsersListedAndPasswordChanged()
        {
            Users users = new Users(PRMSClasses);
            Sql("INSERT INTO User (Department, Password) VALUES ('Front Desk', 'a'), ('Admin', 'b')");
            // Passwords change by department, and an unknown department returns false. The
            // apostrophe is stored as ´.
            Assert.True(users.ChangePassword("Front Desk", "it's"));
            Assert.False(users.ChangePassword("Kitchen", "c"));
            // Admin is listed before Front Desk, so the order is not by ID.
            Assert.Equal(new[] { "2|Admin|b", "1|Front Desk|it´s" }, Rows(users.LoadUsers()));
        }

        [Fact]
        public void BackslashKept()
        {
            Users users = new Users(PRMSClasses);
            Sql("INSERT INTO User (Department, Password) VALUES ('Accounting', 'a')");
            // Backslashes, including a trailing one, read back unchanged.
            Assert.True(users.ChangePassword("Accounting", @"ac\9z\"));
            Assert.Equal(new[] { @"1|Accounting|ac\9z\" }, Rows(users.LoadUsers()));
        }

        [Fact]
        public void Utilities()
        {
            Utilities utilities = new Utilities();
            // Comma groups thousands with ", ", pads to two decimals, keeps the sign and trims
            // spaces. Uncomma reverses the grouping.
            Assert.Equal("1, 234, 567.50", utilities.Comma("1234567.5"));
            Assert.Equal("-1, 250.25", utilities.Comma(" -1250.25 "));
            Assert.Equal("", utilities.Comma(""));
            Assert.Equal("1234567.50", utilities.Uncomma("1, 234, 567.50"));
            Assert.Equal("O´Hara", utilities.SQLString("O'Hara"));
        }
    }
}
