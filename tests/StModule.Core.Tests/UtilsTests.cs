/*
 * Checks the extension helpers: JSON conversion, ToDictionary, the IsIn checks and LogEvent
 * formatting.
 */
using System;
using System.Collections;
using Xunit;

namespace StModule.Core.Tests
{
    public class UtilsTests
    {
        public class Point
        {
            public int X { get; set; }
            public string Name { get; set; }
        }

        [Fact]
        public void JsonRoundTripsAnObjectAndGivesDefaultForOtherText()
        {
            var point = new Point { X = 3, Name = "a" };
            // Output is compact, with properties in declaration order.
            Assert.Equal("{\"X\":3,\"Name\":\"a\"}", point.ToJson());
            var indented = point.ToJson(true);
            Assert.Contains("\n", indented);
            var back = indented.FromJson<Point>();
            Assert.Equal(3, back.X);
            Assert.Equal("a", back.Name);
            // Text that is not JSON gives null rather than an exception.
            Assert.Null("not json".FromJson<Point>());
            // A $type entry does not choose the created type, so the JSON cannot make FromJson
            // build a Point when object is asked for.
            Assert.IsNotType<Point>("{\"$type\":\"StModule.Core.Tests.UtilsTests+Point, StModule.Core.Tests\",\"X\":3}".FromJson<object>());
        }

        [Fact]
        public void ToDictionaryGivesPropertiesOrEntries()
        {
            var fields = new Point { X = 3, Name = "a" }.ToDictionary();
            Assert.Equal(3, fields["X"]);
            Assert.Equal("a", fields["Name"]);
            // For a dictionary, entries are used instead of properties, and the key 1 becomes the
            // string "1".
            var entries = ((object)new Hashtable { [1] = "one" }).ToDictionary();
            Assert.Equal("one", Assert.Single(entries).Value);
            Assert.True(entries.ContainsKey("1"));
        }

        [Fact]
        public void IsInIsCaseSensitiveAndIsInIgnoreCaseIsNot()
        {
            Assert.True("Ab".IsIn("x", "Ab"));
            Assert.False("ab".IsIn("x", "Ab"));
            Assert.True("ab".IsInIgnoreCase("x", "AB"));
            Assert.False("ab".IsInIgnoreCase("x"));
            // A null value or a null list throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => ((string)null).IsIn("a"));
            Assert.Throws<ArgumentNullException>(() => "a".IsInIgnoreCase(null));
        }

        [Fact]
        public void LogEventPrintsItsPartsAndTheExceptionType()
        {
            var logEvent = new LogEvent(new DateTime(2026, 1, 2, 3, 4, 5), LogLevel.Error, "t", "tg", "u", "msg", new ArgumentNullException());
            // The format is the timestamp with milliseconds, then level, source, target, user and
            // exception type name in brackets, then the message.
            Assert.Equal("2026-01-02 03:04:05.000 [Error][t][tg][u][ArgumentNullException]msg", logEvent.ToString());
        }
    }
}
