/*
 * Lists the files directly inside a directory, sorted oldest first by creation time through
 * FileComparer.
 */
using System;
using System.Collections;
using System.IO;

namespace SHARE.Utility
{
 
 
	public class FileComparer : IComparer
	{
		int IComparer.Compare(object o1, object o2)
		{
			FileInfo f1 = o1 as FileInfo;
			FileInfo f2 = o2 as FileInfo;
			// An item that is not a FileInfo becomes null and throws here.
			return f1.CreationTime.CompareTo(f2.CreationTime);
		}
	}
    
	public class FileSort
	{
		public FileInfo[] GetFiles(string path)
		{
			DirectoryInfo myDir = new DirectoryInfo(path);        
			FileInfo[] files = myDir.GetFiles();
            FileComparer comparer = new FileComparer();
			Array.Sort(files, comparer);
            
			return files;
		}
	}
	 
}
