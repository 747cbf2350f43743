using System;
using System.Xml.Serialization;

namespace TaskScheduler.Common
{
	/// <summary>
	/// Advanced options of the "Synchronize folders" action, written as its "Options" element.
	/// </summary>
	public class FileSyncOptions
	{
		int backupsNumber;
		string ignorePattern;
		string subfolders;

		/// <summary>
		/// How many backup copies of a replaced file are kept.
		/// </summary>
		[XmlAttribute("BackupsNumber")]
		public int BackupsNumber
		{
			get { return backupsNumber; }
			set { backupsNumber = value; }
		}
		/// <summary>
		/// Files matching this pattern are not synchronized.
		/// </summary>
		[XmlAttribute("IgnorePattern")]
		public string IgnorePattern
		{
			get { return ignorePattern; }
			set { ignorePattern = value; }
		}
		/// <summary>
		/// Subfolders, relative to the synchronized folders, to synchronize; empty means all.
		/// </summary>
		[XmlAttribute("Subfolders")]
		public string Subfolders
		{
			get { return subfolders; }
			set { subfolders = value; }
		}
	}
}
