/*
 * Loads a URL in a hidden WinForms WebBrowser and keeps the inner HTML of the page's first table
 * in the public data field.
 */
using System.Windows.Forms;

namespace SHARE.AGENT
{
	public class IEAgent
	{
		private WebBrowser webBrowser1 = new WebBrowser ();	
		public string data = string.Empty ;

		public IEAgent()
		{	
			webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(ReadFirstTable);
		}

		public void GetIEAgent(string url)
		{
			// Navigate returns at once, so data is filled later, when DocumentCompleted runs
			// ReadFirstTable.
			webBrowser1.Navigate (url);		
			HtmlDocument doc1 =webBrowser1.Document; 
		}
		
		private void ReadFirstTable(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
		{
			// Cleared first, so a page with no table leaves data empty.
			data =string.Empty ;
			HtmlDocument doc1 =webBrowser1.Document; 
			HtmlElementCollection tables =doc1.GetElementsByTagName("Table");
			if (tables.Count > 0)
				data = tables[0].InnerHtml ;
		}
	}
	
}
