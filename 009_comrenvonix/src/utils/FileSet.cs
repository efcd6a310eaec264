/*
 * Keeps a case-insensitive set of files by storing each file's lowercased absolute path in a
 * HashSet, so File objects naming one path in different case count as one entry. elements rebuilds
 * File objects from those stored paths into a fresh Array and enumerates that copy, so callers see
 * lowercased paths and later puts do not affect an enumeration already handed out.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java.io;
using java.util;

using Array = com.fenvovio.jgl.Array;


namespace com.renvonix.utils
{
	public class FileSet
	{
		private readonly HashSet fileSet;

		public FileSet()
		{
			fileSet = new HashSet();
		}

		public virtual bool contains(File file)
		{
			return (fileSet.get(file.getAbsolutePath().ToLower()) != null);
		}

		public virtual Enumeration elements()
		{
			Array containedFiles = new Array();
			Enumeration e = fileSet.elements();
			while (e.hasMoreElements())
			{
				String filePath = Convert.ToString(e.nextElement());
				containedFiles.add(new File(filePath));
			}
			Enumeration retVal = containedFiles.elements();
			return (retVal);
		}

		public virtual void put(File file)
		{
			fileSet.put(file.getAbsolutePath().ToLower());
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
