/*
 * Tests SOLVEREN.Version, with the alias picking it over System.Version: four ushort parts, dotted
 * text, comparison operators that compare the parts in order, repeated Dispose, and conversion
 * from IDREQUESTTYPE, whose memory at Handle the test writes with Marshal.
 */
using System.Runtime.InteropServices;
using SOLVEREN;
using Xunit;
using Version = SOLVEREN.Version;

namespace Tests.SOLVEREN_
{
    public class VersionTests
    {
        [Fact]
        public void PartsTextAndComparisons()
        {
            // b is greater although its later parts are smaller: the parts compare in order.
            using (Version a = new Version(1, 2, 3, 4), same = new Version(1, 2, 3, 4), b = new Version(1, 3, 0, 0))
            {
                Assert.Equal(new ushort[] { 1, 2, 3, 4 }, new[] { a.generation, a.version, a.branch, a.revision });
                Assert.Equal("1.2.3.4", a.ToString());
                Assert.True(a < b); Assert.False(a < same); Assert.False(b < a);
                Assert.True(a <= b); Assert.True(a <= same); Assert.False(b <= a);
                Assert.False(a > b); Assert.False(a > same); Assert.True(b > a);
                Assert.False(a >= b); Assert.True(a >= same); Assert.True(b >= a);
                Assert.True(a == same); Assert.False(a == b);
            }
            // A second Dispose frees nothing, so two new versions get records of their own.
            Version once = new Version(9, 0, 0, 0);
            once.Dispose();
            once.Dispose();
            using (Version c = new Version(1, 0, 0, 0), d = new Version(2, 0, 0, 0))
                Assert.Equal("1.0.0.0", c.ToString());
        }

        [Fact]
        public void RequestTypeConvertsWithUnsignedParts()
        {
            using (IDREQUESTTYPE idrq = new IDREQUESTTYPE())
            {
                // The record starts with the 16-bit value 14, and the four parts are written at
                // offsets 2, 4, 6 and 8.
                Assert.Equal(14, Marshal.ReadInt16(idrq.Handle));
                Marshal.WriteInt16(idrq.Handle, 2, -1);
                Marshal.WriteInt16(idrq.Handle, 4, 2);
                Marshal.WriteInt16(idrq.Handle, 6, 3);
                Marshal.WriteInt16(idrq.Handle, 8, 4);
                using (Version v = idrq)
                using (Version one = new Version(1, 0, 0, 0))
                {
                    // The -1 written at offset 2 reads as 65535, so the parts are unsigned.
                    Assert.Equal("65535.2.3.4", v.ToString());
                    // Because the parts are unsigned, 65535.2.3.4 compares above 1.0.0.0.
                    Assert.True(v > one);
                }
            }
        }
    }
}
