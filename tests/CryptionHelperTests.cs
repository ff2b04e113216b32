/*
 * Pins the encoded form of 5 January 2024 to a fixed string and checks that decoding returns
 * "2024-01-05".
 */
using System;
using Xunit;

namespace JALVINO.Tool.Common.Tests
{
    public class CryptionHelperTests
    {
        [Fact]
        public void DateEncodesWithKeyPositionsAndDecodesBack()
        {
            var val = CryptionHelper.DateEncryption(new DateTime(2024, 1, 5));

            Assert.Equal("nEnbgEagEk", val);
            Assert.Equal("2024-01-05", CryptionHelper.DateDecryption(val));
        }
    }
}
