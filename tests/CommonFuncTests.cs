/*
 * xUnit facts pin down CommonFunc helpers: overlapping substring counts, quoting with doubled
 * inner quotes, and CSV splitting that returns the field count, -1 on an odd quote count, or 0
 * when the split throws.
 */
namespace WindowsFormsApplication1
{
    using Xunit;

    public class CommonFuncTests
    {
        [Fact]
        public void my_Count_String_CountsOverlappingHits()
        {
            // "aaa" holds "aa" at offsets 0 and 1, so the count is 2.
            Assert.Equal(2, CommonFunc.my_Count_String("aaa", "aa"));
        }

        [Fact]
        public void my_Enclose_Double_Quotes_DoublesInnerQuotes()
        {
            Assert.Equal("\"say \"\"hi\"\"\"", CommonFunc.my_Enclose_Double_Quotes("say \"hi\""));
        }

        [Fact]
        public void my_csv_to_array_buff_SplitsQuotedFieldsAndDropsLineEnd()
        {
            string[] o_csv_buff = null;
            Assert.Equal(3, CommonFunc.my_csv_to_array_buff("name,\"Smith, John\",\"said \"\"hi\"\"\"\r\n", ref o_csv_buff));
            Assert.Equal(new[] { "name", "Smith, John", "said \"hi\"" }, o_csv_buff);
            // Two quotes in all make the count even, so the line is accepted and each quote comes
            // back as a literal character.
            Assert.Equal(3, CommonFunc.my_csv_to_array_buff("x\"y,\",z", ref o_csv_buff));
            Assert.Equal(new[] { "x\"y", "\"", "z" }, o_csv_buff);
        }

        [Fact]
        public void my_csv_to_array_buff_OddQuotesGiveMinusOneAndThrowGivesZero()
        {
            string[] o_csv_buff = { "kept" };
            string[] my_before = o_csv_buff;
            Assert.Equal(-1, CommonFunc.my_csv_to_array_buff("a\"b", ref o_csv_buff));
            // Assert.Same checks the reference, so a rejected line leaves the caller's own array
            // in place.
            Assert.Same(my_before, o_csv_buff);
            Assert.Equal(0, CommonFunc.my_csv_to_array_buff(null, ref o_csv_buff));
            Assert.Same(my_before, o_csv_buff);
        }
    }
}
