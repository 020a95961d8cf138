/*
 * Extracts the text of a PDF file, page by page, into a StringWriter. Run opens the file and hands
 * a content scanner for each page to Extract. Extract walks the content objects recursively,
 * decodes each text-showing operator with the font in effect at that point, and writes the result
 * as one line to the writer and to the console.
 */
using System;
using System.IO;
using it.stefanochizzolini.clown;
using it.stefanochizzolini.clown.files;
using it.stefanochizzolini.clown.documents;
using it.stefanochizzolini.clown.documents.contents;
using it.stefanochizzolini.clown.documents.contents.objects;
using it.stefanochizzolini.clown.documents.contents.colorSpaces;
namespace SHARE.Utility
{
    public class PDFTextExtraction
    {

        public PDFTextExtraction()
        {
        
        }

        public static bool Run(string filePath, ref StringWriter sw)
        {
            it.stefanochizzolini.clown.files.File file = new it.stefanochizzolini.clown.files.File(filePath);
            Document document = file.Document;
            foreach (Page page in document.Pages)
            { Extract(new ContentScanner(page), ref sw); }     
            // Always returns true. Failures are not caught here, so they reach the caller as
            // exceptions.
            return true;
        }
        private static void Extract(ContentScanner level, ref StringWriter sw)
        {
            if (level == null)
                return;

            while (level.MoveNext())
            {
                ContentObject content = level.Current;
                if (content is ShowText)
                {
                    it.stefanochizzolini.clown.documents.contents.fonts.Font font = level.State.Font;
                    sw.WriteLine(font.Decode(((ShowText)content).Text));
                    System.Console.WriteLine(font.Decode(((ShowText)content).Text));

                }
                else if (content is Text || content is ContainerObject)
                { Extract(level.ChildLevel, ref sw); }
            }
        }
        private bool Prompt(Page page)
        {
            return true;
        }
    }
}
