using System;
using SOLVEREN;
using Xunit;

namespace Tests.SOLVEREN_
{
    public class TimeTests
    {
        static readonly DateTime Zero = new DateTime(1980, 1, 1);

        [Fact]
        public void NowAndLengthsRoundTrip()
        {
            EXOtime now = EXOtime.Now();
            DateTime back = now;
            Assert.True(Math.Abs((back - DateTime.Now).TotalSeconds) < 5);
            Assert.Equal(Zero.DayOfWeek, DayOfWeek.Tuesday);
            TimeSpan t = EXOtimeLength.Hour + EXOtimeLength.Minute;
            Assert.Equal(TimeSpan.FromSeconds(3660), t);
        }
    }
}
