/*
 * Implements IBackupArchive over one ZIP file in one of two modes, chosen at construction. Storing
 * moves any existing file aside to a .bak copy and writes a fresh archive; reading opens the ZIP
 * and builds an in-memory Directory tree from its entry names. Callers move through the tree with
 * pushDirectory and popDirectory, and every name-based call works relative to currentDir, which is
 * shared state and becomes null after close. In storing mode, close either drops the backup or,
 * when canceled, puts it back over the partial archive.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.lang;
using java.io;
using java.util;
using java.util.zip;
using String = System.String;

namespace com.renvonix.utils
{
   // standard ZIP archive that sort of backup-ifies the ZIP archive with directory support
   public class ZipFileBackupArchive : IBackupArchive
	{
		private const String BACK_EXTENSION = ".bak";

		private readonly File file;
		private readonly File backFile;
		private readonly Directory rootDir;
		private readonly bool isStoring;
		private readonly FileOutputStream fileOutputStream;
		private readonly ZipOutputStream zipOutputStream;
		private readonly ZipFile zipFile;
		/// <summary>
		/// The directory that name-based calls resolve against; null marks the archive as closed,
		/// which assertOpen checks.
		/// </summary>
		private Directory currentDir;

		///<exception cref="IOException"/>
		public ZipFileBackupArchive( File file,  bool isStoring )
		{
			// The root has no parent and no name, so it adds nothing to full names, and
			// popDirectory stops there.
			rootDir = new Directory( null, null );
			currentDir = rootDir;

			this.file = file;
			this.isStoring = isStoring;
			if ( isStoring )
			{
				// The backup path is the full path plus .bak, e.g. archive.zip becomes
				// archive.zip.bak; an older backup is deleted first so the rename can take its
				// name.
				backFile = new File( file.getAbsolutePath() + BACK_EXTENSION );
				if ( backFile.exists() )
				{
					backFile.delete();
				}
				if ( file.exists() )
				{
					// If the rename fails, the constructor throws before any output file is
					// opened, and the existing archive stays where it was.
					if ( !file.renameTo( backFile ) )
					{
						throw new IOException( "Unable to rename \"" + file.getAbsolutePath() + "\" to its backup" );
					}
				}
				// With no earlier file there is no backup, so a canceled close later finds no .bak
				// to restore.
				fileOutputStream = new FileOutputStream( file );
				zipOutputStream = new ZipOutputStream( fileOutputStream );
				zipFile = null;
			}
			else
			{
				// Reading mode builds the whole Directory tree here, so later lookups use the tree
				// and never scan the ZIP entries.
				zipFile = new ZipFile( file );
				backFile = null;
				fileOutputStream = null;
				zipOutputStream = null;
				// load up info from the current zip file
				load();
			}
		}

		#region IBackupArchive

		///<exception cref="IOException"/>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public virtual void close( bool wasCanceled )
		{
			// Guarding on currentDir makes a second close do nothing.
			if ( currentDir != null )
			{
				// The streams are closed before any delete or rename. Closing the ZipOutputStream
				// writes the ZIP central directory, so the new archive is complete before its
				// backup is dropped, and the file is released before a canceled archive is
				// deleted.
				FileHelper.closeStream( zipOutputStream );
				FileHelper.closeStream( fileOutputStream );
				try
				{
					if ( !isStoring )
					{
						zipFile.close();
					}
					else
					{
						if ( !wasCanceled )
						{
							// A normal close keeps the new archive and discards the .bak copy.
							backFile.delete();
						}
						else
						{
							// delete partial archive
							if ( file.exists() )
							{
								file.delete();
							}
							// and restore original archive
							if ( backFile.exists() )
							{
								backFile.renameTo( file );
							}
						}
					}
				}
				catch ( Exception )
				{
				}
				// Reached after any exception inside the try is caught, so a failed delete or
				// rename still leaves the archive marked closed.
				currentDir = null;
			}
		}

		///<exception cref="IOException"/>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public virtual void createDirectory( String dirName )
		{
			assertStoring();

			// An existing directory, matched without regard to case, is reused and no second entry
			// is written. currentDir is left unchanged, so entering the new directory needs
			// pushDirectory.
			Directory directory = currentDir.getDirectory( dirName );
			if ( directory == null )
			{
				directory = currentDir.createDirectory( dirName );
				// The entry name ends in a slash, e.g. "img" inside "docs" becomes "docs/img/",
				// which ZipEntry reports as a directory when the archive is read back.
				ZipEntry entry = new ZipEntry( directory.getFullName() );
				zipOutputStream.putNextEntry( entry );
				zipOutputStream.closeEntry();
			}
		}

		///<exception cref="IOException"/>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public virtual OutputStream createFileStream( String fileName, long size )
		{
			assertStoring();

			// The duplicate check ignores case, so "Readme.txt" and "README.TXT" collide.
			if ( currentDir.getFile( fileName ) != null )
			{
				throw new IOException( "The file \"" + fileName + "\" already exists" );
			}

			// The name is recorded as given, and the path returned runs from the root, e.g.
			// "docs/Readme.txt".
			String fullName = currentDir.createFile( fileName );
			ZipEntry entry = new ZipEntry( fullName );
			entry.setSize( size );

			zipOutputStream.putNextEntry( entry );
			// The returned stream writes into the one shared ZipOutputStream, so anything written
			// to it after another entry has started goes into the newer entry.
			return new ZipEntryOutputStream( zipOutputStream );
		}

		///<exception cref="IOException"/>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public virtual void deleteFile( String fileName )
		{
			// Throws in either mode, before any check that the archive is open.
			throw new IOException( "deleteFile currently not supported" );
		}

		///<exception cref="IOException"/>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public virtual bool doesDirectoryExist( String dirName )
		{
			assertOpen();
			// The lookup ignores case and covers only direct children of currentDir.
			return ( currentDir.getDirectory( dirName ) != null );
		}

		///<exception cref="IOException"/>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public virtual bool doesFileExist( String fileName )
		{
			assertOpen();
			return ( currentDir.getFile( fileName ) != null );
		}

		///<exception cref="IOException"/>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public virtual String[] getFileNames()
		{
			assertOpen();

			// Names keep the casing they were stored with and cover only the files directly in
			// currentDir.
			String[] fileNames = currentDir.getFileNames();

			return fileNames;
		}

		///<exception cref="IOException"/>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public virtual InputStream openFileStream( String fileName )
		{
			assertReading();
			// getFile returns the stored spelling, which rebuilds the exact entry name, e.g.
			// asking for "readme.TXT" while in "Docs" gives "Docs/Readme.txt".
			String storedName = currentDir.getFile( fileName );
			if ( storedName == null )
			{
				throw new IOException( "File not found" );
			}
			String fullName = currentDir.getFullName() + storedName;
			ZipEntry entry = zipFile.getEntry( fullName );
			if ( entry == null )
			{
				throw new IOException( "File not found" );
			}
			return zipFile.getInputStream( entry );
		}

		///<exception cref="IOException"/>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public virtual void popDirectory()
		{
			assertOpen();

			// Only the root has a null parent.
			if ( currentDir.parent == null )
			{
				throw new IOException( "Already at root directory" );
			}
			currentDir = currentDir.parent;
		}

		///<exception cref="IOException"/>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public virtual void pushDirectory( String dirName )
		{
			assertOpen();

			// Moves one level only: a name such as "a/b" is looked up as a single child name.
			Directory directory = currentDir.getDirectory( dirName );
			if ( directory == null )
			{
				throw new IOException( "The directory \"" + dirName + "\" does not exist" );
			}
			currentDir = directory;
		}

		#endregion

		#region Private

		///<exception cref="IOException"/>
		private void assertOpen()
		{
			if ( currentDir == null )
			{
				throw new IOException( "The archive is closed" );
			}
		}

		///<exception cref="IOException"/>
		private void assertReading()
		{
			assertOpen();
			// zipFile is set only in reading mode, so this rejects reads from an archive that is
			// storing.
			if ( zipFile == null )
			{
				throw new IOException( "The archive is not open for reading" );
			}
		}

		///<exception cref="IOException"/>
		private void assertStoring()
		{
			assertOpen();
			// zipOutputStream is set only in storing mode, so this rejects writes to an archive
			// opened for reading.
			if ( zipOutputStream == null )
			{
				throw new IOException( "The archive is not open for storing" );
			}
		}

		///<exception cref="IOException"/>
		private void load()
		{
			Enumeration enumeration = zipFile.entries();
			while ( enumeration.hasMoreElements() )
			{
				ZipEntry entry = ( ZipEntry ) enumeration.nextElement();
				if ( entry.isDirectory() )
				{
					// Directory entries such as "docs/img/" register their directories even when
					// those directories hold no files.
					makeDirectories( entry.getName() );
				}
				else
				{
					String fullName = entry.getName();
					// Splits at the last slash: "a/b/c.txt" gives the path "a/b" and the file
					// "c.txt"; a name with no slash goes in the root.
					int lastUnixSeperator = StringImpl.lastIndexOf( fullName, '/' );

					String fileName = null; 
					if ( lastUnixSeperator == -1 )
					{
						fileName = fullName;
					}
					else
					{
						String directoryPath = StringImpl.substring( fullName, 0, lastUnixSeperator );
						fileName = StringImpl.substring( fullName, lastUnixSeperator + 1, StringImpl.length( fullName ) );
						// makeDirectories leaves currentDir at the deepest directory, so the
						// createFile below lands there.
						makeDirectories( directoryPath );
					}
					currentDir.createFile( fileName );

				}
				// Reset after every entry because makeDirectories moves currentDir. The next path
				// starts from the root again, and the open archive starts at the root.
				currentDir = rootDir;
			}
		}

		private void makeDirectories( String path )
		{
			// StringTokenizer drops empty tokens, so "a/b/" yields only "a" and "b". Because keys
			// are lowercased, the first spelling seen wins: "Docs/x" then "docs/y" share one
			// directory named "Docs".
			StringTokenizer tokenizer = new StringTokenizer( path, "/" );
			while ( tokenizer.hasMoreTokens() )
			{
				String directoryName = tokenizer.nextToken();
				if ( currentDir.getDirectory( directoryName ) == null )
				{
					currentDir.createDirectory( directoryName );
				}
				currentDir = currentDir.getDirectory( directoryName );
			}
		}

		#endregion

		#region class Directory

		/// <summary>
		/// One node of the in-memory tree. Child directories and files are keyed by lowercase name,
		/// while the values keep the original spelling.
		/// </summary>
		private class Directory
		{
			public readonly String name;
			public readonly Directory parent;
			private readonly com.fenvovio.jgl.HashMap dirMap;
			private readonly com.fenvovio.jgl.HashMap fileMap;

			public Directory( Directory parent, String name )
			{
				dirMap = new com.fenvovio.jgl.HashMap();
				fileMap = new com.fenvovio.jgl.HashMap();
				this.parent = parent;
				this.name = name;
			}

			public virtual Directory createDirectory( String dirName )
			{
				Directory directory = new Directory( this, dirName );
				dirMap.put( makeKey( dirName ), directory );
				return directory;
			}

			public virtual String createFile( String fileName )
			{
				fileMap.put( makeKey( fileName ), fileName );
				// The parent chain's full name plus the file name, with no leading slash.
				return getFullName() + fileName;
			}

			public virtual bool deleteFile( String fileName )
			{
				return ( fileMap.remove( makeKey( fileName ) ) != null );
			}

			public virtual Directory getDirectory( String dirName )
			{
				return ( Directory ) dirMap.get( makeKey( dirName ) );
			}

			public virtual String getFile( String fileName )
			{
				return ( String ) fileMap.get( makeKey( fileName ) );
			}

			public virtual String[] getFileNames()
			{
				String[] names = new String[ fileMap.size() ];
				Enumeration enumeration = fileMap.elements();
				for ( int i = 0; i < names.Length; i++ )
				{
					names[ i ] = ( String ) enumeration.nextElement();
				}
				return names;
			}


			public virtual String getFullName()
			{
				// buildFullName recurses to the root first, so names come out outermost first. The
				// root gives "", and "img" under "docs" gives "docs/img/".
				java.lang.StringBuffer nameBuffer = new java.lang.StringBuffer();
				buildFullName( nameBuffer );
				return nameBuffer.ToString();
			}


			private void buildFullName( java.lang.StringBuffer nameBuffer )
			{
				if ( parent != null )
				{
					parent.buildFullName( nameBuffer );
					nameBuffer.append( name );
					nameBuffer.append( '/' );
				}
			}

			private String makeKey( String name ) 
      {
				// Lowercasing every key makes all lookups and duplicate checks in the tree
				// case-insensitive.
				return StringImpl.toLowerCase( name );
			}
		}

		#endregion



    #region ZipEntryOutputStream

		/// <summary>
		/// The per-entry stream handed out by createFileStream; it forwards writes to the shared
		/// ZIP stream but does not own it.
		/// </summary>
		private class ZipEntryOutputStream : OutputStream
		{
			private readonly ZipOutputStream zipStream;

			public ZipEntryOutputStream( ZipOutputStream zipStream )
			{
				this.zipStream = zipStream;
			}

			///<exception cref="IOException"/>
			public override void close() 
      {
				// Ends only the current entry; the ZIP stream stays open for later entries and is
				// closed by the archive's close.
				zipStream.closeEntry();
			}

			///<exception cref="IOException"/>
			public override void write( int aByte ) 
      {
				sbyte[] buffer = new sbyte[ 1 ];
				// Keeps the low eight bits as a signed byte, e.g. 200 becomes -56.
				buffer[ 0 ] = ( sbyte ) aByte;
				write( buffer, 0, 1 );
			}

			///<exception cref="IOException"/>
			public override void write( sbyte[] buffer ) 
      {
				write( buffer, 0, buffer.Length );
			}

			///<exception cref="IOException"/>
			public override void write( sbyte[] buffer, int offset, int length ) 
      {
				zipStream.write(buffer,offset,length);
			}
		}

    #endregion
	}
}
