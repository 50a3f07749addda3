/*
 * Tests the TokenLists splitters: comma lists, lists with a chosen separator, text split into
 * lines, and a compound variable name split into parallel lists of component names and index
 * texts. Every splitter returns a StringCollection, and Items turns it into an array for
 * Assert.Equal.
 */
using System.Collections.Specialized;
using System.Linq;
using SOLVEREN.EXOintp1;
using Xunit;

namespace Tests.Interpreter
{
    public class TokenTests
    {
        static string[] Items(StringCollection c) => c.Cast<string>().ToArray();

        /// <summary>Lists, lines and a compound variable name split into their parts.</summary>
        [Fact]
        public void TokenListsSplitTheirText()
        {
            // Commas inside parentheses do not split an item. Spaces around an item are trimmed,
            // while spaces inside it ("Zone 1") are kept.
            Assert.Equal(new[] { "Setup.dpe", "Alarm.dpe(Zone 1)", "WriteSettInd(5,12)" },
                Items(TokenLists.TokenizeCommaList("Setup.dpe, Alarm.dpe(Zone 1) ,WriteSettInd(5,12)", 0)));
            // With ';' as the separator the space in "a b" is kept.
            Assert.Equal(new[] { "a b", "c" }, Items(TokenLists.TokenizeString("a b;c", ';', 0)));
            // Both "\r\n" and "\n" end a line, the empty middle line stays as "", and the final
            // newline adds no extra item.
            Assert.Equal(new[] { "one", "", "three" }, Items(TokenLists.TokenizeLines("one\r\n\nthree\n", 0)));

            StringCollection comp = null, idx = null;
            // comp and idx run in parallel: "Ctrl" has no parentheses and so gets "" in idx, and
            // the spaces inside "( 1,2 )" are trimmed.
            Assert.True(TokenLists.TokenizeSOLVEREN4Variable("Ctrl.Var(3).A( 1,2 )", ref comp, ref idx, 0));
            Assert.Equal(new[] { "Ctrl", "Var", "A" }, Items(comp));
            Assert.Equal(new[] { "", "3", "1,2" }, Items(idx));
        }

        /// <summary>Quoted items keep separators and lose their quotes; empty items count; broken names fail.</summary>
        [Fact]
        public void QuotedEmptyAndBrokenItems()
        {
            // Quotes keep ", " inside one item, a doubled quote inside quotes becomes a single
            // quote, and the empty items between commas and after the trailing comma are counted.
            Assert.Equal(new[] { "a, b", "", "say \"hi\"", "" }, Items(TokenLists.TokenizeCommaList("\"a, b\",, \"say \"\"hi\"\"\",", 0)));
            // A lone comma gives two empty items, while an empty text gives none.
            Assert.Equal(new[] { "", "" }, Items(TokenLists.TokenizeCommaList(",", 0)));
            Assert.Empty(TokenLists.TokenizeCommaList("", 0));

            StringCollection comp = null, idx = null;
            // An empty name and a parenthesis that is never closed both make the split return
            // false.
            foreach (string bad in new[] { "", "A(1" })
                Assert.False(TokenLists.TokenizeSOLVEREN4Variable(bad, ref comp, ref idx, 0));
        }
    }
}
