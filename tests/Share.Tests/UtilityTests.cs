using System;
using System.IO;
using Share;
using Xunit;

namespace Share.Tests
{
    public class XFileIOTests
    {
        [Fact]
        public void WriteThenReadGivesTheText()
        {
            string path = Path.GetTempFileName();
            XFileIO.WriteData(path, "abc");
            Assert.Equal("abc", XFileIO.ReadData(path));
        }
    }
}
