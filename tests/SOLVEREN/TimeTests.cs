/*
 * Tests EXOtime and EXOtimeLength. Current time matches the system clock within 5 s, conversions
 * round to whole seconds, and times before Zero are refused. Lengths counted in months cannot
 * become a TimeSpan or be mixed with second lengths, and comparisons follow the length.
 */
using System;
using SOLVEREN;
using Xunit;

namespace Tests.SOLVEREN_
{
    public class TimeTests
    {
        /// <summary>
        /// Zero is the earliest time EXOtime accepts: a value 2 s before it throws.
        /// </summary>
        static readonly DateTime Zero = new DateTime(1980, 1, 1);

        [Fact]
        public void NowAndLengthsWork()
        {
            DateTime now = EXOtime.Now();
            Assert.True(Math.Abs((now - DateTime.Now).TotalSeconds) < 5);
            Assert.True(Math.Abs((EXOtime.NowUTC().ToDateTime() - DateTime.UtcNow).TotalSeconds) < 5);
            Assert.Equal(DayOfWeek.Tuesday, EXOtime.RefTuesday.ToDateTime().DayOfWeek);
            TimeSpan t = EXOtimeLength.Hour + EXOtimeLength.Minute - EXOtimeLength.Second;
            Assert.Equal(TimeSpan.FromSeconds(3659), t);
        }

        [Fact]
        public void ConversionsRoundAndCheckTheRange()
        {
            // 1.5 s rounds up to 2 and 1.4 s rounds down to 1.
            Assert.Equal(2u, new EXOtime(Zero.AddSeconds(1.5)).GetTidSA_UINT32());
            Assert.Equal(1u, new EXOtime(Zero.AddSeconds(1.4)).GetTidSA_UINT32());
            Assert.Throws<EXOtime.TimeException>(() => new EXOtime(Zero.AddSeconds(-2)));
            Assert.Equal(TimeSpan.FromSeconds(2), (TimeSpan)new EXOtimeLength(TimeSpan.FromSeconds(1.8)));
            Assert.Equal(TimeSpan.FromSeconds(1), (TimeSpan)new EXOtimeLength(TimeSpan.FromSeconds(1.7)));
            // A month length, and Invalid, throw TimeException when cast to TimeSpan.
            Assert.Throws<EXOtime.TimeException>(() => (TimeSpan)EXOtimeLength.Month);
            Assert.Throws<EXOtime.TimeException>(() => (TimeSpan)EXOtimeLength.Invalid);
        }

        [Fact]
        public void MonthArithmeticAndInvalidOperands()
        {
            // Month plus Year and Year minus Month stay month lengths, given here as raw
            // constructor values.
            Assert.Equal(new EXOtimeLength(1342177293u), EXOtimeLength.Month + EXOtimeLength.Year);
            Assert.Equal(new EXOtimeLength(1342177291u), EXOtimeLength.Year - EXOtimeLength.Month);
            // Adding a second length to a month length gives an invalid length instead of
            // throwing; comparing the two, below, throws.
            Assert.False((EXOtimeLength.Month + EXOtimeLength.Second).IsValid());
            Assert.False((EXOtimeLength.Invalid + EXOtimeLength.Second).IsValid());
            // Zero plus Month is a month length, not a second length.
            Assert.True((new EXOtimeLength(0u) + EXOtimeLength.Month).IsMonths());
        }

        [Fact]
        public void LengthsCompare()
        {
            Assert.True(EXOtimeLength.Minute < EXOtimeLength.Hour);
            Assert.False(EXOtimeLength.Hour < EXOtimeLength.Hour);
            Assert.True(EXOtimeLength.Hour <= EXOtimeLength.Hour);
            Assert.True(EXOtimeLength.Day > EXOtimeLength.Hour);
            Assert.True(EXOtimeLength.Year >= EXOtimeLength.Month);
            // The negated Year is less than Month, so negation gives a signed length.
            Assert.True(-EXOtimeLength.Year < EXOtimeLength.Month);
            Assert.Throws<EXOtime.TimeException>(() => EXOtimeLength.Month < EXOtimeLength.Second);
            Assert.Throws<EXOtime.TimeException>(() => EXOtimeLength.Invalid <= EXOtimeLength.Second);
        }
    }
}
