/*
 * Pins the behaviour of DData that the server relies on: lenient type conversion in queries, JSON
 * nested in objects, lists and strings, JSON output in insertion order, URL and form output, and
 * the read-only shared Empty instance.
 */
using System.Collections.Generic;
using ETModel;
using Xunit;

namespace Server.Tests
{
    public class DDataTests
    {
        [Fact]
        public void QueriesConvertLeniently()
        {
            // "big" is 2^53 + 1, which a double cannot hold exactly, so QueryLong must read the
            // string without losing the last digit.
            var d = new DData("n", "12", "f", 1.5, "big", "9007199254740993", "s", 42, "b", "true", "t", true);
            Assert.Equal(12, d.QueryInt("n"));
            Assert.Equal(7, d.QueryInt("missing", 7));
            Assert.Equal(9007199254740993L, d.QueryLong("big"));
            // A float read as an int is truncated: 1.5 gives 1.
            Assert.Equal(1, d.QueryInt("f"));
            Assert.Equal(1.5f, d.QueryFloat("f", 0));
            Assert.Equal("42", d.QueryString("s"));
            Assert.Equal("true", d.QueryString("t"));
            Assert.Equal("dflt", d.QueryString("missing", "dflt"));
            Assert.True(d.QueryBoolean("b"));
            // A non-zero number reads as true.
            Assert.True(d.QueryBoolean("s"));
            Assert.False(d.QueryBoolean("missing"));
            // A missing key with no default gives 0.
            Assert.Equal(0, d.QueryInt("t2"));
        }

        private enum Kind { None, Tower }

        [Fact]
        public void NestedDataAndEnums()
        {
            // "j" holds JSON inside a string, and "i" gives an enum as its number.
            var d = DData.RestoreJson("{\"o\":{\"a\":1},\"l\":[{\"first\":true},{\"x\":2}],\"j\":\"{\\\"b\\\":2}\",\"e\":\"Tower\",\"i\":1}");
            Assert.Equal(1, d.QueryData("o").QueryInt("a"));
            // QueryData on a list returns its first element.
            Assert.True(d.QueryData("l").QueryBoolean("first"));
            Assert.Equal(2, d.QueryData("j").QueryInt("b"));
            Assert.Null(d.QueryData("missing"));
            Assert.Equal(Kind.Tower, d.QueryEnum<Kind>("e"));
            Assert.Equal(Kind.Tower, d.QueryEnum<Kind>("i"));
        }

        [Fact]
        public void JsonRoundTripKeepsNestingAndOrder()
        {
            var d = new DData("z", 1, "a", new DData("x", "y"), "l", new List<object> { 1, "two" });
            // Keys keep insertion order, so "z" stays ahead of "a".
            Assert.Equal("{\"z\":1,\"a\":{\"x\":\"y\"},\"l\":[1,\"two\"]}", d.ToString());
            var back = new DData(d.ToJson());
            Assert.Equal(d.ToString(), back.ToString());
            Assert.IsType<DData>(back["a"]);
        }

        [Fact]
        public void HttpFormsAndTheSharedEmpty()
        {
            var d = new DData("b", "x y", "a", 2);
            // ToHttpParam leaves "x y" as is, while BuildHttpUrl encodes it as "x+y" and appends
            // after the existing query with "&".
            Assert.Equal("b=x y&a=2", d.ToHttpParam());
            Assert.Equal("http://h/p?q=1&b=x+y&a=2", d.BuildHttpUrl("http://h/p?q=1"));
            // Empty is shared, so writing to it throws instead of changing every user's copy.
            Assert.Throws<System.InvalidOperationException>(() => DData.Empty.Set("k", 1));
            Assert.Empty(DData.Empty);
        }
    }
}
