/*
 * Checks that DateConverter turns a DateTime into day and month, 5 March 2012 as "05.03.", and
 * hands a string back unchanged.
 */
using System;
using FeedReader.Models;
using Xunit;

namespace FeedReader.Tests
{
    public class DateConverterTests
    {
        [Fact]
        public void ShowsDayAndMonthAndPassesStringsThrough()
        {
            var converter = new DateConverter();
            Assert.Equal("05.03.", converter.Convert(new DateTime(2012, 3, 5, 14, 7, 0), typeof(String), null, null));
            Assert.Equal("heute", converter.Convert("heute", typeof(String), null, null));
        }
    }
}
