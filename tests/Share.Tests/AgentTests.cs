/*
 * Exercises the SHARE.AGENT helpers through their public static and instance methods: HTML table
 * scraping into text and DataSets, picture marking, cutting and resizing with System.Drawing, NPOI
 * workbook reading and writing, in-memory table joins with XML persistence, and SQL helpers aimed
 * at an unreachable server. File-based tests write their inputs into folders from Scratch.Folder()
 * and read the agents' outputs back with the same libraries to compare. The web test serves one
 * page from a loopback HttpListener. The SQL tests connect to loopback port 1 with a one-second
 * timeout, so every connection fails fast and the tests check the error the agents report instead
 * of data.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SHARE.AGENT;
using SHARE.Utility.Data;
using SHARE.Utility.Satus;
using Xunit;

namespace Share.Tests
{
    /// <summary>
    /// Each test writes a small HTML page to disk and hands its path to the agent, except the last,
    /// which serves the page over HTTP.
    /// </summary>
    public class HtmlAgilityPackAgentTests
    {
        /// <summary>
        /// Wraps the fragment in html and body tags so the agent always gets a whole document, and
        /// returns the file path, which is what the agent methods take.
        /// </summary>
        private static string Page(string body)
        {
            string path = Scratch.Folder() + "page.html";
            File.WriteAllText(path, "<html><body>" + body + "</body></html>");
            return path;
        }

        /// <summary>
        /// The first table has a two-cell header row and a three-cell data row, so the loaded table
        /// needs three columns. The escaped ampersand checks entity decoding and the padded number
        /// checks trimming; the second table checks that each table is loaded separately.
        /// </summary>
        private const string Tables = "<table><tr><th>Name</th><th>Shares</th></tr><tr><td>A &amp; B</td><td> 10 </td><td>x</td></tr></table>" +
            "<table><tr><td>second</td></tr></table>";

        [Fact]
        public void GetDataListsEveryCell()
        {
            string listing = new HtmlAgilityPackAgent().GetData(Page(Tables));
            // The listing counts both tables and both rows of the first, and numbers cells from 1,
            // so the third cell of a row shows as 3.
            Assert.Contains("Found: table 2", listing);
            Assert.Contains("row: 2", listing);
            Assert.Contains("[ 3 cell: x]", listing);
        }

        [Fact]
        public void GetMSDataSetLoadsEachTable()
        {
            DataSet ds = null;
            StringWriter sw = new StringWriter();
            string err = "";
            Assert.True(new HtmlAgilityPackAgent().GetMSDataSet(Page(Tables), ref ds, ref sw, ref err));
            // Tables are named A1, A2 in page order and columns A1_1, A1_2 and so on. The header
            // row is loaded as row 0, which puts the first data row at index 1.
            Assert.Equal("A & B", ds.Tables["A1"].Rows[1]["A1_1"]);
            Assert.Equal("10", ds.Tables["A1"].Rows[1]["A1_2"]);
            Assert.Equal(3, ds.Tables["A1"].Columns.Count);
            Assert.Equal("second", ds.Tables["A2"].Rows[0][0]);
        }

        [Fact]
        public void GetMSDataSetFailsOnAPageWithoutTables()
        {
            DataSet ds = null;
            StringWriter sw = new StringWriter();
            string err = "";
            // A page with no table makes the call return false and leaves a message in err rather
            // than throwing.
            Assert.False(new HtmlAgilityPackAgent().GetMSDataSet(Page("<p>none</p>"), ref ds, ref sw, ref err));
            Assert.NotEqual("", err);
        }

        [Fact]
        public void GetDataOrgJoinsTheCellsOfTheFirstTable()
        {
            // Upper-case tags are accepted and only the first table is read; the expected text is
            // 1 followed by the cell texts of both rows in document order, with no separators.
            Assert.Equal("1abc", new HtmlAgilityPackAgent().GetDataOrg(Page("<TABLE><TR><TD>a</TD><TD>b</TD></TR><TR><TD>c</TD></TR></TABLE>")));
        }

        [Fact]
        public void GetDataOrgFetchesAWebAddress()
        {
            // Binding to port 0 makes the system pick a free port, which is read back and released
            // so the HttpListener can take it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add(url);
                server.Start();
                // Serves exactly one request on a pool thread; GetContext blocks until the agent
                // connects, and whatever path is asked for gets the same one-table page.
                Task.Run(() =>
                {
                    HttpListenerResponse response = server.GetContext().Response;
                    byte[] page = Encoding.UTF8.GetBytes("<html><body><table><tr><td>a</td><td>b</td></tr></table></body></html>");
                    response.OutputStream.Write(page, 0, page.Length);
                    response.Close();
                });
                // The agent gets a full URL, not a file path; disposing the listener at the end of
                // the using block stops it.
                Assert.Equal("1ab", new HtmlAgilityPackAgent().GetDataOrg(url + "page.html"));
            }
        }
    }

    /// <summary>
    /// Every picture is made and checked in scratch folders; pixel colours are compared with ToArgb
    /// because Color equality also compares names.
    /// </summary>
    public class ImageAgentTests
    {
        // A picture of one colour, saved as PNG unless another format is given.
        private static void Picture(string path, Color color, int width = 40, int height = 20, ImageFormat format = null)
        {
            // Defaults give a 40 by 20 picture, so the tests can probe pixels such as (30, 15) and
            // (9, 7).
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(color);
                bitmap.Save(path, format ?? ImageFormat.Png);
            }
        }

        /// <summary>
        /// Opens the file, reads one pixel and disposes the bitmap at once, so the file is not kept
        /// locked for later saves to the same folder.
        /// </summary>
        private static Color PixelOf(string path, int x, int y)
        {
            using (Bitmap bitmap = new Bitmap(path))
                return bitmap.GetPixel(x, y);
        }

        [Fact]
        public void AddTextToImgGivesTheMarkedPictureAsJpeg()
        {
            string folder = Scratch.Folder();
            Picture(folder + "org.png", Color.White);
            // The returned bytes must decode as JPEG whatever extension the saved file has, and
            // keep the source width of 40.
            byte[] jpeg = ImageAgent.AddTextToImg(folder + "org.png", folder + "new.png", "PAID", "DejaVu Sans", 10);
            using (Image marked = Image.FromStream(new MemoryStream(jpeg)))
            {
                Assert.Equal(ImageFormat.Jpeg, marked.RawFormat);
                Assert.Equal(40, marked.Width);
            }
            Assert.True(File.Exists(folder + "new.png"));
        }

        [Fact]
        public void MarkWaterWritesTheMarkedCopyIntoTheTarget()
        {
            string source = Scratch.Folder();
            string target = Scratch.Folder();
            Picture(source + "org.png", Color.White);
            Picture(source + "water.png", Color.Black);
            // Source and target are separate folders: the marked copy must appear only in the
            // target, its pixel at (30, 15) must no longer be white, and the original must stay
            // white.
            ImageAgent.MarkWater(source, target, "org.png", "new.png", "water.png");
            Assert.False(File.Exists(source + "new.png"));
            Assert.NotEqual(Color.White.ToArgb(), PixelOf(target + "new.png", 30, 15).ToArgb());
            Assert.Equal(Color.White.ToArgb(), PixelOf(source + "org.png", 30, 15).ToArgb());
        }

        [Fact]
        public void MarkWaterKeepsTheFormatOfAJpegOrTiffName()
        {
            string source = Scratch.Folder();
            string target = Scratch.Folder();
            Picture(source + "org.png", Color.White);
            Picture(source + "water.png", Color.Black);
            // The same PNG source is written twice, and the extension of each target name alone
            // decides the saved format.
            ImageAgent.MarkWater(source, target, "org.png", "new.jpeg", "water.png");
            ImageAgent.MarkWater(source, target, "org.png", "new.tiff", "water.png");
            using (Image jpeg = Image.FromFile(target + "new.jpeg"))
                Assert.Equal(ImageFormat.Jpeg, jpeg.RawFormat);
            using (Image tiff = Image.FromFile(target + "new.tiff"))
                Assert.Equal(ImageFormat.Tiff, tiff.RawFormat);
        }

        [Fact]
        public void CutImageCutsARegionOfTheSource()
        {
            string source = Scratch.Folder();
            string target = Scratch.Folder();
            Picture(source + "org.png", Color.Red);
            // The result measures 10 by 8, and its bottom-right pixel (9, 7) still holds the
            // source colour, so the whole cut area lies inside the 40 by 20 source.
            ImageAgent.CutImage(source, target, "org.png", "cut.png", 5, 5, 10, 8);
            using (Image cut = Image.FromFile(target + "cut.png"))
                Assert.Equal(new Size(10, 8), cut.Size);
            Assert.Equal(Color.Red.ToArgb(), PixelOf(target + "cut.png", 9, 7).ToArgb());
        }

        [Fact]
        public void CutOrResizeImageScalesTheTopLeftQuarterOfTheSource()
        {
            string source = Scratch.Folder();
            string target = Scratch.Folder();
            // The top-left quarter, 20 by 10, is red and the rest blue, so a single pixel tells
            // which part of the source was scaled.
            using (Bitmap bitmap = new Bitmap(40, 20))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.Blue);
                    g.FillRectangle(Brushes.Red, 0, 0, 20, 10);
                }
                bitmap.Save(source + "org.png", ImageFormat.Png);
            }
            // Output is 60 by 30. If the quarter is stretched over it, pixel (50, 25) maps back to
            // about (16.7, 8.3), which is red; if the whole picture were scaled it would map to
            // about (33, 17), which is blue.
            ImageAgent.CutOrResizeImage(source, target, "org.png", "scaled.png", 0, 0, 60, 30, 300, 300);
            using (Image scaled = Image.FromFile(target + "scaled.png"))
                Assert.Equal(new Size(60, 30), scaled.Size);
            Assert.Equal(Color.Red.ToArgb(), PixelOf(target + "scaled.png", 50, 25).ToArgb());
        }

        [Fact]
        public void ResizeGivesTheLongestSideTheTargetSize()
        {
            string folder = Scratch.Folder();
            // A 20 wide, 40 tall picture: scaling the long side from 40 to 10 is a factor of 0.25,
            // giving 5 by 10; scaling it to 8 gives 4 by 8.
            Picture(folder + "org.png", Color.Blue, 20, 40);
            byte[] jpeg = ImageAgent.ResizeImageFile(folder + "org.png", folder + "small.jpg", 10);
            using (Image small = Image.FromStream(new MemoryStream(jpeg)))
                Assert.Equal(new Size(5, 10), small.Size);
            ImageAgent.ResizeImageFileForCA(folder + "org.png", folder + "ca.jpg", 8, 0);
            using (Image ca = Image.FromFile(folder + "ca.jpg"))
                Assert.Equal(new Size(4, 8), ca.Size);
        }

        [Fact]
        public void ResizeGivesTheBytesOfTheSavedPicture()
        {
            string folder = Scratch.Folder();
            // Noise, so that the JPEG outgrows the first buffer of the memory stream.
            using (Bitmap bitmap = new Bitmap(400, 800, PixelFormat.Format24bppRgb))
            {
                // Writes the random bytes straight into the locked pixel memory; Stride times 800
                // covers every row, including its padding, and the fixed seed 1 makes the picture
                // the same on each run.
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, 400, 800), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                byte[] noise = new byte[data.Stride * 800];
                new Random(1).NextBytes(noise);
                System.Runtime.InteropServices.Marshal.Copy(noise, 0, data.Scan0, noise.Length);
                bitmap.UnlockBits(data);
                bitmap.Save(folder + "org.png", ImageFormat.Png);
            }
            // The target size equals the long side, and the returned bytes must match the saved
            // file byte for byte, no more and no fewer.
            byte[] jpeg = ImageAgent.ResizeImageFile(folder + "org.png", folder + "small.jpg", 800);
            Assert.Equal(File.ReadAllBytes(folder + "small.jpg"), jpeg);
            jpeg = ImageAgent.ResizeImageFileForCA(folder + "org.png", folder + "ca.jpg", 800, 0);
            Assert.Equal(File.ReadAllBytes(folder + "ca.jpg"), jpeg);
        }

        [Fact]
        public void IndexedColourPicturesAreCutAndMarked()
        {
            string source = Scratch.Folder();
            string target = Scratch.Folder();
            // GIF stores a palette, so the saved red may not be exactly Color.Red; the colour read
            // back from the file is the one the later checks compare against.
            Picture(source + "org.gif", Color.Red, format: ImageFormat.Gif);
            int red = PixelOf(source + "org.gif", 0, 0).ToArgb();
            ImageAgent.CutImage(source, target, "org.gif", "cut.gif", 5, 5, 10, 8);
            Assert.Equal(red, PixelOf(target + "cut.gif", 9, 7).ToArgb());
            // Same expectations as the PNG tests for cutting and scaling, checked on a palette
            // picture.
            ImageAgent.CutOrResizeImage(source, target, "org.gif", "scaled.gif", 0, 0, 60, 30, 300, 300);
            Assert.Equal(red, PixelOf(target + "scaled.gif", 50, 25).ToArgb());
            // The marking step is given a PNG copy of the GIF's pixels, saved next to the
            // original.
            using (Image gif = Image.FromFile(source + "org.gif"))
                gif.Save(source + "org.png", ImageFormat.Png);
            Picture(source + "water.png", Color.Black);
            ImageAgent.MarkWater(source, target, "org.png", "marked.png", "water.png");
            Assert.NotEqual(red, PixelOf(target + "marked.png", 30, 15).ToArgb());
        }
    }

    /// <summary>
    /// Workbooks come from the agent itself or from the Sheet helper, so both files the agent
    /// writes and hand-made layouts are read.
    /// </summary>
    public class NOPIExcelAgentTests
    {
        /// <summary>
        /// Values are strings with leading zeros, so the reads can check they come back as text and
        /// not as numbers.
        /// </summary>
        private static DataSet Members()
        {
            DataSet ds = new DataSet();
            DataTable table = ds.Tables.Add("Members");
            table.Columns.Add("No");
            table.Columns.Add("Name");
            table.Rows.Add("007", "Ravi");
            table.Rows.Add("012", "Asha");
            return ds;
        }

        private static string Saved()
        {
            string path = Scratch.Folder() + "members.xls";
            NOPIExcelAgent.SaveDataSetToExcel(Members(), path);
            return path;
        }

        // A workbook of one sheet whose rows start at row top and column left; a null leaves the cell out.
        private static string Sheet(int top, int left, params object[][] rows)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Members");
            // Cells given as double become numeric cells, strings become text cells, and nulls
            // create no cell, leaving a gap in the row.
            for (int r = 0; r < rows.Length; r++)
            {
                IRow row = sheet.CreateRow(top + r);
                for (int c = 0; c < rows[r].Length; c++)
                    if (rows[r][c] is double)
                        row.CreateCell(left + c).SetCellValue((double)rows[r][c]);
                    else if (rows[r][c] != null)
                        row.CreateCell(left + c).SetCellValue((string)rows[r][c]);
            }
            string path = Scratch.Folder() + "sheet.xls";
            using (FileStream file = File.Create(path))
                book.Write(file);
            return path;
        }

        [Fact]
        public void SavedSheetReadsBackWithNumberedColumns()
        {
            DataSet ds = new DataSet();
            string err = "";
            // With the arguments shown, columns are named F1, F2 and so on, and the header row of
            // the saved sheet comes back as data row 0; err doubles as the failure message.
            Assert.True(NOPIExcelAgent.ReadExcelAsTableNOPI(Saved(), 0, null, ref ds, true, ref err), err);
            Assert.Equal("Name", ds.Tables[0].Rows[0]["F2"]);
            Assert.Equal("007", ds.Tables[0].Rows[1]["F1"]);
        }

        [Fact]
        public void SheetReadsWithoutItsHeaderRow()
        {
            DataTable table = null;
            string err = "";
            // With cell count 2 only the two data rows come back, the header row being skipped,
            // and the sheet is picked by the name Members.
            Assert.True(NOPIExcelAgent.ReadExcelAsTableNOPIForFHeader(Saved(), 0, "Members", 2, ref table, false, ref err), err);
            Assert.Equal(2, table.Rows.Count);
            // The overload that returns the table gives the same rows, named F1 and F2 when its
            // last argument is true.
            Assert.Equal("Asha", NOPIExcelAgent.ReadExcelAsTableNOPIForFHeader(Saved(), 0, null, 2, true).Rows[1]["F2"]);
        }

        [Fact]
        public void SheetWiderThanTheCellCountIsRefused()
        {
            DataTable table = null;
            string err = "";
            // Asking for one cell when the rows hold two makes the call fail, with an err that
            // mentions LastCellNum.
            Assert.False(NOPIExcelAgent.ReadExcelAsTableNOPIForFHeader(Saved(), 0, null, 1, ref table, true, ref err));
            Assert.Contains("LastCellNum", err);
        }

        [Fact]
        public void SheetReadsWithItsFirstRowAsColumnNames()
        {
            // Header texts become column names, and the leading zero survives.
            DataTable table = NOPIExcelAgent.ReadExcelAsTableNOPIUsingFirstRow(Saved());
            Assert.Equal("012", table.Rows[1]["No"]);
        }

        [Fact]
        public void FirstRowNamesTheColumnsWhereverItStarts()
        {
            // The table starts at row 1 and column 1, so the empty first row and column must be
            // skipped: two columns, not three.
            DataTable table = NOPIExcelAgent.ReadExcelAsTableNOPIUsingFirstRow(Sheet(1, 1, new object[] { "No", "Name" }, new object[] { "007", "Ravi" }));
            Assert.Equal(2, table.Columns.Count);
            Assert.Equal("Ravi", table.Rows[0]["Name"]);
        }

        [Fact]
        public void FirstRowWithAnEmptyOrNumericCellNamesTheColumns()
        {
            // A missing header cell still gives a column, reached here by index, and a numeric
            // header cell is named by its value as text.
            DataTable table = NOPIExcelAgent.ReadExcelAsTableNOPIUsingFirstRow(Sheet(0, 0, new object[] { "No", null, 2024.0 }, new object[] { "007", "x", "5" }));
            Assert.Equal("x", table.Rows[0][1]);
            Assert.Equal("5", table.Rows[0]["2024"]);
        }

        [Fact]
        public void DataSetRendersToAWorkbookInMemory()
        {
            string path = Scratch.Folder() + "rendered.xls";
            // RenderToExcel builds the workbook in a MemoryStream that SaveMemoryStream writes to
            // disk; reading it back with the first row as header shows the column names were
            // written as that row.
            NOPIExcelAgent.SaveMemoryStream(NOPIExcelAgent.RenderToExcel(Members()), path);
            Assert.Equal("Ravi", NOPIExcelAgent.ReadExcelAsTableNOPIUsingFirstRow(path).Rows[0]["Name"]);
        }

        [Fact]
        public void AFileThatIsNoWorkbookIsReported()
        {
            string path = Scratch.Folder() + "not.xls";
            // Text with an .xls name makes the read return false with a message, not throw.
            File.WriteAllText(path, "plain text");
            DataSet ds = new DataSet();
            string err = "";
            Assert.False(NOPIExcelAgent.ReadExcelAsTableNOPI(path, 0, null, ref ds, true, ref err));
            Assert.NotEqual("", err);
        }
    }

    public class OleDBAgentTests
    {
        [Fact]
        public void TwoTablesJoinInMemory()
        {
            DataTable members = new DataTable("M");
            members.Columns.Add("ID", typeof(int));
            members.Columns.Add("Name");
            members.Rows.Add(1, "Ravi");
            members.Rows.Add(2, "Asha");
            DataTable shares = new DataTable("S");
            shares.Columns.Add("ID", typeof(int));
            shares.Columns.Add("Count", typeof(int));
            shares.Rows.Add(2, 10);
            // The condition names columns as bracketed Table.Column, and the result columns carry
            // the same prefixes; only ID 2 is in both tables, so one row comes back with the count
            // still an int.
            DataTable joined = OleDBAgent.Jion2DataTables("Joined", members, shares, "[M.ID] = [S.ID]");
            Assert.Equal("Joined", joined.TableName);
            Assert.Single(joined.Rows);
            Assert.Equal("Asha", joined.Rows[0]["M.Name"]);
            Assert.Equal(10, joined.Rows[0]["S.Count"]);
        }

        [Fact]
        public void DataSetIsSavedToAnXmlFileAndLoadedBack()
        {
            DataSet ds = new DataSet("Society");
            ds.Tables.Add("Members").Columns.Add("Name");
            ds.Tables[0].Rows.Add("Ravi");
            string err = "";
            // A fresh name for each run keeps this file apart from files left by earlier runs and
            // other tests in the shared XML folder.
            string name = Guid.NewGuid().ToString("N");
            // The agent writes into the folder XML of the application base, which must exist.
            Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "XML\\");
            Assert.True(OleDBAgent.SaveDataToXML(ref ds, name, ref err), err);
            DataSet back = null;
            Assert.True(OleDBAgent.LoadDataFromToXML(ref back, name, ref err), err);
            Assert.Equal("Ravi", back.Tables["Members"].Rows[0]["Name"]);
        }

        [Fact]
        public void SavingIntoAFolderThatIsMissingIsReported()
        {
            DataSet ds = new DataSet("Society");
            string err = "";
            // The missing subfolder is never created, so the save fails and fills err.
            Assert.False(OleDBAgent.SaveDataToXML(ref ds, "missing/" + Guid.NewGuid().ToString("N"), ref err));
            Assert.NotEqual("", err);
        }

        [Fact]
        public async Task TwoThreadsSaveAndLoadTheirOwnXmlFiles()
        {
            Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "XML\\");
            // Each thread saves and reloads its own named file 200 times; each load must return
            // the row that thread just saved, which fails if state shared by the agent mixes the
            // two threads.
            Action work = () =>
            {
                string name = Guid.NewGuid().ToString("N");
                for (int i = 0; i < 200; i++)
                {
                    DataSet ds = new DataSet("Society");
                    ds.Tables.Add("Members").Columns.Add("Name");
                    ds.Tables[0].Rows.Add(name + i);
                    string err = "";
                    Assert.True(OleDBAgent.SaveDataToXML(ref ds, name, ref err), err);
                    DataSet back = null;
                    Assert.True(OleDBAgent.LoadDataFromToXML(ref back, name, ref err), err);
                    Assert.Equal(name + i, back.Tables["Members"].Rows[0]["Name"]);
                }
            };
            // One loop runs on a pool thread while the other runs on the test thread; awaiting the
            // task passes on any assertion failure it raised.
            Task other = Task.Run(work);
            work();
            await other;
        }
    }

    // The helpers that open a SqlConnection themselves, pointed at a closed port on this machine.
    public class SqlHelperErrorTests
    {
        /// <summary>
        /// Port 1 on loopback, with Connect Timeout=1, makes every open fail within about a second.
        /// </summary>
        private const string ClosedPort = "Data Source=127.0.0.1,1;Initial Catalog=share;User ID=u;Password=p;Connect Timeout=1";

        /// <summary>
        /// The agents report the outcome in the first row of a table named ResultDetails.
        /// </summary>
        private static DataRow Status(DataSet ds)
        {
            return ds.Tables["ResultDetails"].Rows[0];
        }

        [Fact]
        public void DBAgentAnswersErrorInItsStatusRow()
        {
            // The agent returns a DataSet instead of throwing, named and namespaced by its
            // arguments, with STATE set to ERROR and a non-empty WHY.
            DataSet ds = new DBAgent().GetDataSet("app", "u1", "note", "select 1", "MembersDS", "Load", "Members", ClosedPort, "ns");
            Assert.Equal("MembersDS", ds.DataSetName);
            Assert.Equal("ns", ds.Namespace);
            Assert.Equal(ConmmonStatus.ERROR, Status(ds)["STATE"]);
            Assert.NotEqual("", Status(ds)["WHY"]);
        }

        [Fact]
        public void DBAgentLogsTheErrorAndAnswersDatabaseError()
        {
            string result = "";
            string file = Guid.NewGuid().ToString("N");
            // This overload also takes an input string and a log name: result is set to
            // DatabaseError, WHAT keeps the SQL text, and a .txt log under the relative ErrLog
            // folder whose name starts with the given name ends with the input string.
            DataSet ds = new DBAgent().GetDataSet("app", "u1", "note", "select 1", "MembersDS", "Load", "Members", "<in/>", file, ref result, ClosedPort, "ns");
            Assert.Equal(SalarySatus.DatabaseError, result);
            Assert.Equal("select 1", Status(ds)["WHAT"]);
            Assert.EndsWith("<in/>", File.ReadAllText(Directory.GetFiles("ErrLog", file + "*.txt")[0]));
        }

        [Fact]
        public void JSPORTALAgentAnswersErrorInCompMainDS()
        {
            // The DataSet name and namespace checked here are the ones shown, not taken from the
            // arguments passed.
            DataSet ds = JSPORTALAgent.GetAllCompMainDS("app", "u1", "note", "ignored", "CompMain", ClosedPort);
            Assert.Equal("CompMainDS", ds.DataSetName);
            Assert.Equal("JSPORTAL", ds.Namespace);
            Assert.Equal(ConmmonStatus.ERROR, Status(ds)["STATE"]);
        }

        [Fact]
        public void DbConnectionBaseThrowsWhenTheServerIsDown()
        {
            // The connection settings are set first; openConn lets the SqlException through, and
            // closeConn must then not throw on a connection that never opened.
            DbConnectionBase connection = new DbConnectionBase();
            connection.SetDbConnectionBase("127.0.0.1,1", "share", "u", "p");
            Assert.Throws<SqlException>(() => connection.openConn());
            connection.closeConn();
        }

        [Fact]
        public void DBUtilityBuildsASqlLogin()
        {
            // Parsing the built string back checks each part, and IntegratedSecurity false means a
            // SQL login with user and password.
            SqlConnectionStringBuilder built = new SqlConnectionStringBuilder(DBUtility.getSqlConnection("127.0.0.1,1", "share", "u", "p").ConnectionString);
            Assert.Equal("127.0.0.1,1", built.DataSource);
            Assert.Equal("share", built.InitialCatalog);
            Assert.Equal("u", built.UserID);
            Assert.False(built.IntegratedSecurity);
        }
    }
}
