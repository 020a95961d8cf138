using System;
using System.Data;
using System.IO;
using Common;
using Share;
using Share.DS;
using Xunit;

namespace Share.Tests
{
    public class ShareDataTests
    {
        [Fact]
        public void UtilitiesCheckNumbersLogRunCommandsAndMarkInstances()
        {
            Assert.Equal(-12, ShareData.IsNumRegex("-12"));
            Assert.Equal(-1, ShareData.IsNumRegex("12a"));
            Assert.True(ShareData.IsNumeric("42"));
            Assert.False(ShareData.IsNumeric("4.2"));

            string log = Path.Combine(Path.GetTempPath(), Db.Id() + ".log");
            ShareData.LogEvent(log, "first");
            ShareData.WriteLog(log, "second");
            string text = File.ReadAllText(log);
            Assert.True(text.IndexOf("second") < text.IndexOf("first"));
            File.WriteAllBytes(log, new byte[5000000]);
            ShareData.LogEvent(log, "third");
            Assert.True(File.Exists(log + ".bak"));
            Assert.Contains("third", File.ReadAllText(log));

            Assert.Contains("hello share", ShareData.Cmd(new[] { "echo hello share" }));

            string mark = "share-" + Db.Id();
            Assert.False(ShareData.GetRunningProcessByMutex(mark));
            Assert.True(ShareData.GetRunningProcessByMutex(mark));
        }
    }
}
