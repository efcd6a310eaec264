/*
 * Base for operations that bring an external solid into a design part. getSolidBody finds the body
 * from one of four sources, tried in turn: a body handed in directly, a SAB file this operation
 * saved earlier, raw file bytes that a subclass parses through implementImport into a temporary
 * container, or the IMPORT_DATA stream of the workspace's serialized compound file. executePart
 * puts that body on the part state. postTopologyTransactionClose then saves the context's first
 * body to a temporary SAB file and empties the context, so later getSolidBody calls reload from
 * that file. Subclasses set the workspace units through setWorkspaceUnits after reading a file.
 */
using System;
using System.Runtime.InteropServices;
using com.renvonix.os;
using com.renvonix.engineering;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.utils;
using java.io;
using com.renvonix.net;
using com.renvonix.geometry;

namespace com.renvonix.design.ops
{
	/// <summary>
	/// Summary description for ImportFileOperation.
	/// </summary>
	[Serializable]
	public abstract class ImportFileOperation : TopologyOperation, com.renvonix.design.IImportFileOperation
	{
		private sbyte[] inputBytes; // If not null, file data to be read.
		private bool textMode;
		private bool withHistory;
		
		/// <summary>
		/// Not serialized; when set, getSolidBody returns it before trying any other source.
		/// </summary>
		[NonSerialized]
		private SolidBody inputBody;

		[NonSerialized]
		private bool copyIntoTopologyContext;

		/// <summary>
		/// Not serialized, so this and the report are null after deserialization;
		/// importFileReportShowable checks for that before reading them.
		/// </summary>
		[NonSerialized]
		private com.renvonix.engineering.ImportFileOperationOptions importFileOptions;

		// We just want to store this off so it can be retrieved later.
		[NonSerialized] 
		private ImportFileOperationReport importFileReport;

		private double bodyScaleFactor;

		/// <summary>
		/// Written by postTopologyTransactionClose. Unlike the body and options it is serialized,
		/// and getSolidBody reloads from it while the file still exists.
		/// </summary>
		private File temporarySABFile;

		public const int IMPORTED_UNITS_INCH = 1;
		public const int IMPORTED_UNITS_MM = 2;
		public const int IMPORTED_UNITS_FEET = 4;
		public const int IMPORTED_UNITS_MILE = 5;
		public const int IMPORTED_UNITS_METER = 6;
		public const int IMPORTED_UNITS_KM = 7;
		public const int IMPORTED_UNITS_CM = 10;

		public abstract void implementImport(TopologyContainer container, String filename);

		public abstract String getTempFileName();

		/// <summary>
		/// The caller's options are copied through the copy constructor, so later changes to the
		/// caller's object do not reach this operation. Imported bodies are marked not patternable.
		/// </summary>
		public ImportFileOperation(IDesignWorkspace workspace, sbyte[] inputBytes, bool textMode, bool withHistory, ImportFileOperationOptions importFileOptions) : base((DesignWorkspace)Orb.getSingleton().narrow(workspace))
		{
			copyIntoTopologyContext = false;
			this.importFileOptions = new ImportFileOperationOptions();
			this.importFileReport = new ImportFileOperationReport();
			bodyScaleFactor = 1;
			temporarySABFile = null;

			setIsPatternable(false);

			this.inputBytes = inputBytes;
			this.textMode = textMode;
			this.withHistory = withHistory;
			this.importFileOptions = new ImportFileOperationOptions(importFileOptions);
		}

		/// <summary>
		/// Same as the first constructor, except the caller's report object is kept by reference,
		/// so results written during import reach whoever passed it in.
		/// </summary>
		public ImportFileOperation(IDesignWorkspace workspace, sbyte[] inputBytes, bool textMode, bool withHistory, ImportFileOperationOptions importFileOptions, ImportFileOperationReport importFileReport) : base((DesignWorkspace)com.renvonix.net.Orb.getSingleton().narrow(workspace))
		{
			this.copyIntoTopologyContext = false;
			this.importFileOptions = new ImportFileOperationOptions();
			this.importFileReport = new ImportFileOperationReport();
			this.bodyScaleFactor = 1;
			this.temporarySABFile = null;

			this.inputBytes = inputBytes;
			this.textMode = textMode;
			this.withHistory = withHistory;
			this.importFileOptions = new ImportFileOperationOptions(importFileOptions);
			this.importFileReport = importFileReport;


		}

		/// <summary>
		/// Wraps an already built body: there are no bytes, the default options have healing
		/// switched off, and getSolidBody returns this body directly.
		/// </summary>
		public ImportFileOperation(IDesignWorkspace workspace, SolidBody inputBody) : this(workspace, null, false, false, new ImportFileOperationOptions())
		{
			this.inputBody = inputBody;
			importFileOptions.setHealOnImport(false);
		}

		public virtual ImportFileOperationOptions getImportFileOperationOptions()
		{
			return importFileOptions;
		}

		public virtual ImportFileOperationReport getImportFileOperationReport()
		{
			return importFileReport;
		}

		/// <summary>
		/// True only when both objects exist, at least one of the four report-producing options is
		/// on, and the report has not yet been marked shown.
		/// </summary>
		public virtual bool importFileReportShowable()
		{
			if (importFileOptions == null || importFileReport == null)
			return false;
			if ((importFileOptions.getCreateCheckBodyReport() || importFileOptions.getCreateConversionLog() || importFileOptions.getCreateHealingReport() || importFileOptions.getShowImportAdvisor())) 
			{
				if (!importFileReport.getPreviouslyShown()) 
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// After this, importFileReportShowable returns false; does nothing when the report is
		/// null.
		/// </summary>
		public virtual void setImportFileReportUnshownable()
		{
			if ((importFileReport != null)) 
			{
				importFileReport.setPreviouslyShown(true);
			}
		}


		public override /*internal @virtual*/ void preInvalidate()
		{
		}

		/// <summary>
		/// The part's body is the imported one (copied into the part's topology context when
		/// setSolidBody asked for that).
		/// </summary>
		public override void executePart(DesignPartState state, TopologyTransaction transaction)
		{
			state.setSolidBody(transaction, getSolidBody(), copyIntoTopologyContext);
		}

		/// <summary>
		/// The flag is passed on to DesignPartState.setSolidBody when executePart runs.
		/// </summary>
		public virtual void setSolidBody(SolidBody inputBody, bool copyIntoTopologyContext)
		{
			this.inputBody = inputBody;
			this.copyIntoTopologyContext = copyIntoTopologyContext;
		}

		public virtual double getBodyScale()
		{
			return bodyScaleFactor;
		}

		public virtual bool getHealOnImport()
		{
			return importFileOptions.getHealOnImport();
		}

		public virtual bool getMakeTolerantOnImport()
		{
			return importFileOptions.getMakeTolerantOnImport();
		}

		public virtual bool getStitchOnImport()
		{
			return importFileOptions.getStitchOnImport();
		}

		public virtual bool getUnStitchOnImport()
		{
			return importFileOptions.getUnStitchOnImport();
		}

		public virtual bool getOverrideUnitsOnImport()
		{
			return importFileOptions.getOverrideUnits();
		}

		public virtual int getOverrideUnitsCode()
		{
			return importFileOptions.getOverrideUnitsCode();
		}

		public virtual bool getDiscardNonSolidFaces()
		{
			return importFileOptions.getDiscardNonSolidFaces();
		}

		public virtual bool getCreateCheckBodyReport()
		{
			return importFileOptions.getCreateCheckBodyReport();
		}

		public virtual bool getCreateHealingReport()
		{
			return importFileOptions.getCreateHealingReport();
		}

		public virtual bool getCreateConversionLog()
		{
			return importFileOptions.getCreateConversionLog();
		}

		public virtual int getCheckBodyLevel()
		{
			return importFileOptions.getCheckBodyLevel();
		}

		public virtual bool getShowImportAdvisor()
		{
			return importFileOptions.getShowImportAdvisor();
		}

		public virtual com.fenvovio.jgl.Sequence getBadTopologyObjects()
		{
			return importFileReport.getBadTopologyObjects();
		}

		public virtual CheckTopologyDescription getCheckTopologyDescription()
		{
			return importFileReport.getCheckTopologyDescription();
		}

		public virtual double[] getHealingAnalysis()
		{
			return importFileReport.getHealingAnalysis();
		}

		public virtual void setHealingAnalysis(double[] valueArray)
		{
			importFileReport.setHealingAnalysis(valueArray);
		}

		/// <summary>
		/// Saves the body through a fresh container as a SAB file under a temporary IFO-prefixed
		/// name, using the context's current version and the workspace's default distance units,
		/// then clears the container. An exception while saving still returns the path, so callers
		/// must check that the file exists, as postTopologyTransactionClose does through
		/// isTemporarySABFileValid.
		/// </summary>
		public virtual File saveBodyToFile(SolidBody bodyToSave, bool saveAttributes)
		{
			String sabPath = OSAdapter.getSingleton().getTempFileName(null, "IFO", ".sab");
			File sabFile = null;

			TopologyContext tc = getWorkspace().getTopologyContext();
			int currentVersion = tc.getCurrentVersion();

			String distanceUnitString = getWorkspace().getDefaultUnitString();
			int distanceUnits = UnitOptions.mapDistanceDelimiterSetToUnitOptions(distanceUnitString);
			try
			{
				TopologyContainer tempContainer = tc.newContainer();

				tempContainer.add(bodyToSave);

				tempContainer.saveToSATFile(sabPath, 0, currentVersion, false, saveAttributes, false, distanceUnits, tc);

				// cleanup and delete the container.
				tempContainer.clearContents();
			}
			catch (System.Exception e)
			{
				
			}
			return sabFile = new File(sabPath);
		}

		/// <summary>
		/// Does nothing once a SAB file is recorded. Otherwise, after the base class closes the
		/// transaction, the first object in the context's container is saved with attributes if it
		/// is a SolidBody. The container is emptied only when that file exists; if it does not, the
		/// field is reset so a later close tries again.
		/// </summary>
		public override void postTopologyTransactionClose()
		{
			base.postTopologyTransactionClose();

			if (temporarySABFile == null) 
			{
				TopologyContext topologyContext = getWorkspace().getTopologyContext();
				try
				{
					TopologyContainer allBodies = topologyContext.getAll();
					int bodyCount = allBodies.countContents();
					if (bodyCount != 0)
					{
						ITopologyObject bodyAsObject = allBodies.get(0);
						if (bodyAsObject is SolidBody)
						{
							SolidBody targetBody = (SolidBody)bodyAsObject;
							// A non-unit factor is undone before saving: a factor of 2 scales the
							// body by 0.5.
							if (bodyScaleFactor != 1)
							{
								ErrorHandling.assert(false);
								targetBody.scale(1 / bodyScaleFactor);
							}
							temporarySABFile = saveBodyToFile(targetBody, true);
							if (isTemporarySABFileValid())
								allBodies.clearContents();
							else
								temporarySABFile = null;
						}
					}
				}
				catch (System.Exception e)
				{
					
				}
			}
		}

		/// <summary>
		/// Maps a unit-option code to a default unit string and distance index: 1 is centimeters, 2
		/// meters, 3 inches and 4 feet. Any other value, including 0, gives millimeters with index
		/// 0, so code 7 yields millimeters. In the shown callers the code comes from
		/// UnitOptions.mapImportedUnitCodeToUnitOption or the override code.
		/// </summary>
		public virtual void setWorkspaceUnits(int units)
		{
			String defaultUnitString = null;
			int distanceUnitsIndex = 0;
			switch (units)
			{
				case 3:
					defaultUnitString = DelimiterSet.STANDARD_INCHES_STRING;
					distanceUnitsIndex = 3;
					this.setUnits(defaultUnitString, distanceUnitsIndex);
					break;
				case 4:
					defaultUnitString = DelimiterSet.STANDARD_FEET_STRING;
					distanceUnitsIndex = 4;
					this.setUnits(defaultUnitString, distanceUnitsIndex);
					break;
				case 2:
					defaultUnitString = DelimiterSet.METERS_STRING;
					distanceUnitsIndex = 2;
					this.setUnits(defaultUnitString, distanceUnitsIndex);
					break;
				case 1:
					defaultUnitString = DelimiterSet.CENTIMETERS_STRING;
					distanceUnitsIndex = 1;
					this.setUnits(defaultUnitString, distanceUnitsIndex);
					break;
				default:
					defaultUnitString = DelimiterSet.MILLIMETERS_STRING;
					distanceUnitsIndex = 0;
					this.setUnits(defaultUnitString, distanceUnitsIndex);
					break;
			}
		}

		public virtual bool isTemporarySABFileValid()
		{
			return temporarySABFile != null && temporarySABFile.exists();
		}

		/// <summary>
		/// Inside the last branch, every exception, including the one raised for a missing body,
		/// leaves wrapped in a TopologyIOException.
		/// </summary>
		public virtual SolidBody getSolidBody()
		{
			SolidBody result;
			if (inputBody != null)
			{
				result = inputBody;
			}
			else if (temporarySABFile != null && temporarySABFile.exists())
			{
				TopologyContext topologyContext = getWorkspace().getTopologyContext();
				TopologyContainer tempContainer = topologyContext.newContainer();
				tempContainer.restoreFromSATFile(temporarySABFile.getAbsolutePath(), false, true, topologyContext);
				result = (SolidBody)tempContainer.get(0);
			}
			else
			{
				SolidBody outputBody = null;

				try
				{
					if (inputBytes != null)
					{
						// The subclass supplies a name with its format's extension (.igs, .sat,
						// .stp) before implementImport reads the file back.
						String tempFilename = this.getTempFileName();

						BufferedOutputStream tempFileOutputStream = new BufferedOutputStream(new FileOutputStream(tempFilename));
						tempFileOutputStream.write(inputBytes);
						tempFileOutputStream.close();

						// construct the output container.
						TopologyContainer tempContainer = this.getWorkspace().getTopologyContext().newContainer();

						// invoke the subclass implementation.
						this.implementImport(tempContainer, tempFilename);

						// get the output body.
						if (tempContainer.countContents() != 0)
						{
							outputBody = (SolidBody)tempContainer.get(0);
						}
						else
						{
							// An import that produces nothing returns null to the caller instead
							// of raising TopologyIOException.
							return null;
						}

						// destroy the temp file.
						File file = new File(tempFilename);
						file.delete();
					}
					else
					{
						// With no bytes, the body comes from the workspace's saved compound file;
						// if that file is absent, outputBody stays null and the error below is
						// raised.
						File serializedWorkspaceFile = getWorkspace().getSerializedWorkspaceFile();
						if ((serializedWorkspaceFile != null) && serializedWorkspaceFile.exists())
						{
							IStorage rootStorage = null;
							System.Runtime.InteropServices.ComTypes.IStream stream = null;
							String tempFilePath = null;

							try
							{
								// The storage is opened read-only with writers denied. The stream
								// is copied to a temporary .sab file so restoreFromSATFile can
								// read it by path.
								int deliberately_unused_result = com.renvonix.utils.Ole32API.StgOpenStorage(serializedWorkspaceFile.getAbsolutePath(), null, STGM.STGM_DIRECT | STGM.STGM_READ | STGM.STGM_SHARE_DENY_WRITE, IntPtr.Zero, 0, ref rootStorage);
								deliberately_unused_result = rootStorage.OpenStream("IMPORT_DATA", IntPtr.Zero, Convert.ToUInt32(STGM.STGM_SHARE_EXCLUSIVE|STGM.STGM_READ), 0, ref stream);

								tempFilePath = OSAdapter.getSingleton().getTempFileName(null, "IFO", ".sab");
								FileHelper.copyIStreamToFile(stream, tempFilePath);

								// The COM objects are released as soon as the copy is done, so the
								// workspace file is not held during the restore. Nulling them
								// keeps the finally block from releasing them a second time.
								Marshal.ReleaseComObject(stream);
								stream = null;
								Marshal.ReleaseComObject(rootStorage);
								rootStorage = null;

								TopologyContainer tempContainer = getWorkspace().getTopologyContext().newContainer();
								tempContainer.restoreFromSATFile(tempFilePath, false, true, getWorkspace().getTopologyContext());

								outputBody = (SolidBody)tempContainer.get(0);

							}
							finally
							{
								// Cleanup COM object if user cancel import 
								if (stream != null)
								{
									Marshal.ReleaseComObject(stream);
									stream = null;
								}
								if (rootStorage != null)
								{
									Marshal.ReleaseComObject(rootStorage);
									rootStorage = null;
								}

								File file = new File(tempFilePath);
								if (file.exists())
									file.delete();
							}
						} //if ((serializedWorkspaceFile != null) && serializedWorkspaceFile.exists())

					}//if (inputBytes != null)
		
					if (outputBody == null)
					{
						throw new TopologyIOException("SERVER_ERROR_GETTING_SOLID", true);
					}
					else
					{
						result = outputBody;
					}
				}
				catch (System.Exception e)
				{
					throw new TopologyIOException(e);
				}
			}

			return result;
		}

		[Serializable]
		public class TopologyIOException : TopologyException
		{
			public TopologyIOException(String messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID) 
			{
			}
			public TopologyIOException(java.lang.Throwable exception) : base(exception)
			{
			}

			public TopologyIOException(System.Exception exception) : base(exception)
			{
			}

			[Obsolete]
			public override Object MemberwiseClone()
			{
				Object result = com.ms.vjsharp.lang.ObjectImpl.clone(this);
				if (result == null)
				{
					result = base.MemberwiseClone();
				}
				return result;
			}
		}

		[Serializable]
		public class SolidBodyAlreadyDefinedException : TopologyException
		{
			public SolidBodyAlreadyDefinedException() : base("SERVER_A_SOLID_BODY_1", true)
			{
			}

			[Obsolete]
			public override Object MemberwiseClone()
			{
				Object result = com.ms.vjsharp.lang.ObjectImpl.clone(this);
				if (result == null)
				{
					result = base.MemberwiseClone();
				}
				return result;
			}
		}

		/// <summary>
		/// Order matters: density is synced to the new unit string before the properties change,
		/// and the measurement factories are rebuilt last so they see the new Default Units and
		/// Distance Units values.
		/// </summary>
		private void setUnits(String defaultUnitString, int distanceUnitsIndex)
		{
			DesignWorkspace workspace = getWorkspace();

			workspace.synchronizeDensityWithModelUnits(defaultUnitString);

			workspace.setProperty("Default Units", defaultUnitString);
			workspace.setProperty("Distance Units", new java.lang.Integer(distanceUnitsIndex));
			workspace.initializeMeasurementFactories();
		}


	}
}
