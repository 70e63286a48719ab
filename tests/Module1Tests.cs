/*
 * Checks the MD5 routines against known digests, the case-folding hash and its two-text form, the
 * case-folding copy into a buffer, and the repeatable random sequence after a seed, all through
 * raw pointers to stack memory or pinned ASCII arrays.
 */
using System.Text;
using f;
using Xunit;

namespace peldaZo.Tests
{
    public unsafe class Module1Tests
    {
        // RFC 1321's test suite, each message passed in two parts so that the buffering between
        // calls is exercised too.
        [Theory]
        [InlineData("", "d41d8cd98f00b204e9800998ecf8427e")]
        [InlineData("a", "0cc175b9c0f1b6a831c399e269772661")]
        [InlineData("abc", "900150983cd24fb0d6963f7d28e17f72")]
        [InlineData("message digest", "f96b697d7cb7938d525a2f31aaf161d0")]
        [InlineData("abcdefghijklmnopqrstuvwxyz", "c3fcd3d76192e4007dfb496cca67e13b")]
        [InlineData("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789", "d16d604df7ca152656fd5eb070dd5976")]
        [InlineData("12345678901234567890123456789012345678901234567890123456789012345678901234567890", "57edf4a22be3c955ac49da2e2107b67a")]
        public void Md5GivesTheDigestsOfRfc1321(string message, string expected)
        {
            MD5_CONTEXT context;
            byte* digest = stackalloc byte[16];
            string hex = "";
            // The added zero keeps the array nonempty, so the pinned pointer is valid even for the
            // empty message, and the zero itself is never hashed.
            fixed (byte* input = Encoding.ASCII.GetBytes(message + "\0"))
            {
                // For "abc" half is 1, so one byte and then two are added; for the empty message
                // both calls add nothing.
                uint half = (uint)message.Length / 2;
                Module1.InitMd5(&context);
                Module1.UpdateMd5(&context, input, half);
                Module1.UpdateMd5(&context, input + half, (uint)message.Length - half);
                Module1.FinalMd5(digest, &context);
            }
            for (int index = 0; index < 16; index++)
            {
                hex += digest[index].ToString("x2");
            }
            Assert.Equal(expected, hex);
        }

        [Fact]
        public void KeyHashFoldsCaseAndLeavesNullTextAlone()
        {
            fixed (byte* upper = Encoding.ASCII.GetBytes("AbC\0"), lower = Encoding.ASCII.GetBytes("abc\0"))
            {
                Assert.Equal(Module1.ky(7, (sbyte*)lower), Module1.ky(7, (sbyte*)upper));
                // With three characters the start value is multiplied by 31 cubed, so starting
                // from 8 instead of 7 adds 29791.
                Assert.NotEqual(Module1.ky(7, (sbyte*)lower), Module1.ky(8, (sbyte*)lower));
                Assert.Equal(7, Module1.ky(7, null));
                Assert.Equal(Module1.ky(7, (sbyte*)lower), Module1.kz(7, (sbyte*)lower, null));
                Assert.Equal(Module1.ky(7, (sbyte*)lower), Module1.kz(7, null, (sbyte*)lower));
            }
        }

        [Fact]
        public void CopyToBufferFoldsCaseAndStopsBeforeLength()
        {
            byte* buffer = stackalloc byte[8];
            fixed (byte* text = Encoding.ASCII.GetBytes("ABCdef\0"))
            {
                // A length of 4 is expected to keep three characters and the closing zero,
                // lowercased.
                Module1.CopyToBuffer(buffer, (sbyte*)text, 4);
            }
            Assert.Equal("abc", new string((sbyte*)buffer));
        }

        [Fact]
        public void NextRandomRepeatsFromTheSeedWithin15Bits()
        {
            // From state 1 the step gw * 214013 + 2531011 gives 2745024, and 2745024 >> 16 is 41,
            // the first expected value.
            Module1.SetSeed(1);
            Assert.Equal(41, Module1.NextRandom());
            Assert.Equal(18467, Module1.NextRandom());
            Assert.Equal(6334, Module1.NextRandom());
        }
    }
}
