/*
 * Checks the public wrappers: the day count against UTC days since 2000, and inputs that each must
 * give 0.
 */
using System;
using Xunit;

namespace peldaZo.Tests
{
    public class ValidationTests
    {
        [Fact]
        public void TodayCountsUtcDaysSince2000()
        {
            int days = (int)(DateTime.UtcNow - new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalDays;
            Assert.Equal(days, Validation.Today());
        }

        /// <summary>
        /// The cases are expected to fail as empty, without '-', with '-' first, with '_' among the
        /// symbols, and as seven well-formed symbols not made for these keys.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("abc1234567")]
        [InlineData("-1234567")]
        [InlineData("abc-123_567")]
        [InlineData("ABC-12-34-567")]
        public void ValidateSerialNumberRefuses(string serialNumber)
        {
            Assert.Equal(0, Validation.ValidateSerialNumber(serialNumber, "name", "extra", "publisher"));
        }

        /// <summary>
        /// An empty publisher ID, a 'g' that is no hexadecimal digit, and 32 valid digits that are
        /// not the digest each give 0.
        /// </summary>
        [Theory]
        [InlineData("abc-1234567", "", "activation", "0123456789abcdef0123456789abcdef")]
        [InlineData("abc-1234567", "publisher", "activation", "0123456789abcdef0123456789abcdeg")]
        [InlineData("abc-1234567", "publisher", "activation", "01234567-89ABCDEF-01234567-89abcdef")]
        public void ValidateActivationRefuses(string serialNumber, string publisherID, string activationID, string activationKey)
        {
            Assert.Equal(0, Validation.ValidateActivation(serialNumber, publisherID, activationID, activationKey));
        }
    }
}
