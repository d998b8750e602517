/*
 * Checks small helpers of the TRACES Common and Crypto classes. These turn years, quarters,
 * amounts and dates into the values they return, and encrypt a remembered login. The constructor
 * fixes a day-first culture. The month-difference test switches to a month-first culture to show
 * its result does not change.
 */
using System.Globalization;
using System.Threading;
using TRACES;
using Xunit;

namespace eTdsWizard.Tests
{
    public class TracesCommonTests
    {
        public TracesCommonTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
        }

        [Fact]
        public void CryptoRoundTripGivesBackTheRememberedLogin()
        {
            string strCipher = Crypto.EncryptStringAES("user1,pass,word", "secret");
            Assert.DoesNotContain("pass", strCipher);
            // Two encryptions of the same text differ, so the cipher carries random input, yet
            // each decrypts with the same password.
            Assert.NotEqual(strCipher, Crypto.EncryptStringAES("user1,pass,word", "secret"));
            Assert.Equal("user1,pass,word", Crypto.DecryptStringAES(strCipher, "secret"));
        }

        [Fact]
        public void PortalValuesFromYearQuarterAndAmount()
        {
            Common c = new Common();
            Assert.Equal("2017", c.GetFYValue("2017-18"));
            Assert.Equal("3", c.GetQTR("Q1"));
            // Spaces around the quarter are trimmed before the lookup.
            Assert.Equal("6", c.GetQTR(" Q4 "));
            // Two decimals are always written, so 1234.5 gives 1234.50, and blank text gives an
            // empty string.
            Assert.Equal("1234.50", c.TextToDecimal("1234.5"));
            Assert.Equal("", c.TextToDecimal(" "));
        }

        [Theory]
        [InlineData("26Q", "15032018", "30042018")]
        [InlineData("27EQ", "15032018", "07042018")]
        [InlineData("26Q", "15122016", "07012017")]
        [InlineData("26Q", "15052017", "07062017")]
        [InlineData("26Q", "15092017", "07102017")]
        [InlineData("26Q", "15122017", "08012018")]
        [InlineData("26Q", "15032017", "01052017")]
        public void CalculateDueDateByMonthAndSunday(string strFormNo, string strDeducted, string strDue)
        {
            Common c = new Common();
            // The form number must be set before the call: for the same deduction date in the
            // year's last month, 26Q is due later than 27EQ.
            c.strFormNo = strFormNo;
            Assert.Equal(strDue, c.CalculateDueDate(strDeducted));
        }

        [Fact]
        public void MonthDifferenceCountsStartedMonthsAndLateDeposits()
        {
            Common c = new Common();
            Assert.Equal(0, c.MonthDifference("15052017", "15052017"));
            Assert.Equal(3, c.MonthDifference("01042017", "15052017"));
            // An end before the start gives 0, not a negative count.
            Assert.Equal(0, c.MonthDifference("15052017", "01042017"));
            Assert.Equal(0, c.MonthDifference("15052017", "05062017", "07062017"));
            // With a due date given, a deposit by that date counts no months; a deposit after it
            // counts from the deduction, here 4.
            Assert.Equal(4, c.MonthDifference("15052017", "10072017", "07062017"));
            // The same on a machine that reads dates month first.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                Assert.Equal(4, c.MonthDifference("15052017", "10072017", "07062017"));
            }
            finally
            {
                // Culture is set per thread, so it is restored even when the assertion fails.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            }
        }
    }
}
