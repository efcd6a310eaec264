/*
 * Presents an entity list held in the shared ACIS context as a TopologyContainer for one part,
 * where the list is known only by an integer handle. Membership changes, modelling operations such
 * as blends, chamfers and combine, and import or export through files, streams and byte arrays are
 * all forwarded to the context with that handle. Failures from those calls are mostly rethrown
 * wrapped in ACISException. Indexed reads go through a lazily built cache of entity ids, filled by
 * walking the kernel list with listInit and then listGetNext until it returns zero. Methods that
 * change or reload the list set the cache to null, so the next read rebuilds it, and ids are
 * turned back into edge, face, vertex or body adapters on demand.
 */
using ACISUTILSLib;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using System;
using java.io;
using java.lang;
using java.util;

namespace com.renvonix.acis{

/// <summary>
/// Instances come only from newInstance. Two adapters are equal when they wrap the same list
/// handle, and that handle is also the hash code, so hash tables key by list rather than by adapter
/// object.
/// </summary>
public sealed class ACISEntityListAdapter : com.renvonix.topology.server.TopologyContainer
{
		// Field declaration.

		private ACISPartAdapter part;

		/// <summary>
		/// Entity ids of the list in kernel order, boxed as java.lang.Integer. Null means the cache
		/// is not yet built or has been invalidated, and cacheEntities rebuilds it before any
		/// indexed read.
		/// </summary>
		private com.fenvovio.jgl.Sequence entityCache;

		/// <summary>
		/// Handle of the list inside the ACIS context. Every context call passes it, and it also
		/// serves as the hash code and equality key.
		/// </summary>
		private int entities;

		// Method declaration.

		#region Constructor
		private ACISEntityListAdapter(ACISPartAdapter part, int entities)
		{
			this.part = part;
			this.entities = entities;
		}
		#endregion
		#region Main
		/// <summary>
		/// Stores both arguments as given; neither is validated here.
		/// </summary>
		public static ACISEntityListAdapter newInstance(ACISPartAdapter part, int entities)
		{
			ACISEntityListAdapter result;

			result = new ACISEntityListAdapter(part, entities);
			return result;
		}
		#endregion
		#region Public
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override int add(com.renvonix.topology.ITopologyObject _object)
		{
			int result;
			IACISEntityAdapter entity;
			int id;
			int present;

			// The cast requires an ACIS entity adapter. Any other ITopologyObject throws
			// InvalidCastException here, and it is not wrapped. The adapter's hash code is used as
			// the kernel entity id, the same value that find and remove use.
			entity = ((com.renvonix.acis.IACISEntityAdapter)_object);
			id = entity.GetHashCode();
			// Whatever listAdd returns is passed back unchanged as the result of add.
			present = getAcisContext().listAdd(entities, id);
			// The cached ids are extended in place only when a cache already exists and the entity
			// comes from this list's part. With no cache nothing needs updating, because the next
			// read rebuilds it from the kernel list.
			if (part == entity.getPart() && entityCache != null)
			{
				entityCache.add(new java.lang.Integer(id));
			}
			result = present;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override void addAll(com.fenvovio.jgl.Container container)
		{
			// Runs EntityAdder on each element, so every element goes through the synchronized
			// add. Re-entering this instance's lock from this synchronized method is allowed.
			com.fenvovio.jgl.algorithms.Applying.forEach(container, new com.renvonix.acis.ACISEntityListAdapter.EntityAdder(this));
		}
		public override void getPatternBump()
		{
			try
			{
				// The adapter's kernel part is cast to ACISPart because the context call takes
				// that type. The cache is left as it is.
				getAcisContext().listFindPatternBump((ACISUTILSLib.ACISPart)(part.getPart()), entities);
			}
			catch (System.Exception tmp_0)
			{
				ACISException acisexception;

				acisexception = new com.renvonix.acis.ACISException(tmp_0);
				throw acisexception;
			}
		}
		/**
		 * @throws TopologyException
		 */
		public override void blendEdges(com.renvonix.topology.server.TopologyTransaction transaction, double radius)
		{
			try
			{
				// This is a reference comparison. If the transaction belongs to another context,
				// nothing happens and no error is raised.
				if (part == transaction.getContext())
				{
					// One radius is applied to every edge in the list in a single context call.
					getAcisContext().blendEdges((ACISUTILSLib.ACISPart)(part.getPart()),
											entities, radius);
				}
			}
			catch (System.Exception tmp_1)
			{
				ACISException acisexception;

				acisexception = new com.renvonix.acis.ACISException(tmp_1);
				throw acisexception;
			}
		}
		/**
		 * @throws TopologyException
		 */
		public override void blendEdges(com.renvonix.topology.server.TopologyTransaction transaction, com.fenvovio.jgl.Sequence startRadiuses, com.fenvovio.jgl.Sequence endRadiuses)
		{
			double[] radiuses;
			double[] radiuses1;
			int i;
			com.fenvovio.jgl.ForwardIterator forwarditerator;
			com.fenvovio.jgl.ForwardIterator forwarditerator1;
			System.Array tmp;
			System.Array tmp1;

			try
			{
				if (part == transaction.getContext())
				{
					// Each array is sized from its own sequence. The two sizes are not compared
					// here, so matching counts are left to the context.
					radiuses = new double[startRadiuses.size()];
					radiuses1 = new double[endRadiuses.size()];
					i = 0;
					forwarditerator = startRadiuses.start();
					while (!forwarditerator.atEnd())
					{
						// Every element must be a java.lang.Double. Anything else raises
						// InvalidCastException, which the catch below wraps in ACISException just
						// like a kernel failure.
						radiuses[i++] = ((java.lang.Double)forwarditerator.nextElement()).doubleValue();
					}
					i = 0;
					forwarditerator1 = endRadiuses.start();
					while (!forwarditerator1.atEnd())
					{
						radiuses1[i++] = ((java.lang.Double)forwarditerator1.nextElement()).doubleValue();
					}
					// The typed arrays are held in System.Array locals because the context method
					// takes both by ref as System.Array.
					tmp = radiuses;
					tmp1 = radiuses1;
					getAcisContext().blendEdgesVariableRadius((ACISUTILSLib.ACISPart)(part.getPart()),
												  entities, ref tmp, ref tmp1);
				}
			}
			catch (System.Exception tmp_10)
			{
				ACISException acisexception;

				acisexception = new com.renvonix.acis.ACISException(tmp_10);
				throw acisexception;
			}
		}
		/**
		 * @throws TopologyException
		 */
		public override void chamferEdges(com.renvonix.topology.server.TopologyTransaction transaction, double leftSetback, double rightSetback, bool isAngle)
		{
			try
			{
				// Same guard as blendEdges: the chamfer runs only for a transaction whose context
				// is this list's part.
				if (part == transaction.getContext())
				{
					getAcisContext().chamferEdges((ACISUTILSLib.ACISPart)(part.getPart()),
											 entities, leftSetback, rightSetback, isAngle);
				}
			}
			catch (System.Exception tmp_0)
			{
				ACISException acisexception;

				acisexception = new com.renvonix.acis.ACISException(tmp_0);
				throw acisexception;
			}
		}
		/**
		 * @throws TopologyException
		 */
		public override void chamferVertices(com.renvonix.topology.server.TopologyTransaction transaction, double setback1, double setback2, double setback3, int version)
		{
			try
			{
				if (part == transaction.getContext())
				{
					ACISUTILSLib.ACISPart mypart;
					int vertex;
					mypart = ((ACISUTILSLib.ACISPart)(part.getPart()));
					// Restarts the list's iteration, then fetches ids until zero, which marks the
					// end. For example, a list of three vertices gives three chamferVertex calls
					// and then a zero. cacheEntities restarts and advances the same cursor.
					getAcisContext().listInit(entities);
					vertex = getAcisContext().listGetNext(entities);
					while ((vertex != 0))
					{
						// Each list entry is passed to chamferVertex as a vertex, with the same
						// three setbacks and version.
						getAcisContext().chamferVertex(mypart, vertex, setback1, setback2, setback3, version);
						vertex = getAcisContext().listGetNext(entities);
					}
				}
			}
			catch (System.Exception tmp_1)
			{
				ACISException acisexception;

				acisexception = new com.renvonix.acis.ACISException(tmp_1);
				throw acisexception;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override void clearContents()
		{
			// The kernel list is emptied first and then the cache is dropped, so a later read
			// finds an empty list.
			getAcisContext().listClear(entities);
			entityCache = null;
		}
		public override int countContents()
		{
			int result;
			int count;

			// The count comes straight from the context, so calling this does not build the cache.
			count = getAcisContext().listCount(entities);
			result = count;
			return result;
		}
		public override int find(com.renvonix.topology.ITopologyObject _object)
		{
			int result;
			com.fenvovio.jgl.Sequence seqtmp;
			int tmp;
			ACISEntityListAdapter thizz;

			thizz = this;
			// The cache is built if needed. Lookup compares boxed Integer values, so matching is
			// by id value, and the position follows kernel order.
			thizz.cacheEntities();
			seqtmp = thizz.entityCache;
			tmp = _object.GetHashCode();
			result = seqtmp.indexOf(new java.lang.Integer(tmp));
			return result;
		}
		public override bool Equals(System.Object _object)
		{
			bool result;

			// Equal only to another ACISEntityListAdapter whose hash code, which is its handle,
			// matches this one's handle.
			result = _object is com.renvonix.acis.ACISEntityListAdapter && entities == _object.GetHashCode();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override com.renvonix.topology.ITopologyObject get(int index)
		{
			com.renvonix.topology.ITopologyObject result;
			ACISEntityListAdapter thizz;

			thizz = this;
			thizz.cacheEntities();
			// The index addresses the cached order. A new adapter is created on every call, so
			// get(0) called twice returns two adapter objects for the same id.
			result = com.renvonix.acis.ACISEntityListAdapter.wrapEntity(part, ((java.lang.Integer)(thizz.entityCache.at(index))).intValue());
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override com.renvonix.topology.ITopologyObject getAsSurface(int index, int stateID)
		{
			com.renvonix.topology.ITopologyObject result;
			com.renvonix.topology.ITopologyObject surface;
			// This local shadows the field. It holds the kernel part used for the type test, while
			// thizz.part is the adapter handed to the surface adapter.
			ACISUTILSLib.IACISPart part;
			int entity;
			ACISEntityListAdapter thizz;

			thizz = this;
			thizz.cacheEntities();
			part = thizz.part.getPart();
			entity = ((java.lang.Integer)(thizz.entityCache.at(index))).intValue();
			// Only body entities can be returned as surfaces; any other type gives null rather
			// than an error. stateID is passed through unchanged.
			if (part.entityIsBody(entity))
			{
				surface = com.renvonix.acis.ACISSurfaceBodyAdapter.newInstance(thizz.part, entity, stateID);
			}
			else
			{
				result = null;
				return result;
			}
			result = surface;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override com.fenvovio.jgl.Sequence getAll()
		{
			com.fenvovio.jgl.Sequence result;
			ACISEntityListAdapter thizz;

			thizz = this;
			thizz.cacheEntities();
			// collect maps every cached id through EntityWrapper into a new sequence of adapters.
			// The cache itself keeps plain ids.
			result = (com.fenvovio.jgl.Sequence)com.fenvovio.jgl.algorithms.Transforming.collect(thizz.entityCache, new com.renvonix.acis.ACISEntityListAdapter.EntityWrapper(thizz));
			return result;
		}
		public override int GetHashCode()
		{
			int result;

			// The hash code is the list handle, which keeps it consistent with Equals.
			result = entities;
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override void remove(com.renvonix.topology.ITopologyObject _object)
		{
			// Removes by the object's hash code used as the entity id. The cache is dropped rather
			// than edited, and the next indexed read rebuilds it.
			getAcisContext().listRemove(entities, _object.GetHashCode());
			entityCache = null;
		}

		/**
		 * @throws TopologyException
		 */
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override int restoreFromIGESFile(string filename, com.renvonix.topology.IgesOptions igesOptions, bool healOnImport, bool makeTolerantOnImport, bool stitchSurfacesOnImport, bool unstitchSolidsOnImport, bool discardNonSolidFaces, bool returnConversionLog, bool overrideChosen, java.lang.StringBuffer conversionLogBuffer, com.renvonix.engineering.ImportFileOperationReport importFileReport)
		{
			int result;
			int readPointsPerSpan;
			System.Array tmp_arr;
			System.Array tmp1_arr;
			double[] healingAnalysis;
			sbyte[] conversionLog;
			try
			{
				// Read options are set on the shared context first, so they apply to the
				// listImportFromIGES call below.
				getAcisContext().setIgesReadOptions(igesOptions.getReadProcessFreeCurves(),
											   igesOptions.getReadProcessFreePoint(),
											   igesOptions.getReadProcessFreeSurface(),
											   igesOptions.getReadCopiousToMany(),
											   igesOptions.getReadScaleToMM(),
											   igesOptions.getReadSplitDicontinousEdge(),
											   igesOptions.getReadTrimCurvePreferences(),
											   (readPointsPerSpan = igesOptions.getReadPointsPerSpan()),
											   igesOptions.getReadDicontinousToleranceAngle(),
											   igesOptions.getReadCopiousToStr(),
											   igesOptions.getReadUserScale(),
											   igesOptions.getReadSplitSplineEdge(),
											   igesOptions.getReadSpecifyResolution(),
											   igesOptions.getUserResolution());
				// The cache is dropped before import because the import changes the list. If the
				// import then throws, the cache stays null and is rebuilt on the next read.
				entityCache = null;
				// These preallocated arrays are passed by ref. Results are read back from the same
				// locals afterwards, whatever arrays the context leaves in them.
				tmp_arr = new double[6];
				tmp1_arr = new sbyte[265000];
				result = getAcisContext().listImportFromIGES(entities, filename, stitchSurfacesOnImport,
													  unstitchSolidsOnImport,
													  healOnImport, makeTolerantOnImport,
													  discardNonSolidFaces,
													  returnConversionLog,
													  overrideChosen, ref tmp1_arr,
													  ref tmp_arr);
				healingAnalysis = ((double[])tmp_arr);
				conversionLog = ((sbyte[])tmp1_arr);
				// The log is appended to the caller's buffer only when it was requested and
				// actually returned. The bytes are turned into a string with
				// StringImpl.createString.
				if (returnConversionLog == true && conversionLog != null)
				{
					conversionLogBuffer.append(com.ms.vjsharp.lang.StringImpl.createString(conversionLog));
				}
				// The healing analysis goes to the report only when healing was requested.
				// Otherwise importFileReport is never touched.
				if (healOnImport == true)
				{
					importFileReport.setHealingAnalysis(healingAnalysis);
				}
				return result;
			}
			catch (System.Exception tmp_7)
			{
				ACISException acisexception;

				acisexception = new com.renvonix.acis.ACISException(tmp_7);
				throw acisexception;
			}
		}

		/**
		 * @throws TopologyException
		 */
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override int restoreFrom3DMFile(string filename, bool returnConversionLog, bool overrideChosen, java.lang.StringBuffer conversionLogBuffer, com.renvonix.topology.server.TopologyContext currentPart)
		{
			int result;
			ACISUTILSLib.ACISPart part;
			System.Array tmp_arr;
			sbyte[] conversionLog;
			try
			{
				// A null currentPart means no part is passed to the context. Any non-null value
				// must be an ACISPartAdapter, or the cast fails and the failure is wrapped.
				part = ((currentPart == null)? null
                            : ((ACISUTILSLib.ACISPart)(((com.renvonix.acis.ACISPartAdapter)currentPart).getPart())));
				entityCache = null;
				tmp_arr = new sbyte[265000];
				// The context's return value becomes the method result unchanged.
				result = getAcisContext().listImportFrom3DM(entities, filename, returnConversionLog,
														overrideChosen,
														ref tmp_arr, part);
				conversionLog = ((sbyte[])tmp_arr);
				if (returnConversionLog == true && conversionLog != null)
				{
					conversionLogBuffer.append(com.ms.vjsharp.lang.StringImpl.createString(conversionLog));
				}
			}
			catch (System.Exception tmp_7)
			{
				ACISException acisexception;

				acisexception = new com.renvonix.acis.ACISException(tmp_7);
				throw acisexception;
			}
			return result;
		}

		/**
		 * @throws TopologyException
		 */
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override int restoreFromSATFileAndCheckUnits(string filename, bool isText, bool restoreAttributes, bool overrideUnitsChosen, com.renvonix.topology.server.TopologyContext currentPart)
		{
			int result;
			ACISUTILSLib.ACISPart part;
			try
			{
				// The cache is dropped before the restore because the restore reloads the list.
				entityCache = null;
				part = ((currentPart == null)? null
                            : ((ACISUTILSLib.ACISPart)(((com.renvonix.acis.ACISPartAdapter)currentPart).getPart())));
				result = getAcisContext().listRestoreFromFileAndCheckUnits(entities, filename, isText,
														restoreAttributes,
														overrideUnitsChosen, part);
			}
			catch (System.Exception tmp_0)
			{
				ACISException acisexception;

				acisexception = new com.renvonix.acis.ACISException(tmp_0);
				throw acisexception;
			}
			return result;
		}

		/**
		 * @throws TopologyException
		 */
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override int restoreFromSATFile(string filename, bool isText, bool restoreAttributes, com.renvonix.topology.server.TopologyContext currentPart)
		{
			int result;
			ACISUTILSLib.ACISPart part;
			try
			{
				entityCache = null;
				part = ((currentPart == null)? null
                            : ((ACISUTILSLib.ACISPart)(((com.renvonix.acis.ACISPartAdapter)currentPart).getPart())));
				result = getAcisContext().listRestoreFromFile(entities, filename, isText,
													   restoreAttributes, part);
			}
			catch (System.Exception tmp_0)
			{
				ACISException acisexception;

				acisexception = new com.renvonix.acis.ACISException(tmp_0);
				throw acisexception;
			}
			return result;
		}
		/**
		 * @throws TopologyException
		 */
		public override void applyImportOptions(bool healOnImport, bool makeTolerantOnImport, bool stitchSurfacesOnImport, bool unstitchSolidsOnImport, bool discardNonSolidFaces)
		{
			try
			{
				// Applies the healing, tolerance, stitching and filtering options to the entities
				// already in the list.
				getAcisContext().listApplyImportOptions(entities, healOnImport, makeTolerantOnImport, stitchSurfacesOnImport, unstitchSolidsOnImport, discardNonSolidFaces);
			}
			catch (System.Exception tmp_0)
			{
				ACISException acisexception;

				acisexception = new com.renvonix.acis.ACISException(tmp_0);
				throw acisexception;
			}
		}

		/**
		 * @throws ClassNotFoundException
		 * @throws IOException
		 * @throws TopologyException
		 */
		public override void restoreFromStream(java.io.ObjectInputStream stream, bool restoreAllAttribtes, com.renvonix.topology.server.TopologyContext currentPart)
		{
			ACISUTILSLib.ACISPart part;
			int length;
			sbyte[] sabdata;
			System.Array tmp1_arr;

			// This method has no try block, so stream errors and context failures propagate as
			// thrown, without ACISException wrapping.
			part = ((currentPart == null)? null
                        : ((ACISUTILSLib.ACISPart)(((com.renvonix.acis.ACISPartAdapter)currentPart).getPart())));
			// Reads the length prefix that saveToStream writes and then exactly that many bytes. A
			// negative length is rejected, and a zero length yields an empty array.
			length = stream.readInt();
			if (length < 0)
			{
				throw new java.io.IOException("Invalid SAB data length: " + length);
			}
			sabdata = readSabData(stream, length);
			tmp1_arr = sabdata;
			// The bytes go to listRestoreFromMemory by ref, with the attribute flag and optional
			// part.
			getAcisContext().listRestoreFromMemory(entities, ref tmp1_arr, restoreAllAttribtes,
											part, false);
			// The cache is reset only after the restore returns.
			entityCache = null;
		}

		/**
		 * @throws IOException
		 * @throws TopologyException
		 */
		public override void saveToStream(java.io.ObjectOutputStream stream, int unitsCode, bool saveAllAttributes, bool saveAutographs, com.renvonix.topology.server.TopologyContext currentPart)
		{
			try
			{
				ACISUTILSLib.ACISPart part;
				System.Array result;
				sbyte[] sabdata;
				int length;

				part = ((currentPart == null)? null
                            : ((ACISUTILSLib.ACISPart)(((com.renvonix.acis.ACISPartAdapter)currentPart).getPart())));
				// The list is serialized to memory, and the returned System.Array is cast to
				// sbyte[].
				result = getAcisContext().listSaveToMemory(entities, unitsCode,
													   saveAllAttributes,
													   saveAutographs,
													   part);
				sabdata = ((sbyte[])result);
				length = sabdata.Length;
				// Writes a length prefix and then the bytes, the layout that restoreFromStream
				// reads. For example, a 1200-byte buffer is written as the int 1200 followed by
				// 1200 bytes.
				stream.writeInt(length);
				stream.write(sabdata);
			}
			catch (System.Exception tmp_0)
			{
				ACISException acisexception;

				acisexception = new com.renvonix.acis.ACISException(tmp_0);
				throw acisexception;
			}
		}

		/**
		 * @throws TopologyException
		 */
		public override void saveToIGESFile(string filename, com.renvonix.topology.IgesOptions igesOptions, int modelUnitCode, int exportUnitCode)
		{
			try
			{
				// Write options are set on the shared context first, so they apply to the export
				// call that follows.
				getAcisContext().setIgesWriteOptions(igesOptions.getWriteMSBO(),
											igesOptions.getWriteTrimSurfaceAsNurbs(),
											igesOptions.getWriteForSolidWorks(),
											igesOptions.getWriteBounded143Surface(),
											igesOptions.getWriteForAutocad(),
											igesOptions.getWriteForJAMA(),
											igesOptions.getWriteTrimCurvePreferences(),
											igesOptions.getWriteEndLineCharacter(),
											igesOptions.getWriteWireAsCopious());
				getAcisContext().listExportToIGES(entities, filename, modelUnitCode,
										   exportUnitCode);
			}
			catch (System.Exception tmp_0)
			{
				ACISException acisexception;

				acisexception = new com.renvonix.acis.ACISException(tmp_0);
				throw acisexception;
			}
		}

		/**
		 * @throws TopologyException
		 */
		public override void saveToSATFile(string filename, int color, int version, bool isText, bool saveAttributes, bool saveAutographs, int unitsCode, com.renvonix.topology.server.TopologyContext currentPart)
		{
			try
			{
				ACISUTILSLib.ACISPart part;

				part = ((currentPart == null)? null
                            : ((ACISUTILSLib.ACISPart)(((com.renvonix.acis.ACISPartAdapter)currentPart).getPart())));
				// The part is null when no current context is given. The other arguments are
				// passed through as they are.
				getAcisContext().listSaveToFile(entities, color, filename, version,
											isText, saveAttributes, saveAutographs,
											unitsCode,
											part);
			}
			catch (System.Exception tmp_0)
			{
				ACISException acisexception;

				acisexception = new com.renvonix.acis.ACISException(tmp_0);
				throw acisexception;
			}
		}
		/**
		 * @throws TopologyException
		 */
		public override void saveToSTLFile(string filename, double maxCellSize, double normalDeviation, double surfaceDeviation, double scaleFactor)
		{
			System.Array vertices_out;
			System.Array normals_out;

			try
			{
				// Empty output arrays are passed by ref to meet the method's signature; nothing is
				// read back from them afterwards.
				vertices_out = new int[0];
				normals_out = new double[0];
				getAcisContext().listExportToSTL(entities, ref vertices_out, ref normals_out, 0, filename, maxCellSize, normalDeviation, surfaceDeviation, scaleFactor);
			}
			catch (System.Exception tmp_10)
			{
				ACISException acisexception;

				acisexception = new com.renvonix.acis.ACISException(tmp_10);
				throw acisexception;
			}
		}

		/**
		 * @throws TopologyException
		 */
		public override void combine(bool isOneBody)
		{
			try
			{
				// Asks the context to combine the list's entities, with isOneBody passed through.
				getAcisContext().listCombine(entities, isOneBody);
			}
			catch (System.Exception tmp_0)
			{
				ACISException acisexception;

				acisexception = new com.renvonix.acis.ACISException(tmp_0);
				throw acisexception;
			}
		}
		/**
		 * @throws TopologyException
		 */
		public override sbyte[] saveAsByteArray(int unitsCode, bool saveAllAttributes, bool saveAutographs, com.renvonix.topology.server.TopologyContext currentPart)
		{
			sbyte[] sabFormat;
			System.Array result;
			ACISUTILSLib.ACISPart part;

			sabFormat = null;
			try
			{
				part = ((currentPart == null)? null
                            : ((ACISUTILSLib.ACISPart)(((com.renvonix.acis.ACISPartAdapter)currentPart).getPart())));
				result = getAcisContext().listSaveToMemory(entities, unitsCode,
													   saveAllAttributes,
													   saveAutographs,
													   part);
				// The serialized bytes are returned exactly as the context produced them.
				sabFormat = ((sbyte[])result);
			}
			catch (System.Exception tmp_0)
			{
				ACISException acisexception;

				acisexception = new com.renvonix.acis.ACISException(tmp_0);
				throw acisexception;
			}
			return sabFormat;
		}

		/**
		 * @throws ClassNotFoundException
		 * @throws IOException
		 * @throws TopologyException
		 */
		public override void restoreFromByteArray(byte[] sabDataAsByteArray, bool restoreAllAttributes, com.renvonix.topology.server.TopologyContext currentPart)
		{
			ACISUTILSLib.ACISPart part;
			int length;
			System.Array tmp_arr;

			part = ((currentPart == null)? null
                        : ((ACISUTILSLib.ACISPart)(((com.renvonix.acis.ACISPartAdapter)currentPart).getPart())));
			// The byte[] is passed as a System.Array to the same listRestoreFromMemory call that
			// restoreFromStream uses. Failures here are not wrapped.
			length = sabDataAsByteArray.Length;
			tmp_arr = sabDataAsByteArray;
			getAcisContext().listRestoreFromMemory(entities, ref tmp_arr, restoreAllAttributes, part, false);
			entityCache = null;
		}

		/**
		 * @throws TopologyException
		 */
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override int restoreSurfaceFromFile(string filename, int nFileType, bool isText, bool restoreAttributes, com.renvonix.topology.server.TopologyContext currentPart, com.renvonix.topology.IgesOptions igesOptions, bool healOnImport, bool makeTolerantOnImport, bool stitchSurfacesOnImport, bool unstitchSolidsOnImport, bool returnConversionLog, java.lang.StringBuffer conversionLogBuffer, com.renvonix.engineering.ImportFileOperationReport importFileReport)
		{
			int result;
			ACISUTILSLib.ACISPart part;
			int value;
			System.Array tmp_arr;
			System.Array tmp1_arr;
			double[] healingAnalysis;
			sbyte[] conversionLog;
			try
			{
				entityCache = null;
				part = ((currentPart == null)? null
                            : ((ACISUTILSLib.ACISPart)(((com.renvonix.acis.ACISPartAdapter)currentPart).getPart())));
				// IGES read options are set only when they are supplied; otherwise the options
				// already held by the context apply.
				if (igesOptions != null)
				{
					getAcisContext().setIgesReadOptions(igesOptions.getReadProcessFreeCurves(),
												   igesOptions.getReadProcessFreePoint(),
												   igesOptions.getReadProcessFreeSurface(),
												   igesOptions.getReadCopiousToMany(),
												   igesOptions.getReadScaleToMM(),
												   igesOptions.getReadSplitDicontinousEdge(),
												   igesOptions.getReadTrimCurvePreferences(),
												   (value = igesOptions.getReadPointsPerSpan()),
												   igesOptions.getReadDicontinousToleranceAngle(),
												   igesOptions.getReadCopiousToStr(),
												   igesOptions.getReadUserScale(),
												   igesOptions.getReadSplitSplineEdge(),
												   igesOptions.getReadSpecifyResolution(),
												   igesOptions.getUserResolution());
				}
				tmp_arr = new double[6];
				tmp1_arr = new sbyte[265000];
				result = getAcisContext().listImportSurface(part, entities, filename, nFileType, isText, restoreAttributes, stitchSurfacesOnImport, unstitchSolidsOnImport, healOnImport, makeTolerantOnImport, returnConversionLog, ref tmp1_arr, ref tmp_arr);
				healingAnalysis = ((double[])tmp_arr);
				conversionLog = ((sbyte[])tmp1_arr);

				// The log and healing analysis are reported only when nFileType is 1. For any
				// other type they are discarded, even if they were requested.
				switch ((nFileType))
				{
					case 1:
						if (returnConversionLog == true && conversionLog != null)
						{
							conversionLogBuffer.append(com.ms.vjsharp.lang.StringImpl.createString(conversionLog));
						}
						if (healOnImport == true)
						{
							importFileReport.setHealingAnalysis(healingAnalysis);
						}
						break;

				}
				return result;
			}
			catch (System.Exception tmp_22)
			{
				ACISException acisexception;

				acisexception = new com.renvonix.acis.ACISException(tmp_22);
				throw acisexception;
			}
		}

		/**
		 * @throws ClassNotFoundException
		 * @throws IOException
		 * @throws TopologyException
		 */
		public override void restoreFromByteArrayAndApplyTransf(byte[] sabDataAsByteArray, com.renvonix.topology.server.TopologyContext currentContext, com.renvonix.geometry.TransformXYZ moveTransform, bool restoreAllAttributes, int options, bool removeRefinement)
		{
			ACISUTILSLib.ACISPart part;
			int length;
			System.Array tmp_arr;
			System.Array tmp1_arr;

			entityCache = null;
			part = ((currentContext == null)? null
                        : ((ACISUTILSLib.ACISPart)(((com.renvonix.acis.ACISPartAdapter)currentContext).getPart())));
			length = sabDataAsByteArray.Length;
			tmp_arr = sabDataAsByteArray;
			tmp1_arr = com.renvonix.acis.ACISEntityAdapter.asSafeArray(moveTransform).toDoubleArray();
			getAcisContext().listRestoreFromMemoryAndApplyTransf(part, entities, ref tmp_arr, ref tmp1_arr, restoreAllAttributes, options, removeRefinement);
		}

		/**
		 * @throws ClassNotFoundException
		 * @throws IOException
		 * @throws TopologyException
		 */
		public override void restoreFromSABFileAndApplyTransf(string fileName, com.renvonix.topology.server.TopologyContext currentContext, com.renvonix.geometry.TransformXYZ moveTransform, bool restoreAllAttributes, int options)
		{
			ACISUTILSLib.ACISPart part;
			System.Array tmp_arr;

			entityCache = null;
			part = ((currentContext == null)? null
                        : ((ACISUTILSLib.ACISPart)(((com.renvonix.acis.ACISPartAdapter)currentContext).getPart())));
			// Same conversion of the transform as for the byte-array variant, but the data is read
			// from the named file by the context.
			tmp_arr = com.renvonix.acis.ACISEntityAdapter.asSafeArray(moveTransform).toDoubleArray();
			getAcisContext().listRestoreFromSABFileAndApplyTransf(part, entities, fileName, ref tmp_arr, restoreAllAttributes, options);
		}
		#endregion
		#region Private
		private static sbyte[] readSabData(java.io.ObjectInputStream stream, int length)
		{
			// Reads in chunks no larger than 65536 bytes. For example, a length of 150000 gives
			// reads of 65536, 65536 and 18928 bytes. readFully blocks until each count arrives, or
			// throws if the stream ends first.
			int chunkSize = System.Math.Min(length, 65536);
			java.io.ByteArrayOutputStream buffer = new java.io.ByteArrayOutputStream(chunkSize);
			sbyte[] chunk = new sbyte[chunkSize];
			int remaining = length;
			while (remaining > 0)
			{
				int count = System.Math.Min(remaining, chunk.Length);
				stream.readFully(chunk, 0, count);
				buffer.write(chunk, 0, count);
				remaining -= count;
			}
			// With a length of zero the loop never runs, so an empty array is returned.
			return buffer.toByteArray();
		}
		private void cacheEntities()
		{
			int temp_entries;
			// The list is walked only when the cache is null. Otherwise the existing ids are
			// reused until some method resets the field.
			if (entityCache== null)
			{
				entityCache = new com.fenvovio.jgl.Array();
				getAcisContext().listInit(entities);
				temp_entries = getAcisContext().listGetNext(entities);
				// An id of zero ends the kernel list, so zero itself is never cached.
				while ((temp_entries != 0))
				{
					entityCache.add(new java.lang.Integer(temp_entries));
					temp_entries = getAcisContext().listGetNext(entities);
				}
			}
		}
		/// <summary>
		/// Types are tested in the order edge, face, vertex, body, and the first match picks the
		/// adapter class.
		/// </summary>
		private static com.renvonix.topology.ITopologyObject wrapEntity(ACISPartAdapter part, int entity)
		{
			ACISUTILSLib.IACISPart temp_part;
			temp_part = part.getPart();
			if (temp_part.entityIsEdge(entity))
			{
				return com.renvonix.acis.ACISEdgeAdapter.newInstance(part, entity);
			}
			else if (temp_part.entityIsFace(entity))
			{
				return com.renvonix.acis.ACISFaceAdapter.newInstance(part, entity);
			}
			else if (temp_part.entityIsVertex(entity))
			{
				return com.renvonix.acis.ACISVertexAdapter.newInstance(part, entity);
			}
			else if (temp_part.entityIsBody(entity))
			{
				return com.renvonix.acis.ACISBodyAdapter.newInstance(part, entity);
			}
			else
			{
				// Unrecognised entity types are reported through ErrorHandling.errorFound, and
				// null is returned, so get or getAll yield null for that id.
				ErrorHandling.errorFound();
				return null;
			}
		}
		/// <summary>
		/// The context is fetched from the package singleton on every call, so all list adapters
		/// share one context, and a handle is meaningful only within it.
		/// </summary>
		private static ACISUTILSLib.IACISContext getAcisContext()
		{
			ACISUTILSLib.IACISContext result;
			ACISPackage temp_package;
			ACISUTILSLib.IACISContext temp_context;
			temp_package = ACISPackage.getSingleton();
			temp_context = temp_package.getContext();
			result = temp_context;
			return result;
		}
		#endregion

		#region innerclass
/// <summary>
/// Passed to forEach by addAll. execute adds each element to its owner through the synchronized add
/// and returns the element unchanged.
/// </summary>
public class EntityAdder  : com.fenvovio.jgl.UnaryFunction
{
	private com.renvonix.acis.ACISEntityListAdapter owner;
	public virtual System.Object execute(System.Object _object)
	{
		System.Object result;

		owner.add(((com.renvonix.topology.ITopologyObject)(_object)));
		result = _object;
		return result;
	}
	public EntityAdder(ACISEntityListAdapter a)
	{
		owner = a;
	}
}

		#endregion

#region innerclass
/// <summary>
/// Passed to collect by getAll. execute maps a boxed id to an adapter bound to the owner's part.
/// </summary>
public class EntityWrapper  : com.fenvovio.jgl.UnaryFunction
{
	private com.renvonix.acis.ACISEntityListAdapter owner;
	public virtual System.Object execute(System.Object _object)
	{
		System.Object result;

		// The cast expects a java.lang.Integer, which is the only type cacheEntities stores.
		result = com.renvonix.acis.ACISEntityListAdapter.wrapEntity(owner.part, ((java.lang.Integer)_object).intValue());
		return result;
	}
	public EntityWrapper(ACISEntityListAdapter a)
	{
		owner = a;
	}
}

		#endregion
}
}
