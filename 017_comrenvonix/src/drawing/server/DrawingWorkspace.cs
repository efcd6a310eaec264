/*
 * Server-side workspace that owns one Drawing and wraps it for the engineering workspace
 * framework. Its factories build it in one of three ways: with default properties and a first
 * sheet, empty for a converter to fill, or by converting a STEP, CGM, DWG or DXF file. Version,
 * format and parameter calls are mostly forwarded to the owned drawing. Detailing, display and
 * thread-representation options are kept as separate objects and refreshed from the workspace
 * properties in updateOptions. persist and saveToSTEP both go through a STEP export, and terminate
 * releases the drawing and topology context, after which calls that dereference the drawing cannot
 * run.
 */
namespace com.renvonix.drawing.server
{
	using com.renvonix.admin;
	using com.renvonix.drawing;
	using com.renvonix.drawing.cgm;
	using com.renvonix.drawing.dwg;
	using com.renvonix.drawing.rose;
	using com.renvonix.engineering;
	using com.renvonix.engineering.server;
	using com.renvonix.executive;
	using com.renvonix.executive.locale;
	using com.renvonix.geometry;
	using com.renvonix.net;
	using com.renvonix.net.dom;
	using com.renvonix.os;
	using com.renvonix.parametrics.server;
	using com.renvonix.repository;
	using com.renvonix.rose;
	using com.renvonix.topology.server;
	using com.renvonix.utils;
	using com.ms.vjsharp.lang;
	using com.fenvovio.jgl;
	using System;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Security.Permissions;
	using com.ms.vjsharp.cor;
	[Serializable, JavaInterfaces("1;com/renvonix/drawing/IDrawingWorkspace;")]
	public class DrawingWorkspace : EngineeringWorkspace, IDrawingWorkspace
	{
		/// <summary>
		/// Passed to the topology context factory as the only argument when the constructor creates
		/// the context.
		/// </summary>
		private const int ENDOFFILE = -1;

		/// <summary>
		/// The topology context and the three option objects are marked NonSerialized, so only the
		/// drawing is written when the workspace is serialized.
		/// </summary>
		[JavaFlags(130), NonSerialized]
		private TopologyContext topologyContext;

		[JavaFlags(130), NonSerialized]
		private DetailingOptions detailingOptions;

		[JavaFlags(130), NonSerialized]
		private DrawingDisplayOptions drawingDisplayOptions;

		[JavaFlags(130), NonSerialized]
		private ThreadRepresentationOptions threadRepresentationOptions;

		/// <summary>
		/// The drawing this workspace owns. It is set by initialize or setOwnedDrawing and cleared
		/// by terminate, and most forwarding methods use it without a null check.
		/// </summary>
		private Drawing drawing;

		/// <summary>
		/// Private, so instances come only from the static factories and copy. Each instance gets
		/// its own topology context and fresh option objects. The drawing is attached afterwards
		/// because the Drawing constructor takes the workspace itself.
		/// </summary>
		private DrawingWorkspace(RepositoryVersionReference originalVersion) : base(originalVersion, true)
		{
			this.topologyContext = TopologyContextFactory.getSingleton().newInstance(DrawingWorkspace.ENDOFFILE);
			this.detailingOptions = new DetailingOptions();
			this.drawingDisplayOptions = new DrawingDisplayOptions();
			this.threadRepresentationOptions = new ThreadRepresentationOptions();
		}

		/// <summary>
		/// Builds a workspace for a new drawing. The drawing is created against the new workspace,
		/// then initialize sets the properties from the user profile, creates the first sheet with
		/// the given scale and size, and adds any template content.
		/// </summary>
		public static DrawingWorkspace newDrawingWorkspace(Profile userProfile, RepositoryVersionReference originalVersion, string defaultName, RepositoryVersionReference template, double scaleNumerator, double scaleDenominator, UserContext userContext, ExtentUV drawingSheetSize)
		{
			DrawingWorkspace drawingWorkspace = new DrawingWorkspace(originalVersion);
			drawingWorkspace.initialize(new Drawing(drawingWorkspace), userProfile, defaultName, template, scaleNumerator, scaleDenominator, userContext, drawingSheetSize);
			return drawingWorkspace;
		}

		/// <summary>
		/// Builds a workspace holding an empty drawing with no properties or sheets, for converters
		/// that fill it in afterwards.
		/// </summary>
		public static DrawingWorkspace newImportDrawingWorkspace(RepositoryVersionReference originalVersion)
		{
			DrawingWorkspace drawingWorkspace = new DrawingWorkspace(originalVersion);
			Drawing drawing = new Drawing(drawingWorkspace);
			drawingWorkspace.setOwnedDrawing(drawing);
			return drawingWorkspace;
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public static DrawingWorkspace newImportedWorkspace(DrawingSession session, Profile userProfile, RemoteFile remoteFile, ImportFileOperationOptions importFileOptions, Out @out, UserContext userContext)
		{
			// Takes the text after the last dot as the extension. For "part.DWG" the last dot is
			// at 4, the start is 5 and the length is 8, giving "DWG", which then matches ignoring
			// case. With no dot, lastIndexOf gives -1, so the whole name is taken. A name ending
			// in a dot gives an empty extension, which matches no branch.
			int lastDotIndex = StringImpl.lastIndexOf(remoteFile.sourceName, '.');
			int extensionStart = lastDotIndex + 1;
			string extension = (extensionStart != StringImpl.length(remoteFile.sourceName) ? StringImpl.substring(remoteFile.sourceName, extensionStart, StringImpl.length(remoteFile.sourceName)) : "");
			try
			{
				if (StringImpl.equalsIgnoreCase(extension, "stp"))
				{
					IBusyBodyContextObject busyBodyContext = session.getBusyBodyContext();
					try
					{
						// The STEP path reports progress in two stages, each ended by a consume
						// call: first fetching the remote file through a callback, then converting
						// it.
						int[] numArray = new int[] { 25, 75 };
						BusyBodyManager.start(busyBodyContext, numArray);
						string name = com.ms.wfc.io.File.getName(remoteFile.sourceName);
						BusyBodyManager.setProgressText(busyBodyContext, LString.getLocalizedString("SERVER_LOADING_PROGRESS", name));
						java.io.File file = remoteFile.getFile(new RemoteFileCallback(busyBodyContext));
						BusyBodyManager.consume(busyBodyContext);
						BusyBodyManager.setProgressText(busyBodyContext, LString.getLocalizedString("SERVER_PROCESSING", name));
						// Cancelling is turned off before the conversion stage begins.
						BusyBodyManager.setAllowCancel(busyBodyContext, false);
						STEPFileManager sTEPFileManager = new STEPFileManager();
						sTEPFileManager.setOriginalFileName(remoteFile.sourceName);
						// The STEP branch replaces the caller's options with fresh ones that have
						// healing turned off.
						importFileOptions = new ImportFileOperationOptions();
						importFileOptions.setHealOnImport(false);
						EngineeringWorkspace engineeringWorkspace = sTEPFileManager.getWorkspace(session, userProfile, remoteFile.getFile().getAbsolutePath(), importFileOptions, @out);
						BusyBodyManager.consume(busyBodyContext);
						// A STEP file can yield another kind of engineering workspace; anything
						// that is not a drawing workspace is rejected by throwing.
						if (!(engineeringWorkspace is DrawingWorkspace))
						{
							throw new java.lang.Exception();
						}
						else
						{
							return (DrawingWorkspace)engineeringWorkspace;
						}
					}
					finally
					{
						// Progress reporting is stopped whether the STEP import returns or throws.
						BusyBodyManager.stop(busyBodyContext);
					}
				}
				if (StringImpl.equalsIgnoreCase(extension, "cgm"))
				{
					// CGM, DWG and DXF files are handed to their converters, which build and
					// return the workspace themselves.
					return (new CgmDrawingConverter()).importFile(session, userProfile, remoteFile.getFile().getAbsolutePath(), @out, userContext);
				}
				if (StringImpl.equalsIgnoreCase(extension, "dwg") || StringImpl.equalsIgnoreCase(extension, "dxf"))
				{
					return (new DwgDrawingConverter()).importDWGFile(session, userProfile, remoteFile.getFile().getAbsolutePath(), @out, userContext, importFileOptions);
				}
			}
			catch (System.Exception)
			{
				// On an exception from an import, a localized failure message is passed back
				// through @out and null is returned. The message is appended to the Sequence
				// already held there, or else set as a new one-element Array.
				Object argument = @out.getArgument();
				if (argument != null && argument is Sequence)
				{
					((Sequence)(@out.getArgument())).add(StringImpl.createString(LString.getLocalizedString("SERVER_FILE_WAS_NOT")));
					return null;
				}
				Sequence messageArguments = new com.fenvovio.jgl.Array();
                messageArguments.add(StringImpl.createString(LString.getLocalizedString("SERVER_FILE_WAS_NOT")));
                @out.setArgument(messageArguments);
				return null;
			}
			// Reached only when the extension matched no branch. It is thrown outside the try, so
			// it reaches the caller instead of becoming a null result.
			throw new LException("SERVER_UNSUPPORTE_DRAWING_TYPE_0", extension);
		}

		public virtual IDrawing getOwnedDrawing()
		{
			return this.drawing;
		}

		public override IWorkspace copy()
		{
			DrawingWorkspace drawingWorkspace = new DrawingWorkspace(this.getOriginalVersion());
			// The copy shares the original version reference and gets the copy of the drawing that
			// copyIntoWorkspace makes for the new workspace.
			drawingWorkspace.setOwnedDrawing(this.drawing.copyIntoWorkspace(drawingWorkspace));
			return drawingWorkspace;
		}

		public override bool isEquivalent(IWorkspace workspace)
		{
			// True only when the other workspace is a drawing workspace whose owned drawing Equals
			// this one's; any other workspace type gives false.
			return (!(workspace is IDrawingWorkspace) || !this.drawing.Equals(((IDrawingWorkspace)workspace).getOwnedDrawing()) ? false : true);
		}

		public virtual bool isLightLoadCapable()
		{
			// Files written by a version older than 8.2 cannot be light-loaded. Major 7 gives
			// false, major 8 minor 1 gives false, and 8.2 or 9.0 give true. A workspace with no
			// stepFileVersion property counts as capable.
			string stepFileVersion = (string)this.getProperty("stepFileVersion");
			if (stepFileVersion != null)
			{
				ProductVersion productVersion = new ProductVersion(stepFileVersion);
				if (productVersion.getMajorVersion() < 8 || (productVersion.getMajorVersion() == 8 && productVersion.getMinorVersion() < 2))
				{
					return false;
				}
			}
			return true;
		}

		public virtual void exportToAutoCadFile(string filename, int version, int type, bool isShowingAnnotations, IBusyBodyContextObject key)
		{
			(new DwgDrawingConverter()).exportToAutoCadFile(this, filename, version, type, isShowingAnnotations, key);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual sbyte[] exportToByteArray()
		{
			return null;
		}

		public override Container getAllVersions()
		{
			return this.drawing.getAllVersions();
		}

		public virtual Sequence getBOMViewsOnActiveSheet()
		{
			Sequence bomViews = new com.fenvovio.jgl.Array();
			int sheetIndex = 0;
			// The active sheet comes from the DrawingActiveSheetIndex property and falls back to
			// sheet 0 when that is not set. Only inhabitants that are BOMView instances are
			// collected, in the sheet's inhabitant order.
			java.lang.Integer activeSheetIndex = (java.lang.Integer)this.getProperty("DrawingActiveSheetIndex");
			if (activeSheetIndex != null)
			{
				sheetIndex = activeSheetIndex.intValue();
			}
			IDrawingSheet sheetByIndex = this.drawing.getSheetByIndex(sheetIndex);
			Sequence inhabitants = sheetByIndex.getInhabitants();
			ForwardIterator forwardIterator = inhabitants.start();
			while (forwardIterator.hasMoreElements())
			{
				if (forwardIterator.get() is BOMView)
				{
                    bomViews.add(forwardIterator.get());
				}
				forwardIterator.advance();
			}
			return bomViews;
		}

		public virtual DetailingOptions getDetailingOptions()
		{
			return this.detailingOptions;
		}

		public virtual DrawingDisplayOptions getDrawingDisplayOptions()
		{
			return this.drawingDisplayOptions;
		}

		public virtual ThreadRepresentationOptions getThreadRepresentationOptions()
		{
			return this.threadRepresentationOptions;
		}

		public virtual bool getDefaultAutoCreateBendCenters()
		{
			return this.detailingOptions.autoCreateBendCenters;
		}

		public virtual bool getDefaultAutoCreateCenterLines()
		{
			return this.detailingOptions.autoCreateCenterLines;
		}

		public virtual bool getDefaultAutoCreateCenterMarks()
		{
			return this.detailingOptions.autoCreateCenterMarks;
		}

		public virtual bool getDefaultAutoCreateCosmeticThreads()
		{
			return this.detailingOptions.autoCreateCosmeticThreads;
		}

		public virtual bool getDefaultAutoCreateHoleCallouts()
		{
			return this.detailingOptions.autoCreateHoleCallouts;
		}

		public virtual bool getDefaultAutoCreateExternalThreadCallouts()
		{
			return this.detailingOptions.autoCreateExternalThreadCallouts;
		}

		public virtual CenterLineBundle getDefaultCenterLineBundle()
		{
			return this.detailingOptions.centerLineBundle;
		}

		public virtual bool getDefaultProjectDesignDimensions()
		{
			return this.detailingOptions.autoProjectDesignDimensions;
		}

		public override HashSet getIdsOfUsedDimStyles()
		{
			// Collects every dimension style id in use, starting with the default style. It then
			// adds the ids on each sheet's own block definition and on the block definition of
			// each inhabitant of every sheet. Null or negative ids are skipped, and the set
			// removes duplicates, so a style used on several sheets appears once.
			HashSet hashSet = new HashSet();
			hashSet.add(this.getDefaultDimStyle().getId());
			Sequence sheets = this.drawing.getSheets();
			ForwardIterator forwardIterator = sheets.start();
			while (!forwardIterator.atEnd())
			{
				DrawingSheet drawingSheet = (DrawingSheet)forwardIterator.nextElement();
				ForwardIterator forwardIterator1 = drawingSheet.getBlockDefinitionLocal().getDimensions().start();
				while (!forwardIterator1.atEnd())
				{
					BlockDimension blockDimension = (BlockDimension)forwardIterator1.nextElement();
					DimensionUV dimension = blockDimension.getDimension();
					java.lang.Integer dimensionStyleId = dimension.getDimensionStyleId();
					if (dimensionStyleId != null && dimensionStyleId.intValue() >= 0)
					{
						hashSet.add(dimensionStyleId);
					}
				}
				ForwardIterator forwardIterator2 = drawingSheet.getInhabitants().start();
				while (!forwardIterator2.atEnd())
				{
					BlockDefinition blockDefinitionLocal = ((SheetInhabitant)forwardIterator2.nextElement()).getBlockDefinitionLocal();
					ForwardIterator forwardIterator3 = blockDefinitionLocal.getDimensions().start();
					while (!forwardIterator3.atEnd())
					{
						BlockDimension blockDimension1 = (BlockDimension)forwardIterator3.nextElement();
						DimensionUV dimensionUV = blockDimension1.getDimension();
						java.lang.Integer integer = dimensionUV.getDimensionStyleId();
						if (integer != null && integer.intValue() >= 0)
						{
							hashSet.add(integer);
						}
					}
				}
			}
			return hashSet;
		}

		public virtual bool getOptimizeSegmentation()
		{
			return this.drawingDisplayOptions.optimizeSegmentation;
		}

		public virtual bool getEnableFHL()
		{
			return this.drawingDisplayOptions.enableFHL;
		}

		public override bool getShowReferenceNodes()
		{
			return this.drawingDisplayOptions.showReferenceNodes;
		}

		public virtual TopologyContext getTopologyContext()
		{
			return this.topologyContext;
		}

		/// <summary>
		/// The image views on the first sheet of a template version; empty when the template is
		/// not a drawing.
		/// </summary>
		public virtual Sequence getImageViewsForVersionLocal(RepositoryVersionReference version, UserContext userContext)
		{
			DrawingWorkspace template = this.getWorkspaceForVersionLocal(version, userContext) as DrawingWorkspace;
			return (template == null) ? new com.fenvovio.jgl.Array() : ((DrawingSheet)template.getOwnedDrawingLocal().getSheetByIndex(0)).getImageViews();
		}

		public virtual Drawing getOwnedDrawingLocal()
		{
			return this.drawing;
		}

		public override ParameterTable getParameterTable()
		{
			// Returns null rather than failing when no drawing is attached, as after terminate.
			return (this.drawing != null ? this.drawing.getParameterTable() : null);
		}

		[JavaThrownExceptions("1;System/Exception;")]
		public override void persist(string storageFilename, int meshProviderHandle)
		{
			// Writes the drawing as a structured storage file. STEP data is exported to a
			// temporary file, then copied into a STEP_DATA stream inside a newly created compound
			// file opened for exclusive write.
			DrawingWorkspaceConverter drawingWorkspaceConverter = new DrawingWorkspaceConverter(null);
			string str = (string)this.getProperty("name");
			string tempFileName = OSAdapter.getSingleton().getTempFileName(null, "tempDrawing", ".stp");
			IStorage storage = null;
			IStream stream = null;
			try
			{
				Ole32API.StgCreateDocfile(storageFilename, STGM.CREATE | STGM.WRITE | STGM.SHARE_EXCLUSIVE, new uint(), ref storage);
				storage.CreateStream("STEP_DATA", (uint)(STGM.CREATE | STGM.WRITE | STGM.SHARE_EXCLUSIVE), new uint(), new uint(), ref stream);
				// The converter is given the root storage before exportSTEPFile runs.
				drawingWorkspaceConverter.setWorkspaceRootStorage(storage);
				drawingWorkspaceConverter.exportSTEPFile(this, tempFileName, false);
				FileHelper.copyFileToIStream(tempFileName, stream);
				// On success the stream is released first, then the storage is committed and
				// released. Each reference is set to null so that the finally block does not
				// release it again.
				System.Runtime.InteropServices.Marshal.ReleaseComObject(stream);
				stream = null;
				storage.Commit(new uint());
				System.Runtime.InteropServices.Marshal.ReleaseComObject(storage);
				storage = null;
			}
			catch (System.Exception exception1)
			{
				// Any failure is rethrown as a java.lang.Exception that carries the original
				// exception's text.
				System.Exception exception = exception1;
				throw new java.lang.Exception(exception.ToString());
			}
			finally
			{
				// References are still non-null here only when the try failed partway; whatever
				// was opened is committed and released.
				if (stream != null)
				{
					stream.Commit(0);
					System.Runtime.InteropServices.Marshal.ReleaseComObject(stream);
					stream = null;
				}
				if (storage != null)
				{
					storage.Commit(new uint());
					System.Runtime.InteropServices.Marshal.ReleaseComObject(storage);
					storage = null;
				}
				// The temporary STEP file is deleted whether or not the export succeeded.
				java.io.File file = new java.io.File(tempFileName);
				if (file.exists())
				{
					file.delete();
				}
			}
		}

		public override void replaceVersion(RepositoryVersionReference parentVersion, RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion)
		{
			this.replaceVersion(parentVersion, oldVersion, newVersion, false);
		}

		public virtual void replaceVersion(RepositoryVersionReference parentVersion, RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion, bool isDefaultUpdate)
		{
			this.drawing.replaceVersion(parentVersion, oldVersion, newVersion, isDefaultUpdate);
		}

		/// <summary>
		/// Every replaceVersion overload forwards to the drawing. This two-argument form passes no
		/// parent and false for isDefaultUpdate.
		/// </summary>
		public override void replaceVersion(RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion)
		{
			this.drawing.replaceVersion(null, oldVersion, newVersion, false);
		}

		public override void registerConstituentChange(RepositoryVersionReference parentReference, RepositoryVersionReference childReference)
		{
			this.drawing.registerConstituentChange(parentReference, childReference);
		}

		/// <summary>
		/// Unlike persist, this writes a plain STEP file straight to filename and passes true as
		/// the converter's third argument.
		/// </summary>
		public virtual void saveToSTEP(string filename)
		{
			(new DrawingWorkspaceConverter(null)).exportSTEPFile(this, filename, true);
		}

		/// <summary>
		/// Terminates the drawing before the topology context, then drops both and clears the
		/// session. The null checks let it run more than once. Afterwards, methods that use the
		/// drawing without a check can no longer be called.
		/// </summary>
		public virtual void terminate()
		{
			if (this.drawing != null)
			{
				this.drawing.terminate();
			}
			if (this.topologyContext != null)
			{
				this.topologyContext.terminate();
			}
			this.topologyContext = null;
			this.drawing = null;
			this.setSession(null);
		}

		public override void updateAllVersions(bool deepUpdate)
		{
			this.drawing.updateAllVersions();
		}

		public override void updateAllVersions(bool deepUpdate, java.lang.Integer configID)
		{
			this.drawing.updateAllVersions();
		}

		public override void updateAllFormats()
		{
			// Unlike updateAllVersions, this tolerates a missing drawing.
			if (this.drawing != null)
			{
				this.drawing.updateFormatHolders();
			}
		}

		public virtual void updateVersion(RepositoryVersionReference version)
		{
			this.drawing.updateVersion(version);
		}

		[JavaFlags(12)]
		public new static Profile newEngineeringDefaults(Profile userProfile, string name, int type, string propertiesKey)
		{
			// Starts from the engineering defaults, then copies each drawing-specific setting from
			// the user profile. Each setting is read under propertiesKey, a backslash and the
			// setting name, and stored under the bare name. With the key "Drawing Workspace" that
			// initialize uses, "Hatch Pattern" is read from "Drawing Workspace\Hatch Pattern".
			Profile profile = EngineeringWorkspace.newEngineeringDefaults(userProfile, name, type, propertiesKey);
			profile.setValue("Center Marks Style", userProfile.getValue(string.Concat(propertiesKey, '\\', "Center Marks Style")));
			profile.setValue("Center Marks Size", userProfile.getValue(string.Concat(propertiesKey, '\\', "Center Marks Size")));
			profile.setValue("Show Bend Centers", userProfile.getValue(string.Concat(propertiesKey, '\\', "Show Bend Centers")));
			profile.setValue("Show Center Lines", userProfile.getValue(string.Concat(propertiesKey, '\\', "Show Center Lines")));
			profile.setValue("Show Center Marks", userProfile.getValue(string.Concat(propertiesKey, '\\', "Show Center Marks")));
			profile.setValue("Auto Create Cosmetic Threads", userProfile.getValue(string.Concat(propertiesKey, '\\', "Auto Create Cosmetic Threads")));
			profile.setValue("Auto Project Design Dimensions", userProfile.getValue(string.Concat(propertiesKey, '\\', "Auto Project Design Dimensions")));
			profile.setValue("Auto Create Hole Callouts", userProfile.getValue(string.Concat(propertiesKey, '\\', "Auto Create Hole Callouts")));
			profile.setValue("Auto Create External Thread Callouts", userProfile.getValue(string.Concat(propertiesKey, '\\', "Auto Create External Thread Callouts")));
			profile.setValue("Center Lines Extension", userProfile.getValue(string.Concat(propertiesKey, '\\', "Center Lines Extension")));
			profile.setValue("Center Lines Gap", userProfile.getValue(string.Concat(propertiesKey, '\\', "Center Lines Gap")));
			profile.setValue("Hatch Pattern", userProfile.getValue(string.Concat(propertiesKey, '\\', "Hatch Pattern")));
			profile.setValue("Hatching Scale", userProfile.getValue(string.Concat(propertiesKey, '\\', "Hatching Scale")));
			profile.setValue("Hatching Angle", userProfile.getValue(string.Concat(propertiesKey, '\\', "Hatching Angle")));
			profile.setValue("Hatching Color", userProfile.getValue(string.Concat(propertiesKey, '\\', "Hatching Color")));
			profile.setValue("Hatching Line Weight", userProfile.getValue(string.Concat(propertiesKey, '\\', "Hatching Line Weight")));
			profile.setValue("Hatching Start Offset", userProfile.getValue(string.Concat(propertiesKey, '\\', "Hatching Start Offset")));
			profile.setValue("Offset Hatching Angles", userProfile.getValue(string.Concat(propertiesKey, '\\', "Offset Hatching Angles")));
			profile.setValue("Hatching Angle Offset", userProfile.getValue(string.Concat(propertiesKey, '\\', "Hatching Angle Offset")));
			profile.setValue("Use Third Angle Projections", userProfile.getValue(string.Concat(propertiesKey, '\\', "Use Third Angle Projections")));
			profile.setValue("Detail View Layer ID", userProfile.getValue(string.Concat(propertiesKey, '\\', "Detail View Layer ID")));
			profile.setValue("Detail View Font", userProfile.getValue(string.Concat(propertiesKey, '\\', "Detail View Font")));
			profile.setValue("Section View Style", userProfile.getValue(string.Concat(propertiesKey, '\\', "Section View Style")));
			profile.setValue("Section View Font", userProfile.getValue(string.Concat(propertiesKey, '\\', "Section View Font")));
			profile.setValue("Display_Optimize", userProfile.getValue(string.Concat(propertiesKey, '\\', "Display_Optimize")));
			profile.setValue("Enable_FHL", userProfile.getValue(string.Concat(propertiesKey, '\\', "Enable_FHL")));
			profile.setValue("Show Reference Nodes", userProfile.getValue(string.Concat(propertiesKey, '\\', "Show Reference Nodes")));
			profile.setValue("External_Minor_Dia_Radial_Layer_ID", userProfile.getValue(string.Concat(propertiesKey, '\\', "External_Minor_Dia_Radial_Layer_ID")));
			profile.setValue("External_Minor_Dia_Axial_Layer_ID", userProfile.getValue(string.Concat(propertiesKey, '\\', "External_Minor_Dia_Axial_Layer_ID")));
			profile.setValue("External_Thread_End_Layer_ID", userProfile.getValue(string.Concat(propertiesKey, '\\', "External_Thread_End_Layer_ID")));
			profile.setValue("External_Runout_Visible", userProfile.getValue(string.Concat(propertiesKey, '\\', "External_Runout_Visible")));
			profile.setValue("External_Start_Angle", userProfile.getValue(string.Concat(propertiesKey, '\\', "External_Start_Angle")));
			profile.setValue("External_Empty_Angle", userProfile.getValue(string.Concat(propertiesKey, '\\', "External_Empty_Angle")));
			profile.setValue("Internal_Minor_Dia_Radial_Layer_ID", userProfile.getValue(string.Concat(propertiesKey, '\\', "Internal_Minor_Dia_Radial_Layer_ID")));
			profile.setValue("Internal_Minor_Dia_Axial_Layer_ID", userProfile.getValue(string.Concat(propertiesKey, '\\', "Internal_Minor_Dia_Axial_Layer_ID")));
			profile.setValue("Internal_Start_Angle", userProfile.getValue(string.Concat(propertiesKey, '\\', "Internal_Start_Angle")));
			profile.setValue("Internal_Empty_Angle", userProfile.getValue(string.Concat(propertiesKey, '\\', "Internal_Empty_Angle")));
			profile.setValue("Drawing Table Font Description", userProfile.getValue(string.Concat(propertiesKey, '\\', "Drawing Table Font Description")));
			profile.setValue("Drawing Table Font Color", userProfile.getValue(string.Concat(propertiesKey, '\\', "Drawing Table Font Color")));
			profile.setValue("Drawing Table Border", userProfile.getValue(string.Concat(propertiesKey, '\\', "Drawing Table Border")));
			profile.setValue("Drawing Table Horizontal Alignment", userProfile.getValue(string.Concat(propertiesKey, '\\', "Drawing Table Horizontal Alignment")));
			profile.setValue("Drawing Table Vertical Alignment", userProfile.getValue(string.Concat(propertiesKey, '\\', "Drawing Table Vertical Alignment")));
			return profile;
		}

		[JavaFlags(4)]
		public override void updateOptions()
		{
			// The base options are refreshed first. Each drawing option object is then
			// reinitialized from the current properties, and the null checks skip any that are not
			// set.
			base.updateOptions();
			if (this.detailingOptions != null)
			{
				this.detailingOptions.initialize(this.getProperties());
			}
			if (this.drawingDisplayOptions != null)
			{
				this.drawingDisplayOptions.initialize(this.getProperties());
			}
			if (this.threadRepresentationOptions != null)
			{
				this.threadRepresentationOptions.initialize(this.getProperties());
			}
		}

		private void initialize(Drawing drawing, Profile userProfile, string defaultName, RepositoryVersionReference template, double scaleNumerator, double scaleDenominator, UserContext userContext, ExtentUV drawingSheetSize)
		{
			this.drawing = drawing;
			// Properties are built from the user's Drawing Workspace settings with type 4. They
			// are named after defaultName, or a localized new-drawing name when none is given. The
			// default units are forced to the startup drawing units before the properties are
			// stored.
			Profile profile = DrawingWorkspace.newEngineeringDefaults(userProfile, (defaultName != null ? defaultName : LString.getLocalizedString("SERVER_NEW_DRAWING")), 4, "Drawing Workspace");
			profile.setValue("Default Units", UnitOptions.RENVONIX_STARTUP_DRAWING_UNITS);
			this.setProperties(profile);
			// The first sheet gets the template's block definition and image views when a template
			// is given, and null for both otherwise.
			DrawingSheet drawingSheet = drawing.newSheet(LString.getLocalizedString("SERVER_NEW_SHEET1"), (template != null ? this.getBlockDefinitionForVersionLocal(template, userContext) : null), (template != null ? this.getImageViewsForVersionLocal(template, userContext) : null), scaleNumerator, scaleDenominator, null, drawingSheetSize);
			if (template != null)
			{
				// Each image view on the template's first sheet is then recreated on the new sheet
				// with the same corner, scale and image. The new sheet thus holds its own
				// ImageView objects, not the template's.
				Sequence imageViewsForVersionLocal = this.getImageViewsForVersionLocal(template, userContext);
				ForwardIterator forwardIterator = imageViewsForVersionLocal.start();
				while (forwardIterator.hasMoreElements())
				{
					ImageView imageView = (ImageView)forwardIterator.nextElement();
					ImageView imageView1 = new ImageView(drawingSheet, imageView.getLowerLeftCorner(), imageView.getScaleNumerator(), imageView.getScaleDenominator(), null, imageView.getSerializableImage());
					((Container)drawingSheet).add(imageView1);
				}
			}
		}

		/// <summary>
		/// Used by the import factory and copy to attach a drawing without building properties or
		/// sheets.
		/// </summary>
		private void setOwnedDrawing(Drawing drawing)
		{
			this.drawing = drawing;
		}
	}
}
