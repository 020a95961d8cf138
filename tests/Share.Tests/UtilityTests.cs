/*
 * xUnit tests that pin the behaviour of the SHARE utility layer: text file reading and writing
 * with encoding detection, XML round trips through MidProcess, the XML shape of the message
 * envelopes, settings loading in the two agent classes, error log writing, file ordering and
 * status code descriptions. Most tests work in a fresh folder from Scratch, so no two tests share
 * files. The error log tests that use the shared ErrLog folder under the current directory keep
 * apart by putting a new GUID in each file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using SHARE.BASEOBJECT;
using SHARE.BRAVEVIA;
using SHARE.ERRORLOG;
using SHARE.Utility;
using SHARE.Utility.Satus;
using Share;
using Xunit;

namespace Share.Tests
{
    // A new empty folder under the test output for each call; its path ends with a separator, as
    // the agents join paths by plain concatenation.
    internal static class Scratch
    {
        public static string Folder()
        {
            // Format "N" gives 32 hex digits without hyphens, so the folder name is safe in any
            // path. Appending the separator lets callers write Folder() + "name".
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scratch", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            // CreateDirectory also creates the intermediate "scratch" folder on first use.
            Directory.CreateDirectory(path);
            return path;
        }
    }

    public class XFileIOTests
    {
        [Fact]
        public void WriteThenReadGivesTheText()
        {
            // GetTempFileName already creates an empty file, so WriteData writes into an existing
            // file here.
            string path = Path.GetTempFileName();
            XFileIO.WriteData(path, "abc");
            Assert.Equal("abc", XFileIO.ReadData(path));
        }

        [Fact]
        public void ReadFindsTheEncodingFromTheByteOrderMark()
        {
            string path = Scratch.Folder() + "utf8.txt";
            // UTF8Encoding(true) writes a byte order mark, which ReadData with detection on is
            // expected to honour.
            File.WriteAllText(path, "中文 text", new UTF8Encoding(true));
            Assert.Equal("中文 text", XFileIO.ReadData(path, true));
        }

        [Fact]
        public void ReadWithDetectionOfAFileWithoutAMarkUsesTheDefaultEncoding()
        {
            string path = Scratch.Folder() + "nomark.txt";
            // These bytes carry no mark, so detection has nothing to find. The test passes only if
            // ReadData falls back to the same encoding as Encoding.Default.
            File.WriteAllBytes(path, Encoding.Default.GetBytes("中文 text"));
            Assert.Equal("中文 text", XFileIO.ReadData(path, true));
        }

        [Fact]
        public void ReadWithoutDetectionUsesTheDefaultEncoding()
        {
            string path = Scratch.Folder() + "plain.txt";
            File.WriteAllBytes(path, Encoding.Default.GetBytes("中文"));
            Assert.Equal("中文", XFileIO.ReadData(path, false));
        }
    }

    public class MidProcessTests
    {
        /// <summary>
        /// The constructor argument ends up in WHO, as the round trip test below checks.
        /// </summary>
        private static ResultDetailsCS Sample()
        {
            ResultDetailsCS status = new ResultDetailsCS("batch");
            status.STATE = "0000";
            return status;
        }

        [Fact]
        public void ObjectBecomesUtf8XmlWithoutTheSchemaDeclarations()
        {
            string xml = MidProcess.GenXmlStringFromXMLObject(Sample());
            Assert.Contains("encoding=\"utf-8\"", xml);
            // The exact element text is asserted, empty namespace declaration included, so any
            // change in how members are namespaced breaks this line.
            Assert.Contains("<STATE xmlns=\"\">0000</STATE>", xml);
            // xsi and xsd are the prefixes XmlSerializer declares by default; the output is
            // expected to leave them out.
            Assert.DoesNotContain("xmlns:xsi", xml);
            Assert.DoesNotContain("xmlns:xsd", xml);
        }

        [Fact]
        public void XmlStringBecomesAnObjectByTypeOrByName()
        {
            string xml = MidProcess.GenXmlStringFromXMLObject(Sample());
            Assert.Equal("batch", ((ResultDetailsCS)MidProcess.GenObjectFromXMLString(xml, typeof(ResultDetailsCS))).WHO);
            // This overload takes the type as an assembly-qualified name string rather than a
            // Type.
            object byName = MidProcess.Request.DeserializeToClassFromXMLString(xml, typeof(ResultDetailsCS).AssemblyQualifiedName);
            Assert.Equal("0000", ((ResultDetailsCS)byName).STATE);
        }

        [Fact]
        public void ObjectWrittenToAFileReadsBack()
        {
            string path = Scratch.Folder() + "status.xml";
            MidProcess.Request.WriteObjectToXmlFile(Sample(), path);
            Assert.Equal("batch", ((ResultDetailsCS)MidProcess.GenObjectFromXMLFile(path, typeof(ResultDetailsCS))).WHO);
            // Reading the file back as a string must keep the WHO value set by Sample.
            Assert.Contains("<WHO xmlns=\"\">batch</WHO>", MidProcess.GenXmlStringFromXMLFile(path, typeof(ResultDetailsCS)));
        }

        [Fact]
        public void ResponseWritesTheObjectToAFile()
        {
            string path = Scratch.Folder() + "status.xml";
            MidProcess.Response.WriteObjectToXmlFile(Sample(), path);
            Assert.Equal("0000", ((ResultDetailsCS)MidProcess.GenObjectFromXMLFile(path, typeof(ResultDetailsCS))).STATE);
        }
    }

    public class MessageShapeTests
    {
        [Fact]
        public void MSMQMessageCarriesInfoParametersAndNote()
        {
            MSMQMessage message = new MSMQMessage();
            message.INFO.Add(new MSMQINFO { App = "Share", DLL_NAME = "Share.dll", METHODNAME = "Run" });
            message.PARMS.PARINFOLIST.Add(new MSMQPARMSAdd("1", "003", "id", "42"));
            message.NOTE = "n";
            string xml = MidProcess.GenXmlStringFromXMLObject(message);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            // The root element must sit in the SHARE.BRAVEVIA namespace.
            Assert.Equal("SHARE.BRAVEVIA", doc.DocumentElement.NamespaceURI);
            // local-name() matches PARINNO in whatever namespace it has. The unprefixed "value"
            // step only matches an element in no namespace, so the query also fixes that value is
            // unqualified.
            Assert.Equal("42", doc.SelectSingleNode("//*[local-name()='PARINNO']/value").InnerText);
            MSMQMessage back = (MSMQMessage)MidProcess.GenObjectFromXMLString(xml, typeof(MSMQMessage));
            Assert.Equal("Run", ((MSMQINFO)back.INFO[0]).METHODNAME);
            Assert.Equal("42", ((MSMQPARMSAdd)back.PARMS.PARINFOLIST[0]).value);
            Assert.Equal("n", back.NOTE);
        }

        [Fact]
        public void NfoepcCarriesItsParametersAsAJob()
        {
            nfoepc envelope = new nfoepc();
            envelope.PARMS.PARINFOLIST.Add(new MSMQPARMSAdd().SetMSMQPARMSAdd("1", "001", "n", "7"));
            string xml = MidProcess.GenXmlStringFromXMLObject(envelope);
            // The job element must appear with no attributes, since the literal "<job>" is
            // searched for.
            Assert.Contains("<job>", xml);
            nfoepc back = (nfoepc)MidProcess.GenObjectFromXMLString(xml, typeof(nfoepc));
            Assert.Equal("n", ((MSMQPARMSAdd)back.PARMS.PARINFOLIST[0]).key);
        }

        [Fact]
        public void ResultDetailsInfoIsStampedWithTheTime()
        {
            ResultDetailsCS status = new ResultDetailsCS();
            status.SetResultDetailsCSOwner("batch");
            status.SetResultDetailsCSInfo("9999", "load", "Run", "no file", "details");
            Assert.Equal("batch", status.WHO);
            Assert.Equal("no file", status.WHY);
            // WHEN must be a string DateTime.Parse accepts and must lie within one minute of now.
            Assert.True(Math.Abs((DateTime.Parse(status.WHEN) - DateTime.Now).TotalMinutes) < 1);
        }
    }

    public class SettingsTests
    {
        private static string ConfigFile(string body)
        {
            string path = Scratch.Folder() + "dll.config";
            File.WriteAllText(path, body);
            return path;
        }

        /// <summary>
        /// The element names, including Moudule, must match what Config reads, or the module rows
        /// come back empty.
        /// </summary>
        private const string ModuleFile = "<Config><Moudule><Name>billing</Name><appSettings>" +
            "<add key=\"Server\" value=\"fs01\" /><add key=\"Mode\" value=\"batch\" /></appSettings></Moudule></Config>";

        [Fact]
        public void ConfigReadsModulesWithTheirSettings()
        {
            Config config = new Config();
            config.ReadXml(ConfigFile(ModuleFile));
            Assert.Equal("billing", config.Moudule[0].Name);
            // Both add entries of the single appSettings block are reached through the first
            // module's first appSettings row.
            Assert.Equal(2, config.Moudule[0].GetappSettingsRows()[0].GetaddRows().Length);
        }

        [Fact]
        public void BaseDLLAgentLoadsAndReadsSettings()
        {
            BaseDLLAgent agent = new BaseDLLAgent();
            Assert.Equal(ConmmonStatus.SUCCESS, agent.InitProperty(ConfigFile(ModuleFile)));
            Assert.Equal("fs01", agent.GetPropertyStr("Server"));
            Assert.True(agent.PropertyKeyIsContains("Mode"));
            // A missing key gives an empty string from GetPropertyStr but null from GetProperty.
            Assert.Equal("", agent.GetPropertyStr("Missing"));
            Assert.Null(agent.GetProperty("Missing"));
        }

        [Fact]
        public void BaseDLLAgentAnswersErrorForARepeatedKeyOrAMissingFile()
        {
            BaseDLLAgent agent = new BaseDLLAgent();
            string path = ConfigFile(ModuleFile);
            agent.InitProperty(path);
            Assert.Equal(ConmmonStatus.ERROR, agent.InitProperty(path));
            // A file that does not exist gives the same ERROR code as a repeated key.
            Assert.Equal(ConmmonStatus.ERROR, new BaseDLLAgent().InitProperty(path + ".missing"));
        }

        [Fact]
        public void BaseDLLAgentKeepsDataFields()
        {
            BaseDLLAgent agent = new BaseDLLAgent();
            agent.InitDataFields("amount", 12);
            Assert.Equal(12, agent.GetDataFields("amount"));
            // Reading a data field that was never set gives null.
            Assert.Null(agent.GetDataFields("other"));
        }

        [Fact]
        public void BaseDLLAgentGivesItsStatusAsXml()
        {
            BaseDLLAgent agent = new BaseDLLAgent();
            // The test expects ConmmonStatus.ERROR to appear as the text 9999 in STATE.
            agent.ResultDetailsCS.SetResultDetailsCSInfo(ConmmonStatus.ERROR, "load", "Run", "no file", "");
            string xml = agent.ReturnResultDetailsCSXML();
            Assert.Contains("<STATE xmlns=\"\">9999</STATE>", xml);
            Assert.DoesNotContain("xmlns:xsi", xml);
        }

        [Fact]
        public void BaseAgentLoadsSettingsAndGivesItsStatusAsXml()
        {
            BaseAgent agent = new BaseAgent();
            agent.InitProperty(ConfigFile(ModuleFile));
            Assert.Equal("batch", agent.GetPropertyStr("Mode"));
            agent.InitDataFields("amount", 12);
            Assert.Equal(12, agent.GetDataFields("amount"));
            agent.ResultDetailsCS.STATE = "0000";
            Assert.Contains("<STATE xmlns=\"\">0000</STATE>", agent.ReturnResultDetailsCSXML());
        }

        [Fact]
        public void BaseAgentThrowsOnARepeatedKey()
        {
            BaseAgent agent = new BaseAgent();
            string path = ConfigFile(ModuleFile);
            agent.InitProperty(path);
            // The same repeated-key input that BaseDLLAgent turns into ERROR makes BaseAgent throw
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => agent.InitProperty(path));
        }
    }

    public class ErrorLogAgentTests
    {
        [Fact]
        public void FileNumbersFollowOneAnother()
        {
            // GetFileNO returns a numeric string, and two calls in a row differ by one. For
            // example 1001 is followed by 1002.
            int first = int.Parse(ErrorLogAgent.GetFileNO());
            Assert.Equal(first + 1, int.Parse(ErrorLogAgent.GetFileNO()));
            Assert.InRange(first, 1001, 9990);
        }

        [Fact]
        public void LogsGoToTheConfiguredFolder()
        {
            // A new GUID keeps these file names apart from files left by earlier runs in the
            // shared ErrLog folder.
            string name = Guid.NewGuid().ToString("N");
            ErrorLogAgent.WriteFileByException(new InvalidOperationException("disk full"), "ex" + name);
            ErrorLogAgent.WriteLogFileByErroMessage("no rows", name);
            string folder = Path.Combine(Directory.GetCurrentDirectory(), "ErrLog");
            // The log file name starts with the given name and ends in .txt, and its whole content
            // is the exception message.
            Assert.Equal("disk full", File.ReadAllText(Directory.GetFiles(folder, "ex" + name + "*.txt")[0]));
            Assert.Equal("no rows", File.ReadAllText(Directory.GetFiles(folder, name + "*.txt")[0]));
        }

        [Fact]
        public void EachMessageOfAClassIsKept()
        {
            string name = Guid.NewGuid().ToString("N");
            ErrorLogAgent.WriteLogFileByErroMessage("no rows", name);
            ErrorLogAgent.WriteLogFileByErroMessage("timed out", name);
            // Two messages under one name must give two files, not one appended file. Sorting the
            // texts removes any dependence on the order GetFiles returns them in.
            string[] texts = Array.ConvertAll(Directory.GetFiles(Path.Combine(Directory.GetCurrentDirectory(), "ErrLog"), name + "*.txt"), File.ReadAllText);
            Array.Sort(texts);
            Assert.Equal(new[] { "no rows", "timed out" }, texts);
        }

        [Fact]
        public void LogsGoToAGivenFolder()
        {
            // The logs subfolder is not created by the test, so the calls below must create it
            // before writing.
            string folder = Scratch.Folder() + "logs/";
            ErrorLogAgent.WriteLogFileByException("timed", folder, "job");
            // WriteFile keeps the given file name exactly, with no added number or .txt.
            ErrorLogAgent.WriteFile("plain", folder, "job.log");
            Assert.Equal("timed", File.ReadAllText(Directory.GetFiles(folder, "job*.txt")[0]));
            Assert.Equal("plain", File.ReadAllText(folder + "job.log"));
        }

        [Fact]
        public void WritesInAGivenEncodingAndOverwritesOnlyWhenAsked()
        {
            string folder = Scratch.Folder();
            Encoding big5 = Encoding.GetEncoding("big5");
            Assert.True(ErrorLogAgent.WriteFileFunctionByTextEncoding(folder, "a.txt", "中文", big5));
            Assert.False(ErrorLogAgent.WriteFileFunctionByTextEncoding(folder, "a.txt", "again", big5));
            Assert.Equal(big5.GetBytes("中文"), File.ReadAllBytes(folder + "a.txt"));
            Assert.True(ErrorLogAgent.WriteFileFunctionOverWriteByTextEncoding(folder, "a.txt", "new", big5));
            // "new" is plain ASCII, so it reads back the same whatever encoding ReadAllText
            // assumes.
            Assert.Equal("new", File.ReadAllText(folder + "a.txt"));
        }

        [Fact]
        public void WritesAFileOnceWithOrWithoutTheTime()
        {
            string folder = Scratch.Folder();
            ErrorLogAgent.WriteFileFunction(folder + "a.txt", "first");
            // The folder-plus-name overload also refuses to overwrite, so "second" is dropped.
            ErrorLogAgent.WriteFileFunction(folder, "a.txt", "second");
            ErrorLogAgent.WriteFileWithTimeFunction(folder, "b.txt", "body");
            Assert.Equal("first", File.ReadAllText(folder + "a.txt"));
            // The timed write puts the time on the first line and the body on the second.
            string[] timed = File.ReadAllLines(folder + "b.txt");
            Assert.True(Math.Abs((DateTime.Parse(timed[0]) - DateTime.Now).TotalMinutes) < 1);
            Assert.Equal("body", timed[1]);
            ErrorLogAgent.OverWriteFileWithTimeFunction(folder + "a.txt", "third");
            // After the overwrite, the whole content must equal "third".
            Assert.Equal("third", File.ReadAllText(folder + "a.txt"));
        }
    }

    public class FileSortTests
    {
        [Fact]
        public void FilesComeOldestFirst()
        {
            string folder = Scratch.Folder();
            File.WriteAllText(folder + "a.txt", "");
            File.WriteAllText(folder + "b.txt", "");
            // b.txt gets an older write time than a.txt, so the order checked below follows write
            // time and not name.
            File.SetLastWriteTime(folder + "b.txt", new DateTime(2000, 1, 1));
            FileInfo[] files = new FileSort().GetFiles(folder);
            Assert.Equal(new[] { "b.txt", "a.txt" }, Array.ConvertAll(files, f => f.Name));
        }
    }

    public class StatusCodeTests
    {
        [Fact]
        public void CommonCodesHaveDescriptions()
        {
            Assert.NotEqual("", ConmmonStatus.GetDesc(ConmmonStatus.QUEUE_NOT_EXIST));
            // Unknown codes give an empty description rather than an exception.
            Assert.Equal("", ConmmonStatus.GetDesc("1234"));
            Assert.NotEqual("", SalarySatus.GetDescStr(SalarySatus.NOAnyRecord));
            Assert.Equal("", SalarySatus.GetDescStr("1234"));
        }

        [Fact]
        public void EachStatusClassDescribesItsError()
        {
            string error = ConmmonStatus.GetDesc(ConmmonStatus.ERROR);
            // Every status class listed shares ConmmonStatus's description for its Error code.
            Assert.Equal(error, BankInfoSatus.GetDesc(BankInfoSatus.Error));
            Assert.Equal(error, DailyBankInfoSatus.GetDesc(DailyBankInfoSatus.Error));
            Assert.Equal(error, LSDBSatus.GetDesc(LSDBSatus.Error));
            Assert.Equal(error, MailSatus.GetDesc(MailSatus.Error));
            Assert.Equal(error, DailyCheckBillingFaxAndSendMailStatus.GetDesc(DailyCheckBillingFaxAndSendMailStatus.Error));
            Assert.Equal(error, DailyCheckAndSendLoanOverTimeNotifyMailStatus.GetDesc(DailyCheckAndSendLoanOverTimeNotifyMailStatus.Error));
            // MailSatus.Success has no description text.
            Assert.Equal("", MailSatus.GetDesc(MailSatus.Success));
        }

        [Fact]
        public void ChequeStatusesHaveTheirOwnTexts()
        {
            string[] codes = { "01", "02", "03", "04", "99", "05" };
            string[] texts = Array.ConvertAll(codes, DailyCheckAndUpdateBillingCheckDataStatus.GetCK_STATUSStr);
            // All six cheque codes map to different texts.
            Assert.Equal(codes.Length, new HashSet<string>(texts).Count);
            // Both cheque status classes give the same text for each code, in the same order.
            Assert.Equal(texts, Array.ConvertAll(codes, DailyCheckAndUpdateBillingDataToHasSolvedBatchStatus.GetCK_STATUSStr));
        }
    }
}
