/*
 * Checks EXOlib helpers against fixed inputs: platform queries, prime tests, locale codes, float
 * and bool text, random string length, a wrapping compare, character replacement and form position
 * adjustment. It also checks that EXOmessage.Put returns 1.
 */
using System.Drawing;
using System.Globalization;
using SOLVEREN;
using Xunit;

namespace Tests.SOLVEREN_
{
    public class LibHelperTests
    {
        [Fact]
        public void HelpersComputeTheirResults()
        {
            // The test expects a process that does not run under WOW64 and no thread help window.
            Assert.True(EXOlib.IsNT() && !EXOlib.IsWOW64() && !EXOlib.ThreadHelpWindowExists());
            Assert.True(EXOlib.IsPrime(97) && !EXOlib.IsPrime(91) && !EXOlib.IsPrime(1));
            // The prime returned is strictly larger: 7, though prime itself, gives 11.
            Assert.Equal(101, EXOlib.FindFirstLargerPrime(100));
            Assert.Equal(11, EXOlib.FindFirstLargerPrime(7));
            Assert.Equal("ENU", EXOlib.LCIDToThreeLetterCode(1033));
            Assert.Null(EXOlib.LCIDToThreeLetterCode(1));
            // FloatToSerial gives "0.1" for 0.1f, and the text for 1.2345678f parses back to the
            // same float.
            Assert.Equal("0.1", EXOlib.FloatToSerial(0.1f));
            Assert.Equal(1.2345678f, float.Parse(EXOlib.FloatToSerial(1.2345678f), CultureInfo.InvariantCulture));
            Assert.True(bool.Parse(EXOlib.BoolToString(true)) && !bool.Parse(EXOlib.BoolToString(false)));
            Assert.Equal(12, EXOlib.GetRandomHumanWriteableString(12).Length);
            Assert.False(EXOlib.IsThisComputersID("any"));
            // int.MaxValue - 5 plus 10 wraps to int.MinValue + 4, which is the third argument
            // here.
            Assert.True(EXOlib.WrappingGE(int.MaxValue - 5, 10, int.MinValue + 4));
            Assert.False(EXOlib.WrappingGE(0, 10, 9));
            Assert.Equal("a/b/c", EXOlib.ReplaceCharacter("a.b.c", '.', '/'));
            Rectangle r = new Rectangle(-10, 1000, 200, 100);
            uint of = 0;
            EXOlib.AdjustFormPosition(ref r, EXOlib.APR_Pixels, ref of);
            // The rectangle is moved to x 0 and y 980, keeping its size, and `of` is set to 1.
            Assert.Equal(new Rectangle(0, 980, 200, 100), r);
            Assert.Equal(1u, of);
        }

        [Fact]
        public void MessageIsPut()
        {
            Assert.Equal(1, EXOmessage.Put("Error accessing the file!", 0));
        }
    }
}
