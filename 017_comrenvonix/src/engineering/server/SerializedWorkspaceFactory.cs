/*
 * Converts between live workspaces and SerializedWorkspace objects. newInstance persists a
 * workspace to a temporary compound file and, when given the file the workspace came from, copies
 * that file's non-native streams into it. It then wraps the file together with a trimmed copy of
 * the workspace properties. getLightWorkspace and getWorkspace go the other way: they open the
 * stored file, choose a converter or deserializer from the secureObjectType property, and copy
 * selected repository properties onto the result. The read paths lock on the class type and
 * release COM storages and temporary STEP files in finally blocks.
 */
#region Using Directives

using System;
using com.renvonix.repository;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using com.renvonix.design.rose;
using com.renvonix.drawing.rose;
using com.renvonix.rose;
using com.renvonix.design.server;
using com.renvonix.BOM.rose;
using com.renvonix.os;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.utils;
using com.renvonix.executive.locale;

#endregion

namespace com.renvonix.engineering.server
{
	
	/// <summary>
	///	This singleton class contains convenience methods used to manage the construction and destruction
	///	of SerializedWorkspace objects. It is assumed that these operations take place on the server. 
	///	(Serialized workspaces are very important in the server-centric architecture.)
	///	
	///	SerializedWorkspace objects are part of the structure of the data server. This new construct is 
	///	used to transport arbitrary collections of data that can be reconstituted to create a valid workspace
	///	on either the client or the server.
	/// </summary>
	public sealed partial class SerializedWorkspaceFactory
	{
		/// <summary>
		/// Built lazily by getNativeStreamNames and getNativeStreamSuffixNames. isNativeStream
		/// reads both to decide which streams moveNonNativeStreams leaves alone.
		/// </summary>
		private static com.fenvovio.jgl.HashSet nativeStreamNameSet;
		private static com.fenvovio.jgl.HashSet nativeStreamNameSuffixSet;

		/// <summary>
		/// Construct and return an instance of the appropriate light workspace from the given serialized one.
		/// Also, attempt to synchronize the workspace against the information that would be returned from the
		/// repository itself.
		/// </summary>
		/// <param name="source">      A serialized workspace</param>
		/// <param name="targetSession">the target session context of the workspace</param>
		/// <returns>the light workspace</returns>
		/// <throws>   Exception raised by the repository</throws>
		public static IWorkspace getLightWorkspace(EngineeringSession targetSession, RepositoryVersionReference version, SerializedWorkspace source)
		{
			// This class-wide lock is shared with both getWorkspace overloads, so only one of
			// these conversions runs at a time.
			lock (typeof(SerializedWorkspaceFactory))
			{
				// For now, let us create a light design to load up.
				//	This will need to be expanded.
				IStorage rootStorage = null;
				IWorkspace returnValue = null;
				System.Object profileMarker = null;
				
				try
				{
					profileMarker = Profiling.pushMethod("SerializedWorkspaceFactory.getLightWorkspace");
					String fileName = source.getStorageFile().getAbsolutePath();
					// StgIsStorageFile returns 0 (S_OK) only for an OLE compound file, and only
					// then is the file opened as a storage.
					int fileStatus = Ole32API.StgIsStorageFile(fileName);
					
					if (fileStatus == 0)
					{
						// The storage is opened read-only and deny-write while the light workspace
						// reads it. The reference is released in the finally block.
						Ole32API.StgOpenStorage(fileName, null, STGM.STGM_READ | STGM.STGM_SHARE_DENY_WRITE, IntPtr.Zero, 0u, ref rootStorage);
						returnValue = com.renvonix.design.light.LightPartWorkspace.newWorkspace((DesignSession) targetSession, version, rootStorage);
					}
					
					// Set the workspace file in the returned value.
					((com.renvonix.engineering.server.EngineeringWorkspace) returnValue).setSerializedWorkspaceFile(source.getRemoteStorageFile());
					
					// Attempt to synchronize the workspace with the repository item.
					synchronizeWorkspaceWithRepository(source.getProperties(), returnValue);
				}
				finally
				{
					// Runs even when workspace creation throws, so the storage is not held after
					// the call returns.
					if (rootStorage != null)
					{
						Marshal.ReleaseComObject(rootStorage);
						rootStorage = null;
					}
					Profiling.popMethod(profileMarker);
				}
				return returnValue;
			}
		}
		
		
		/// <summary>
		/// Given an IWorkspace save it to a temporary file using the mesh provider handle.  Then use the
		/// temporary file and native properties from the workspace to create a serialized workspace. </summary>
		/// <param name="workspace"> the workspace to get the native file from and copy properties to the </param>
		/// <param name="meshProviderHandle"> the pointer to the mesh provider to use while persisting </param>
		/// <returns> a SerializedWorkspace created from the IWorkspace </returns>
		/// <exception cref="Exception"> the exception if the file cannot be deleted </exception>
		public static SerializedWorkspace newInstance(IWorkspace workspace, int meshProviderHandle)
		{
			// Passes no original file, so no foreign streams are carried over.
			return newInstance(workspace, meshProviderHandle, null);
		}
		
		public static SerializedWorkspace newInstance(IWorkspace workspace, int meshProviderHandle, String origFileName)
		{
			SerializedWorkspace serializedWorkspace = null;
			
			// When no temporary name is available, nothing is persisted and the method returns
			// null.
			String tempFile = OSAdapter.getSingleton().getTempFileName(null, "serWS", ".tmp");
			if (tempFile != null)
			{
				workspace.persist(tempFile, meshProviderHandle);
				// Extra streams are copied only when the workspace came from an existing file. The
				// copy must follow persist, which is what writes the file they are copied into.
				if ((origFileName != null) && com.ms.wfc.io.File.exists(origFileName))
				{
					moveNonNativeStreams(tempFile, origFileName);
				}
				java.io.File tempStorageFile = new java.io.File(tempFile);
				// Only the keys kept by makePropertiesSerializable travel with the serialized
				// workspace.
				serializedWorkspace = new SerializedWorkspace(tempStorageFile, makePropertiesSerializable(workspace.getProperties()));
				tempStorageFile.delete();
			}
			return serializedWorkspace;
		}
		
		/// <summary>
		/// Construct and return an instance of the appropriate heavy workspace. Use the serialzied mirror and its associated
		/// storage properties to construct a workspace. This will also include the standard design properties in case they
		/// exist.
		/// </summary>
		/// <throws>  Exception raised by the repository</throws>
		public static IWorkspace getWorkspace(EngineeringSession targetSession, RepositoryVersionReference version, ISerializedWorkspace source)
		{
			lock (typeof(SerializedWorkspaceFactory))
			{
				// Brings the remote object into this process and narrows it to the concrete
				// SerializedWorkspace before delegating. The overload takes the same class lock
				// again, which C# allows on the same thread.
				Orb.getSingleton().moveObjectLocal(source);
				return getWorkspace(targetSession, version, (SerializedWorkspace)Orb.getSingleton().narrow(source));
			}
		}
		
		/// <param name="targetSession">the targetSession context this workspace should be created in </param>
		/// <param name="version">the version reference for the workspace we are converting</param>
		/// <param name="source">Serialized workspace source</param>
		/// <returns>the workspace</returns>
		public static IWorkspace getWorkspace(EngineeringSession targetSession, RepositoryVersionReference version, SerializedWorkspace source)
		{
			lock (typeof(SerializedWorkspaceFactory))
			{
				// Declared outside try so the finally block can clean up whatever was created
				// before a failure.
				String stepFile = null;
				IStorage rootStorage = null;
				System.Object profileMarker = null;
				
				try
				{
					profileMarker = Profiling.pushMethod("SerializedWorkspaceFactory.getWorkspace");
				
					Profile properties = source.getProperties();
					
					ProductVersion currVersion = new ProductVersion();
					// A stepFileVersion that does not match the running product does not stop the
					// load. The version is only recorded on the session as a problematic
					// reference, and only when a session was given.
					if (!STEPFileManager.checkVersionMatch(currVersion, (String) properties.getValue("stepFileVersion")))
					{
						if (targetSession != null)
						{
							// FogBugz 16051, only show this once per Item
							targetSession.addProblematicReference(version);
						}
					}

					// secureObjectType must be present as a java.lang.Integer, because its value
					// picks the branch below.
					int secureObjectType = ((java.lang.Integer) properties.getValue("secureObjectType")).intValue();
					IWorkspace returnValue = null;

					// Initiate tracking of a possibly large file transfer.
					
					switch (secureObjectType)
					{
						
						// Types 2, 4, 8 and 64 are stored as STEP data and go to the design,
						// drawing, block and BOM table converters respectively. Every other value
						// holds a serialized workspace object.
						case 2: 
						case 4: 
						case 8: 
						case 64: 

							// Set up progress monitor

							IRemoteFileCallback remoteCallback = null;
							
							// Progress text is shown only when the session supplies a remote file
							// callback. If the user cancels, the busy indicator is terminated and
							// the exception is rethrown.
							if (targetSession != null)
							{
								remoteCallback = targetSession.getRemoteFileCallback();
							}
							if (remoteCallback != null)
							{
								try
								{
									BusyBodyManager.setProgressText(null, LString.getLocalizedString("SERVER_RECEIVING_0", version.getItemName()));
								}
								catch (UserCanceledOperationException)
								{
									// Terminate busy body.
									BusyBody.terminate();
									
									throw;
								}
								
								// The callback is attached to the source before getStorageFile is
								// called below.
								source.setCallback(remoteCallback);
							}
							
							// Open the serialized mirror for read only access and extract the STEP data.
							String fileName = source.getStorageFile().getAbsolutePath();
							int fileStatus = Ole32API.StgIsStorageFile(fileName);

							// Compound-file case: the STEP_DATA stream is copied into a temporary
							// .stp file. If the stream is missing, stepFile stays null and the
							// converter receives null.
							if (fileStatus == 0)
							{
								Ole32API.StgOpenStorage(fileName, null, STGM.STGM_READ | STGM.STGM_SHARE_DENY_WRITE, IntPtr.Zero, 0u, ref rootStorage);

								System.Runtime.InteropServices.ComTypes.IStream stepStream = null; 
								rootStorage.OpenStream("STEP_DATA", IntPtr.Zero, (uint) STGM.STGM_SHARE_EXCLUSIVE, 0u, ref stepStream);

								if (stepStream != null)
								{
									stepFile = OSAdapter.getSingleton().getTempFileName(null, "tempSTPFile", ".stp");
									FileHelper.copyIStreamToFile(stepStream, stepFile);
									// The stream is released as soon as it has been copied. The
									// root storage stays open because the design and drawing
									// converters are handed it.
									Marshal.ReleaseComObject(stepStream);
									stepStream = null;
								}
							}
							else
							{
								// Non-compound case: the file holds a serialized
								// CompressedByteArray whose expanded bytes are written to a
								// temporary .stp file.
								java.io.FileInputStream storageFileStream = new java.io.FileInputStream(fileName);
								java.io.ObjectInputStream stepFileInputStream = new java.io.ObjectInputStream(storageFileStream);

								CompressedByteArray b = (CompressedByteArray) stepFileInputStream.readObject();
								storageFileStream.close();

								sbyte[] stepFileData = b.toByteArray();

								stepFile = OSAdapter.getSingleton().getTempFileName(null, "tempSTPFile", ".stp");
								java.io.FileOutputStream fileOutputStream = new java.io.FileOutputStream(stepFile);
								fileOutputStream.write(stepFileData);
								fileOutputStream.close();
							}
							
							// create the matching heavy workspace type
							if (secureObjectType == 2)
							{
								// Only the design branch records the remote storage file and
								// copies the snapshot property onto the new workspace.
								DesignWorkspaceConverter converter = new DesignWorkspaceConverter(targetSession, 0);
								converter.setWorkspaceRootStorage(rootStorage);
								returnValue = converter.importRepositoryDesign(stepFile, properties, version);
								((EngineeringWorkspace) returnValue).setSerializedWorkspaceFile(source.getRemoteStorageFile());
								if (source.getProperty("snapshot") != null)
								{
									returnValue.setProperty("snapshot", source.getProperty("snapshot"));
								}
							}
							else if (secureObjectType == 4)
							{
								DrawingWorkspaceConverter converter = new DrawingWorkspaceConverter(targetSession);
								converter.setWorkspaceRootStorage(rootStorage);
								returnValue = converter.importRepositoryDrawing(stepFile, properties, version);
							}
							else if (secureObjectType == 8)
							{
								// The block and BOM table converters get no root storage, only the
								// extracted .stp file.
								com.renvonix.design.rose.BlockWorkspaceConverter converter = new BlockWorkspaceConverter();
								returnValue = converter.importRepositoryBlock(stepFile, properties, version);
							}
							else if (secureObjectType == 64)
							{
								BOMTableWorkspaceConverter converter = new BOMTableWorkspaceConverter(targetSession);
								returnValue = converter.importRepositoryBOMTable(stepFile, properties, version);
							}
							// Runs for every STEP-based type after conversion;
							// synchronizeWorkspaceWithRepository does nothing for a null
							// workspace.
							synchronizeWorkspaceWithRepository(properties, returnValue);
							break;
						
						// Any other type carries the whole workspace as a compressed object
						// stream. It is read back in memory, with no temporary file.
						default: 
							//load native c# classes
							CompressedByteArray compWorkspaceBlob = source.getCompressedWorkspaceBlob();
							
							sbyte[] workspaceBlob = compWorkspaceBlob.toByteArray();

							java.io.ByteArrayInputStream bis = new java.io.ByteArrayInputStream(workspaceBlob);
							java.io.ObjectInputStream workspaceInputStream = new java.io.ObjectInputStream(bis);
							
							returnValue = (IWorkspace) workspaceInputStream.readObject();
							break;
						
					}
					// Applies to both branches: replicatable results get updateDomain with the
					// remote storage file.
					if (returnValue is ReplicatableObject)
					{
						((ReplicatableObject) returnValue).updateDomain(source.getRemoteStorageFile());
					}
					return returnValue;
				}
				finally
				{
					// Runs on every exit, including a converter failure. It releases the storage
					// and deletes the temporary .stp file if one was named and still exists.
					if (rootStorage != null)
					{
						Marshal.ReleaseComObject(rootStorage);
						rootStorage = null;
					}
					java.io.File stepStorage = null;
					if (stepFile != null)
					{
						stepStorage = new java.io.File(stepFile);
						if (stepStorage.exists())
							stepStorage.delete();
					}
					Profiling.popMethod(profileMarker);
				}
			}
		}
		
		
		/// <summary>
		/// Copies into the newly written file the streams of the original file that this program
		/// does not write itself (for example an add-on's), so that saving keeps them. Native
		/// streams, known by name or by suffix, stay as the new file has them.
		/// </summary>
		private static void moveNonNativeStreams(String newFileName, String origFileName)
		{
			IStorage source = null;
			IStorage target = null;
			try
			{
				// The original file is opened read-only. The new file is opened read-write and
				// exclusive because streams are written into it and then committed.
				Ole32API.StgOpenStorage(origFileName, null, STGM.STGM_READ | STGM.STGM_SHARE_DENY_WRITE, System.IntPtr.Zero, 0, ref source);
				Ole32API.StgOpenStorage(newFileName, null, STGM.STGM_READWRITE | STGM.STGM_SHARE_EXCLUSIVE, System.IntPtr.Zero, 0, ref target);
				IEnumSTATSTG elements;
				source.EnumElements(0, System.IntPtr.Zero, 0, out elements);
				System.Runtime.InteropServices.ComTypes.STATSTG[] element = new System.Runtime.InteropServices.ComTypes.STATSTG[1];
				uint fetched;
				// Enumerates one element at a time. The loop stops as soon as Next returns
				// anything other than 0 or fetches no element.
				while (elements.Next(1, element, out fetched) == 0 && fetched == 1)
				{
					String name = element[0].pwcsName;
					// Type 2 is a stream; 1 (STGMOVE_COPY) copies it and leaves the source as it is.
					if (element[0].type == 2 && !isNativeStream(name))
					{
						// Each copied stream keeps its name in the target. Elements that are not
						// streams, such as sub-storages, are not copied.
						source.MoveElementTo(name, target, name, 1);
					}
				}
				// Commits the copied streams into the new file before both storages are released
				// in finally.
				target.Commit(0);
			}
			finally
			{
				if (source != null)
					System.Runtime.InteropServices.Marshal.ReleaseComObject(source);
				if (target != null)
					System.Runtime.InteropServices.Marshal.ReleaseComObject(target);
			}
		}

		private static bool isNativeStream(String name)
		{
			// Checks for an exact name first, then for a suffix. For example, "PART1_SAB_DATA" is
			// native because it ends with "_SAB_DATA", while "SAB_DATA_OLD" is not.
			if (getNativeStreamNames().get(name) != null)
				return true;
			for (java.util.Enumeration suffixes = getNativeStreamSuffixNames().elements(); suffixes.hasMoreElements(); )
			{
				if (name.EndsWith((String)suffixes.nextElement()))
					return true;
			}
			return false;
		}

		private static com.fenvovio.jgl.HashSet getNativeStreamNames()
		{
			if (nativeStreamNameSet == null)
			{
				// Filled on the first call and reused by every later call.
				nativeStreamNameSet = new com.fenvovio.jgl.HashSet(false);
				nativeStreamNameSet.add("AUTOGRAPH_DATA");
				nativeStreamNameSet.add("DESIGN_PARAMETER_DATA");
				nativeStreamNameSet.add("EXTERNAL_THREAD_OPERATIONS_DATA");
				nativeStreamNameSet.add("CONSTITUENTS");
				nativeStreamNameSet.add("HOLE_OPERATIONS_DATA");
				nativeStreamNameSet.add("LIGHT_CONFIGURATION_DATA");
				nativeStreamNameSet.add("MESH_DATA");
				nativeStreamNameSet.add("PROP_DATA");
				nativeStreamNameSet.add("SAB_DATA");
				nativeStreamNameSet.add("STANDARD_DESIGN_PROP_DATA");
				nativeStreamNameSet.add("STEP_DATA");
				nativeStreamNameSet.add("VERSION");
				nativeStreamNameSet.add("IMPORT_DATA");
			}
			
			return nativeStreamNameSet;
		}

		private static com.fenvovio.jgl.HashSet getNativeStreamSuffixNames()
		{
			if (nativeStreamNameSuffixSet == null)
			{
				nativeStreamNameSuffixSet = new com.fenvovio.jgl.HashSet(false);
				nativeStreamNameSuffixSet.add("_SAB_DATA");
				nativeStreamNameSuffixSet.add("_MESH_DATA");
			}
			
			return nativeStreamNameSuffixSet;
		}
			

		/// <summary>
		/// Take a standard profile and construct a clone of it in which only the elements
		/// tagged as serializable are present.
		/// </summary>
		public static Profile makePropertiesSerializable(Profile profile)
		{
			// Each listed key is copied with whatever getValue returns for it, and only
			// standardDesignProperties is skipped when null. Any key not listed here is dropped
			// from the mirror.
			Profile profileMirror = new Profile();

			profileMirror.setValue("description", profile.getValue("description"));
			profileMirror.setValue("number", profile.getValue("number"));
			profileMirror.setValue("snapshot", profile.getValue("snapshot"));
			profileMirror.setValue("name", profile.getValue("name"));
			profileMirror.setValue("Version_Comment", profile.getValue("Version_Comment"));
			profileMirror.setValue("secureObjectType", profile.getValue("secureObjectType"));
			profileMirror.setValue("subType", profile.getValue("subType"));
			profileMirror.setValue("stepFileVersion", profile.getValue("stepFileVersion"));
			profileMirror.setValue("constituents", profile.getValue("constituents"));
			profileMirror.setValue("__MinorVersionNumber", profile.getValue("__MinorVersionNumber"));
			profileMirror.setValue("__ConstituentMinorVersions", profile.getValue("__ConstituentMinorVersions"));
			profileMirror.setValue("customSymbolUnits", profile.getValue("customSymbolUnits"));

			Object standardDesignProperties = profile.getValue("standardDesignProperties");
			if (standardDesignProperties != null)
			{
				profileMirror.setValue("standardDesignProperties", standardDesignProperties);
			}
			return profileMirror;
		}

		/// <summary>
		/// Fetch some profile data out of the repository and the data blob. Use this information
		/// to set properties on the workspace in real time. Not a big fan of this, but it's a start.
		/// Only certain (hard-coded) properties will be promoted to the light workspace.
		/// </summary>
   private static void  synchronizeWorkspaceWithRepository(Profile repositoryProperties, IWorkspace workspace)
		{
			// Add the code here to synchronize the appropriate data.
			//
			//  In newer versions of the client these properties and then values
			//	should be a part of the light client and the synchronization may not
			//	be necessary. Only do it for workspaces that we can actually set external properties in.
			//	
			if (workspace != null)
			{
				// Each of these values is cast, so the key must hold a String, or nothing, or the
				// cast throws.
				String name = (String) repositoryProperties.getValue("name");
				String comment = (String) repositoryProperties.getValue("Version_Comment");
				String description = (String) repositoryProperties.getValue("description");
				String number = (String) repositoryProperties.getValue("number");

				Object secureObjectType = repositoryProperties.getValue("secureObjectType");
				Object subType = repositoryProperties.getValue("subType");
				
				String minorVersionNumber =(String) repositoryProperties.getValue("__MinorVersionNumber");
				Profile constituents = (Profile) repositoryProperties.getValue("constituents");
				java.lang.Integer customSymbolUnits = (java.lang.Integer) repositoryProperties.getValue("customSymbolUnits");
				Profile standardDesignProperties = (Profile) repositoryProperties.getValue("standardDesignProperties");
				
				// These five properties are always set, even when null. The remaining ones are set
				// only when present.
				workspace.setProperty("name", name);
				workspace.setProperty("Version_Comment", comment);
				workspace.setProperty("description", description);
				workspace.setProperty("number", number);
				workspace.setProperty("customSymbolUnits", customSymbolUnits);
				
				if (minorVersionNumber != null)
				{
					workspace.setProperty("__MinorVersionNumber", minorVersionNumber);
				}
				if (secureObjectType != null)
				{
					workspace.setProperty("secureObjectType", secureObjectType);
				}
				if (subType != null)
				{
					workspace.setProperty("subType", subType);
				}
				if (constituents != null)
				{
					// MemberwiseClone gives the workspace a different Profile object from the one
					// held in the repository properties.
					workspace.setProperty("constituents", constituents.MemberwiseClone());
				}
				
				if (standardDesignProperties != null)
				{
					workspace.setProperty("standardDesignProperties", standardDesignProperties.MemberwiseClone());
				}
			}
		}
		
		/// <summary>
		/// Starts both sets as null so each is built on its first use.
		/// </summary>
		static SerializedWorkspaceFactory()
		{
			nativeStreamNameSuffixSet = null;
			nativeStreamNameSet = null;
		}
	}
}
