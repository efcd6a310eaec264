/*
 * Keeps message references as empty marker files named "id.copy.ref" inside a directory, such as a
 * mailbox folder or a domain mail folder. insertMessageReference creates the first free copy
 * number for an id, and deleteMessageReference removes one matching file.
 * readMessageReferencesInDirectory returns the id of each well-formed reference file, once per
 * copy. Deleting and listing both go through java.io.File.list with a nested FilenameFilter whose
 * accept() does the work as a side effect, and the filter hands its result back through an array
 * or an Array passed to its constructor.
 */
using @java;
using @java.io;
using @com.ms.vjsharp;
using @com.ms.vjsharp.lang;
using @com.fenvovio.jgl;
using @com.renvonix.utils;
using @com.renvonix.messaging;

namespace com.renvonix.admin.server
{
	public partial class FileMessageReferenceHandler
	{
		/// <summary>
		/// Suffix that insertMessageReference appends, that both filters and the parser check, and
		/// that the format error message quotes.
		/// </summary>
		private const System.String REFERENCE_FILE_EXTENSION = ".ref";
		
		//------------------------------------------------------------------------------
		public virtual void  backup(java.io.File backupDir, Array backupLog)
		{
			
		}
		//------------------------------------------------------------------------------
		/// <summary> Deletes a message reference from a directory.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/server/IMessageRepository+MessageReferenceNotFoundException;")]
		public virtual void  deleteMessageReference(java.io.File directory, long messageId)
		{
			// The trailing dot keeps id 4 from matching files of id 42: "4." is a prefix of
			// "4.0.ref" but not of "42.0.ref".
			System.String filePrefix = "" + messageId + ".";
			// A one-element array acts as a mutable flag that the filter sets inside accept() and
			// this method reads after list() returns.
			bool[] messageReferenceFound = new bool[]{false};
			
			
			// The filter deletes inside accept() and always returns false, so list() is called
			// only for this side effect and its result is ignored. Only one copy of the message
			// in the directory is deleted.
			directory.list(new DeleteReferenceFilter(this, filePrefix, messageReferenceFound));
			// The flag stays false when no file matched, including an empty directory, so the
			// caller gets MessageReferenceNotFoundException.
			if ( ! messageReferenceFound[0] )
				throw new IMessageRepository.MessageReferenceNotFoundException();
		}
		//------------------------------------------------------------------------------
		/// <summary>
		/// The message id of a reference file named "id.copy.ref", as insertMessageReference
		/// names them; any other name throws ReferenceFileNameFormatException.
		/// </summary>
		private long parseMessageReferenceFromFileName(System.String fileName)
		{
			// Strips ".ref" and splits the rest on dots, and a name without the suffix leaves
			// parts null. For example "42.3.ref" gives ["42", "3"], while "42.ref" gives one part
			// and "1.2.3.ref" gives three, and both of those are rejected below.
			System.String[] parts = StringImpl.endsWith(fileName, REFERENCE_FILE_EXTENSION) ? fileName.Substring(0, fileName.Length - REFERENCE_FILE_EXTENSION.Length).Split('.') : null;
			long messageId;
			int copy;
			// Both parts must parse as numbers even though only the id is returned, so "42.x.ref"
			// throws on the copy part.
			if (parts == null || parts.Length != 2 || !long.TryParse(parts[0], out messageId) || !int.TryParse(parts[1], out copy))
			{
				throw new ReferenceFileNameFormatException(this, fileName);
			}
			return messageId;
		}
		//------------------------------------------------------------------------------
		/// <summary>
		/// Inserts a message reference into a directory that represents a mailbox.
		/// </summary>
		public virtual void  insertMessageReference(java.io.File directory, long messageId)
		{
			System.String filePrefix = "" + messageId + ".";
			
			// Probes copy numbers upward from 0 and stops at the first free name. With 7.0.ref and
			// 7.1.ref present, id 7 gets 7.2.ref, and if 7.0.ref is later removed, the next insert
			// fills that gap again.
			for ( int copy = 0; true ; copy++ )
			{
				java.io.File referenceFile = new java.io.File(directory, filePrefix + copy + REFERENCE_FILE_EXTENSION);
				if ( ! referenceFile.exists() )
				{
					try
					{
						// The file is created empty and closed at once, because its name alone
						// carries the reference.
						new FileOutputStream(referenceFile).close();
					}
					catch ( System.Exception e )
					{
						// Creation failures are wrapped and logged, not rethrown, and the method
						// then returns normally, so its caller sees no error.
						java.lang.Throwable wrapped = ThrowableWrapper.wrapThrowable(e);
                        ApplicationContext.logException(wrapped);
					}
					return ;
				}
			}
		}
		//------------------------------------------------------------------------------
		public virtual long[] readMessageReferencesInDirectory(java.io.File directory)
		{
			Array messageReferences = new Array();
			// The filter fills messageReferences as list() walks the directory, so the array that
			// list() returns is ignored.
			directory.list(new ReferenceListFilter(this, messageReferences));
			// Ids come back in listing order, once per copy file, so 7.0.ref and 7.1.ref yield 7
			// twice.
			long[] result = new long[messageReferences.size()];
			for ( int i = 0; i < result.Length; i++ )
				result[i] = ((java.lang.Long) messageReferences.at(i)).longValue();
			return result;
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			// The value from ObjectImpl.clone is discarded, and the object returned is the shallow
			// copy from base.MemberwiseClone.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaFlags(34)]
		[com.ms.vjsharp.cor.InnerAttribute]
		private class ReferenceFileNameFormatException : IMessageRepository.MessageRepositoryException
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private FileMessageReferenceHandler enclosing;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public ReferenceFileNameFormatException(FileMessageReferenceHandler enclosing, System.String fileName) : base("The message reference " + fileName + " is not formatted correctly.  The correct format is #.#" + REFERENCE_FILE_EXTENSION, false)
			{
				this.enclosing = enclosing;
				if (enclosing == null)
				{
					ObjectImpl.getClass(enclosing);
				}
			}
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaInterfaces("1;java/io/FilenameFilter;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class DeleteReferenceFilter : java.io.FilenameFilter
		{
			public virtual bool  accept(java.io.File dir, System.String name)
			{
				java.io.File referenceFile = new java.io.File(dir, name);
				// A file matches only while nothing has been deleted yet in this listing, when it
				// is not a directory, and when it has both the "id." prefix and the ".ref" suffix.
				// The middle part is not parsed, so "7.x.ref" also matches the prefix "7.".
				if ( ! messageReferenceFound[0]
				     && ! referenceFile.isDirectory()
				     && StringImpl.startsWith(name, filePrefix)
				     && StringImpl.endsWith(name, REFERENCE_FILE_EXTENSION) )
				{
					referenceFile.delete();
					messageReferenceFound[0] = true;
				}
				return false;
			}
			
			public DeleteReferenceFilter(FileMessageReferenceHandler enclosing, System.String filePrefix, bool[] messageReferenceFound)
			{
				this.enclosing = enclosing;
				if (enclosing == null)
				{
					ObjectImpl.getClass(enclosing);
				}
				this.filePrefix = filePrefix;
				this.messageReferenceFound = messageReferenceFound;
			}
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private FileMessageReferenceHandler enclosing;
			
			/// <summary>
			/// Shared with deleteMessageReference, which reads element 0 after the listing. The
			/// readonly modifier fixes the array reference, not its contents.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool[] messageReferenceFound;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly System.String filePrefix;
			
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		//------------------------------------------------------------------------------
		/// <summary>
		/// Used to obtain a list of message references in a directory.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;java/io/FilenameFilter;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class ReferenceListFilter : java.io.FilenameFilter
		{
			public virtual bool  accept(java.io.File dir, System.String name)
			{
				java.io.File referenceFile = new java.io.File(dir, name);
				// Directories are skipped and every other name is parsed. A name that doesn't fit
				// "id.copy.ref" throws inside the try and is silently left out.
				if ( ! referenceFile.isDirectory() )
				{
					try
					{
						long messageID = enclosing.parseMessageReferenceFromFileName(name);
						messageReferences.add(new java.lang.Long(messageID));
					}
					catch ( System.Exception )
					{
					}
				}
				// Returning false keeps list() from collecting names; the ids added to
				// messageReferences are the real output.
				return false;
			}
			
			public ReferenceListFilter(FileMessageReferenceHandler enclosing, Array messageReferences)
			{
				this.enclosing = enclosing;
				if (enclosing == null)
				{
					ObjectImpl.getClass(enclosing);
				}
				this.messageReferences = messageReferences;
			}
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private FileMessageReferenceHandler enclosing;
			
			/// <summary>
			/// Owned by readMessageReferencesInDirectory, which sizes its result from this Array
			/// after list() returns. Each entry is a java.lang.Long.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly Array messageReferences;
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
