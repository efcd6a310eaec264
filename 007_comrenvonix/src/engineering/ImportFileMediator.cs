namespace com.renvonix.engineering
{
	
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfacesAttribute;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	
	using Out = com.renvonix.net.Out;
	using RemoteFile = com.renvonix.net.RemoteFile;
	using IUserException = com.renvonix.executive.IUserException;
	using LException = com.renvonix.executive.locale.LException;
	using UserContext = com.renvonix.admin.UserContext;
	using IDrawingSessionFactory = com.renvonix.drawing.IDrawingSessionFactory;
	using IBusyBodyContextObject = com.renvonix.utils.IBusyBodyContextObject;
	using SerializableImage = com.renvonix.utils.SerializableImage;
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	using Array = com.fenvovio.jgl.Array;
	using HashMap = com.fenvovio.jgl.HashMap;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using ThrowableWrapper = com.ms.vjsharp.lang.ThrowableWrapper;
	using RepositoryVersionReference = com.renvonix.repository.RepositoryVersionReference;
	using com.renvonix.design;
	using System.IO;
	
	public partial class ImportFileMediator
	{
		
		// The key for notifying a busy body if and when necessary that the value of an import operation has potentially changed
		/// <summary>
		/// 
		/// <p> <p> <p> The key for notifying a busy body if and when necessary that the value of an import operation has potentially changed  </p> </p> </p></summary>
		private IBusyBodyContextObject busyBodyKey;
		
		// This is the factory we will use to get new design sessions
		/// <summary>
		/// 
		/// <p> <p> <p> This is the factory we will use to get new design sessions  </p> </p> </p></summary>
		private IDesignSessionFactory designFactory;
		
		// This indicates a list of sub-sessions if they exist; otherwise, indicates a list of the original sub-identifiers (freshly
		/// <summary>
		/// 
		/// <p> <p> <p> This indicates a list of sub-sessions if they exist; otherwise, indicates a list of the original sub-identifiers (freshly  </p> </p> </p></summary>
		private HashMap map;
		
		// This is the factory we will use to get new drawing sessions
		/// <summary>
		/// 
		/// <p> <p> <p> This is the factory we will use to get new drawing sessions  </p> </p> </p></summary>
		private IDrawingSessionFactory drawingFactory;
		
		// This is the root session of the design that the import operation is occurring under (if applicable)
		/// <summary>
		/// 
		/// <p> <p> <p> This is the root session of the design that the import operation is occurring under (if applicable)  </p> </p> </p></summary>
		private IDesignSession rootSession;
		
		// This is the user context we used to access the design when importing a file (when import occurs on root session)
		/// <summary>
		/// 
		/// <p> <p> <p> This is the user context we used to access the design when importing a file (when import occurs on root session)  </p> </p> </p></summary>
		private UserContext userContext;
		
		// This is the profile we should use when importing a file
		/// <summary>
		/// 
		/// <p> <p> <p> This is the profile we should use when importing a file  </p> </p> </p></summary>
		private com.renvonix.utils.Profile userProfile;
		
		/// <summary>Construct a new mediator for use importing files without a root session.
		/// 
		/// <p> <b>Throws: </b> 
		/// 
		/// </p></summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public ImportFileMediator(UserContext userContext, com.renvonix.utils.Profile userProfile, IDesignSessionFactory designFactory, IDrawingSessionFactory drawingFactory, IBusyBodyContextObject busyBodyKey):this(null, userContext, userProfile, designFactory, drawingFactory, busyBodyKey)
		{
		}
		
		/// <summary>Construct a new mediator for use importing files into the given root session.
		/// 
		/// </summary>
		public ImportFileMediator(IDesignSession rootSession, UserContext userContext, com.renvonix.utils.Profile userProfile, IDesignSessionFactory designFactory, IDrawingSessionFactory drawingFactory, IBusyBodyContextObject busyBodyKey)
		{
			{
				// The map starts empty for every mediator and is never shared between instances.
				this.map = new HashMap();
				// A null root session means the import does not run under an existing design.
				this.rootSession = rootSession;
				this.userContext = userContext;
				this.userProfile = userProfile;
				this.designFactory = designFactory;
				this.drawingFactory = drawingFactory;
				this.busyBodyKey = busyBodyKey;
			}
		}
		
		/// <summary>Imports the specified file into the root session using the given import file operation
		/// options
		/// 
		/// <p> <b>Throws: </b> 
		/// 
		/// </p></summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual IEngineeringSession importFile(RemoteFile remoteFile, ImportFileOperationOptions importFileOptions, Out @out)
		{
			// A one-slot array that the four-argument overload can fill with a file name; the name
			// is dropped here.
			string[] fileNames = new string[1];
			
			return importFile(remoteFile, importFileOptions, @out, fileNames);
		}
		
		/// <summary>Imports the specified file: a drawing that this program wrote to STEP, and a file
		/// of the other kinds that a drawing takes (CGM, DWG, DXF), opens as a new drawing session,
		/// any other file as a design session under the root session. The
		/// imported file's name goes to fileNames[0]; all driven versions of the new session are
		/// brought up to date.
		/// 
		/// <p> <b>Throws: </b> ImportException with the failure that the design factory reports.
		/// 
		/// </p></summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual IEngineeringSession importFile(RemoteFile remoteFile, ImportFileOperationOptions importFileOptions, Out @out, string[] fileNames)
		{
			IEngineeringSession session;
			string extension = ("" + getFileExtension(remoteFile.sourceName)).ToLowerInvariant();
			if (extension == "cgm" || extension == "dwg" || extension == "dxf" || isRenvonixNativeDrawing(remoteFile, extension))
			{
				session = drawingFactory.newImportedSession(userContext, userProfile, remoteFile, @out, importFileOptions, busyBodyKey);
			}
			else
			{
				java.lang.Exception[] failure = new java.lang.Exception[1];
				session = designFactory.newImportedSession(userContext, userProfile, remoteFile, rootSession, importFileOptions, @out, failure, busyBodyKey);
				if (failure[0] != null)
				{
					throw new ImportFileMediator.ImportException(failure[0]);
				}
			}
			fileNames[0] = remoteFile.sourceName;
			refreshAllVersions(session);
			return session;
		}
		
		/// <summary>Imports the image with the given file name.
		/// 
		/// <p> <b>Throws: </b> 
		/// 
		/// </p></summary>
		[JavaThrownExceptions("1;com/renvonix/executive/locale/LException;")]
		public static SerializableImage importImage(string imageFileName)
		{
			string[] imageFileNames = new string[]{imageFileName};
			
			SerializableImage[] images = ImportFileMediator.importImages(imageFileNames);
			SerializableImage result;
			// Both a null result and an empty result give null, so callers must check for null
			// rather than catch an exception.
			if ((images != null) && (images.Length > 0))
			{
				result = images[0];
			}
			else
			{
				result = null;
			}
			
			return result;
		}
		
		/// <summary>Imports the images with the given file names.
		/// 
		/// <p> <b>Throws: </b> 
		/// 
		/// </p></summary>
		[JavaThrownExceptions("1;com/renvonix/executive/locale/LException;")]
		public static SerializableImage[] importImages(string[] imageFileNames)
		{
			Array validImages = new Array();
			// Stays false in this method, so the first file that fails to load throws at once and
			// later names are never tried.
			bool oneImageSize = false;
			for (int count = 0; count < imageFileNames.Length; count++)
			{
				string imageFileName = imageFileNames[count];
				
				try
				{
					SerializableImage image = new SerializableImage(imageFileName);
					
					validImages.add(image);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t=com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					
					// The stack trace is printed only at log level 3 or higher; the exception is
					// raised either way.
					if (ApplicationContext.getSingleton().getLogLevel() >= 3)
					{
						
						t.printStackTrace();
					}
					
					if (!oneImageSize)
					{
						// The failing file name goes to the message as its positional argument.
						throw new ImportFileMediator.UnsupportedFormatException("ERR_INVALID_IMAGE", imageFileName);
					}
				}
			}
			
			SerializableImage[] images;
			// The result holds only images that loaded, in input order.
			if (validImages.size() > 0)
			{
				int count = validImages.size();
				images = new SerializableImage[count];
				validImages.copyTo(images);
			}
			else
			{
				// An empty name array reaches this point and returns null instead of throwing.
				if (imageFileNames.Length > 1)
				{
					throw new ImportFileMediator.UnsupportedFormatException("ERR_ALL_IMAGES_INVALID", true);
				}
				else
				{
					images = null;
				}
			}
			
			return images;
		}
		
		private string getFileExtension(string filename)
		{
			string extension = null;
			if (filename != null)
			{
                // Yields -1 when there is no dot, so the increment below gives 0 and the whole
                // name is returned.
                int subindex = filename.LastIndexOf('.');
				// "part.stp" gives index 4, so subindex 5 and "stp"; a name ending in a dot gives
				// null because subindex equals the length.
				if ((subindex = subindex + 1) != filename.Length)
				{
					extension = filename.Substring(subindex);
				}
			}
			
			return extension;
		}
		
		private bool isRenvonixNativeDrawing(RemoteFile remoteFile, string fileExtension)
		{
			// The file is opened even when the extension is not stp; a missing or locked file
			// throws here.
			string txtPath = remoteFile.getFile().ToString();
			bool drawingWorkspace = false;
			// The using statement also closes the StreamReader.
			using (StreamReader sr = new StreamReader(txtPath))
			{
				string line = "";
				int i = 0;
				bool renvonixSchema = false;

				// Only STEP files can be native drawings; every other extension returns false.
				if ("stp".Equals(fileExtension, System.StringComparison.OrdinalIgnoreCase))
				{
					// The schema must show up within the first lines; after that only the drawing workspace is looked for
					while ((line = sr.ReadLine()) != null)
					{
						i++;
						// Lines 1 to 49 may set the schema flag; after that a file without the
						// schema stops being scanned.
						if (i < 50)
						{
							if ((line.Contains("FILE_SCHEMA")) && (line.Contains("RENVONIX_SCHEMA")))
								renvonixSchema = true;
							// Lines holding a backslash are skipped, so an escaped or path-like
							// mention of the workspace does not count.
							if (renvonixSchema && (line.Contains("DRAWINGWORKSPACE")) && (!line.Contains("\\")))
								drawingWorkspace = true;
						}
						else if (renvonixSchema)
						{
							if ((line.Contains("DRAWINGWORKSPACE")) && (!line.Contains("\\")))
								drawingWorkspace = true;
						}
						else
						{
							// Stops after 49 lines with no schema, so large foreign STEP files are
							// not read to the end.
							break;
						}

						// The scan stops at the first match, so at most the lines up to it are
						// read.
						if (drawingWorkspace)
						{
							break;
						}
					}
				}
			}

			
			return drawingWorkspace;
		}
		
		/// <summary>
		/// Walks depth first, so every sub session is updated before the session that holds it.
		/// </summary>
		private void refreshAllVersions(IEngineeringSession session)
		{
			ImportFileMediator self = this;
			
			// Recursively refresh all driven sub-versions of every sub session
			if (session != null)
			{
				ForwardIterator iter = session.getAllVersions().start();
				while (!iter.atEnd())
				{
					RepositoryVersionReference version = (RepositoryVersionReference) iter.get();
					
					// Versions with no open sub session are skipped, and the recursion goes no
					// further down them.
					IEngineeringSession subSession = session.getSubSessionForVersion(version);
					if (subSession != null)
					{
						self.refreshAllVersions(subSession);
					}
					
					iter.advance();
				}
				
				// Once we're done looping over every sub version, be sure to fully upgrade the
				// given session
				((IEngineeringSessionReplicated) session).updateAllVersions();
			}
		}
		
		//CHECKSTYLE:OFF
		[JavaFlags(41)]
		public class ImportException:LException
		{
			[JavaFlags(0)]
			public ImportException(java.lang.Exception exception) : base(exception)
			{
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object result = base.MemberwiseClone();
				
				return result;
			}
		}
		
		[JavaFlags(41)]
		[JavaInterfaces("1;com/renvonix/executive/IUserException;")]
		public class UnsupportedFormatException:LException, IUserException
		{
			/// <summary>
			/// The flag tells the base class whether the text is a resource ID to look up or a
			/// literal message.
			/// </summary>
			public UnsupportedFormatException(string messageOrResourceID, bool isResourceID):base(messageOrResourceID, isResourceID)
			{
			}
			
			public UnsupportedFormatException(string resourceID, string positionalArgument):base(resourceID, positionalArgument)
			{
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object result = base.MemberwiseClone();
				
				return result;
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			object result = base.MemberwiseClone();
			
			return result;
		}
		
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		//CHECKSTYLE:ON
	}
}
