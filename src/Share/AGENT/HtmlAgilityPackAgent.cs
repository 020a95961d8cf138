/*
 * Loads an HTML page from a path or URL with HtmlAgilityPack and walks its tables, rows and cells.
 * GetData returns a numbered text listing of every cell. GetMSDataSet builds one DataTable per
 * HTML table and logs the same listing to the caller's writer. GetDataOrg joins the cell text of
 * the first table only, and no state is kept between calls.
 */
namespace SHARE.AGENT 
{
    using System;
    using System.IO;
    using System.Data;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using HtmlAgilityPack;


    /// <summary>
    /// HtmlAgilityPack Agent
    /// </summary>
    public class HtmlAgilityPackAgent
    {
        ///<summary>HtmlAgilityPackAgent constructor</summary>
        public HtmlAgilityPackAgent() {
            
        }
        /// <summary>
        /// Fetches a web address (http or https); anything else is read as a file path.
        /// </summary>
        private static HtmlAgilityPack.HtmlDocument LoadPage(string url)
        {
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                return new HtmlWeb().Load(url);
            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            document.Load(url);
            return document;
        }

        /// <summary>
        /// Get  Data [Table]
        /// </summary>
        public string GetData(string url)
        {

            StringWriter sw = new StringWriter();

            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            // Collects every cell's text with no separators after a leading 1; it is returned only
            // when an exception occurs.
            string strMsg = "1";
            // LoadPage runs before the try, so a page that cannot be read throws to the caller
            // instead of being folded into the returned text.
            document = LoadPage(url);

            try
            {
                 // HtmlAgilityPack returns null, not an empty collection, when nothing matches. So
                 // a page without tables, a table without tr rows or a row without th or td cells
                 // throws and ends in the catch.
                 HtmlNodeCollection mytables = document.DocumentNode.SelectNodes("//table");
                 int mi = mytables.Count;

                int tableindex = 0;
                foreach (HtmlNode table in document.DocumentNode.SelectNodes("//table"))
                {
                    Console.WriteLine("Found: " + table.Id);

                    sw.WriteLine("--------------------------------------------------");
                    sw.WriteLine("Found: table " + (tableindex + 1));
                    tableindex++;
                    sw.WriteLine("--------------------------------------------------");
                    int xi = 0;
                    foreach (HtmlNode row in table.SelectNodes(".//tr"))
                    {
                        Console.WriteLine("row");
                        sw.WriteLine("row: "+ (xi+1));
                        xi ++;
                        int xj = 0 ; 
                        // Header and data cells come together in document order, and the
                        // descendant axes also pick up the rows and cells of nested tables, which
                        // are then listed again as tables of their own.
                        foreach (HtmlNode cell in row.SelectNodes(".//th|.//td"))
                        {
                            Console.WriteLine("cell: " + cell.InnerText);
                            strMsg = strMsg + "cell: " + cell.InnerText;
                            sw.Write("[ "+(xj+1) +" cell: "+cell.InnerText + "]");
                            xj++;
                        }

                        sw.WriteLine("");
                    }
                 
                }
                return sw.ToString();

                } catch (Exception ex)
            {
                // The partial listing in sw is dropped; the caller gets the raw cell text followed
                // by the exception message.
                return strMsg + ex.Message;
            }

        }

           /// <summary>
           /// Get  Data [Table]
           /// </summary>
           public bool GetMSDataSet(string url, ref DataSet DS, ref System.IO.StringWriter sw, ref string ErrDsc)
        {

                // The caller's DataSet is always replaced, so after a failure it holds only the
                // tables built so far.
                DS = new DataSet();

            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            // Naming prefix: the second HTML table becomes DataTable A2, with columns A2_1, A2_2
            // and so on.
            string namePrefix = "A";

            try
            {
                document = LoadPage(url);

                HtmlNodeCollection mytables = document.DocumentNode.SelectNodes("//table");
                int mi = mytables.Count;
                int tableindex = 0;
                foreach (HtmlNode table in document.DocumentNode.SelectNodes("//table"))
                {
                    sw.WriteLine("--------------------------------------------------");
                    sw.WriteLine("Found: table " + (tableindex + 1));
                    DataTable dt = new DataTable(namePrefix + (tableindex + 1));
                    DS.Tables.Add( dt);
                    tableindex++;
                    sw.WriteLine("--------------------------------------------------");

                    int xi = 0;
                    foreach (HtmlNode row in table.SelectNodes(".//tr"))
                    {
                        DataRow dr = dt.NewRow();
                        // The row is attached before it is filled; columns beyond its own cell
                        // count stay DBNull.
                        dt.Rows.Add(dr);
                        sw.WriteLine("row: " + (xi + 1));
                        xi++;
                        int xj = 0;
                        foreach (HtmlNode cell in row.SelectNodes(".//th|.//td"))
                        {
                            if (xj >= dt.Columns.Count) 
                            {
                                // tableindex was already incremented, so the third cell of the
                                // first table creates column A1_3, and the columns grow to the
                                // widest row seen.
                                string columnName = namePrefix + tableindex + "_" + (xj+1);
                                dt.Columns.Add(columnName);
                            }

                            sw.Write("[ " + (xj + 1) + " cell: " + cell.InnerText + "]");
                            // InnerText leaves entities undecoded, so the common ones are turned
                            // back into characters, e.g. &lt;b&gt; becomes <b>, and the result is
                            // then trimmed.
                            string strLine = cell.InnerText.Replace("&quot;", "\"");

                            strLine = strLine.Replace("&amp;", "&");
                            strLine = strLine.Replace("&lt;", "<");
                            strLine = strLine.Replace("&gt;", ">");
                            strLine = strLine.Replace("&nbsp;", " ");
                            dr[xj] = strLine.Trim();
                            xj++;
                        }
                        sw.WriteLine("");
                    }

                }
                return true ;

            }
            catch (Exception ex)
            {
                sw.WriteLine(ex.Message);
                ErrDsc = sw.ToString();
                return false;
            } finally 
            {
                // Runs on both paths, so ErrDsc always ends as the full listing, with the
                // exception message last after a failure.
                ErrDsc = sw.ToString();
            }

        }

        /// <summary>
        /// Get  Data [Table_Tr_Td]
        /// </summary>
        public string GetDataOrg(string url)
        {
            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            string strMsg = "1";

            document = LoadPage(url);

            try
            {
                HtmlNodeCollection tables = document.DocumentNode.SelectNodes("//table");
                int mi = tables.Count;
                HtmlNodeCollection rows = tables[0].SelectNodes(".//tr");
                for (int i = 0; i < rows.Count; i++)
                {
                    HtmlNodeCollection cells = rows[i].SelectNodes(".//td");
                    for (int j = 0; j < cells.Count; j++)
                    {
                        string content = cells[j].InnerText;
                        // Cell text is appended after the leading 1 with no separator between
                        // cells or rows.
                        strMsg += content;
                    }
                }
                return strMsg;

            }
            catch (Exception)
            {
                // Any failure returns the whole HTML of the loaded page instead of cell text.
                return document.DocumentNode.InnerHtml;
            }

        }

    }

}
