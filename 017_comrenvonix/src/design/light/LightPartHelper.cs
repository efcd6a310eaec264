/*
 * Moves light part data between the program and a mesh stream through a COM mesh persist pool.
 * Serializer's setters store single named values in the pool under fixed keys. Its endSave then
 * writes the mesh, with its face and edge IDs, to the stream and ends the save. DeSerializer binds
 * a pool to a stream in its constructor and reads the same keys back through its getters. endLoad
 * must finish it, which uninitializes the pool. Each object creates its own pool on first use and
 * keeps it, while deleteMeshFactorys makes a separate pool for one batch call.
 */
namespace com.renvonix.design.light
{
	using System;
	using com.renvonix.geometry;
	using com.ms.vjsharp.lang;
	using com.fenvovio.jgl;
	using System.Runtime.InteropServices;
	using MESHPERSISTUTILSLib;
	public class LightPartHelper
	{
		/// <summary>
		/// Keeps the handles, ID arrays and stream from its constructor until endSave reads them;
		/// before that, setters only add named values to the pool, and beginSave does nothing.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class Serializer
		{
			/// <summary>
			/// getMeshPersistPool creates this on first need, so constructing a Serializer creates
			/// no COM object.
			/// </summary>
			private IMeshPersistPool meshPersistPool;
			private object meshStream;
			private int meshProviderHandle;
			private int meshFactoryHandle;
			private int[] faceIDs;
			private int[] edgeIDs;
			private int noOfVertices;
			public Serializer(int meshProviderHandle, int meshFactoryHandle, int[] faceIDs, int[] edgeIDs, int noOfVertices, object meshStream)
			{
				meshPersistPool = null;
				this.meshProviderHandle = meshProviderHandle;
				this.meshFactoryHandle = meshFactoryHandle;
				this.faceIDs = faceIDs;
				this.edgeIDs = edgeIDs;
				this.noOfVertices = noOfVertices;
				this.meshStream = meshStream;
			}
			public virtual void beginSave()
			{
			}
			public virtual void setColor(int color)
			{
				addNamedInts(COLOR, new int[] { color });
			}
			public virtual void setEdgeColor(int edgeColor)
			{
				addNamedInts(EDGE_COLOR, new int[] { edgeColor });
			}
			public virtual void setConfigurationId(java.lang.Integer configurationId)
			{
				// A null configuration ID is written as 0.
				int configId = ((configurationId != null) ? configurationId.intValue() : 0);
				addNamedInts(CONFIG_ID, new int[] { configId });
			}
			public virtual void setReflectivity(int reflectivity)
			{
				addNamedInts(REFLECTIVITY, new int[] { reflectivity });
			}
			public virtual void setExtents(com.renvonix.geometry.ExtentXYZ extent)
			{
				// Writes six values in a fixed order: lower x, y, z, then upper x, y, z.
				// getExtents reads them back by these same positions. A null extent throws before
				// anything is written.
				addNamedDoubles(EXTENT, new double[] { extent.lower.x, extent.lower.y, extent.lower.z, extent.upper.x, extent.upper.y, extent.upper.z });
			}
			public virtual void setDensity(double density)
			{
				addNamedDoubles(DENSITY, new double[] { density });
			}
			public virtual void setName(string name)
			{
				addNamedStrings(NAME, new string[] { name });
			}
			public virtual void setStateID(int stateID)
			{
				addNamedInts(STATE_ID, new int[] { stateID });
			}
			public virtual void setUnits(string units)
			{
				addNamedStrings(UNITS, new string[] { units });
			}
			/// <summary>
			/// faceIDs and edgeIDs must be non-null because their lengths are read before the save
			/// call. The finally block ends the pool's save even when saving throws.
			/// </summary>
			public virtual void endSave()
			{
				try
				{
					// The pool API takes arrays by ref as System.Array, so each int[] is first
					// assigned to an Array variable.
					System.Array pFaceIDs;
					System.Array pEdgeIDs;
					pFaceIDs = faceIDs;
					pEdgeIDs = edgeIDs;
					getMeshPersistPool().saveToIStream(meshProviderHandle, meshFactoryHandle, faceIDs.Length, ref pFaceIDs, edgeIDs.Length, ref pEdgeIDs, noOfVertices, meshStream);
				}
				finally
				{
					getMeshPersistPool().endSave();
				}
			}
			/// <summary>
			/// Wraps one property in a single-element array because the pool stores named arrays.
			/// The double and string helpers below follow the same pattern.
			/// </summary>
			private void addNamedInts(string nameKey, int[] intValues)
			{
				System.Array pIntValues;
				pIntValues = intValues;
				getMeshPersistPool().addNamedInts(nameKey, ref pIntValues);
			}
			private void addNamedDoubles(string nameKey, double[] doubleValues)
			{
				System.Array pDoubleValues;
				pDoubleValues = doubleValues;
				getMeshPersistPool().addNamedDoubles(nameKey, ref pDoubleValues);
			}
			private void addNamedStrings(string nameKey, string[] stringValues)
			{
				System.Array pStringValues;
				pStringValues = stringValues;
				getMeshPersistPool().addNamedStrings(nameKey, ref pStringValues);
			}
			/// <summary>
			/// Creates the pool on the first call and reuses it afterwards, so all setters and
			/// endSave of one Serializer work on the same pool.
			/// </summary>
			private IMeshPersistPool getMeshPersistPool()
			{
				if (meshPersistPool == null)
				{
					meshPersistPool = new MeshPersistPoolClass();
				}
				return meshPersistPool;
			}
			/// <summary>
			/// ObjectImpl.clone runs first, so an exception from it stops the copy. The copy is
			/// shallow, so a clone shares the original's pool, ID arrays and stream.
			/// </summary>
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				{
					return ObjectImpl.jloToString(this);
				}
			}
		} // end of class
		/// <summary>
		/// Use it by constructing it, calling any getters, and then calling endLoad; beginLoad does
		/// nothing.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class DeSerializer
		{
			private IMeshPersistPool meshPersistPool;
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;System/Runtime/InteropServices/COMException;")]
			public DeSerializer(System.Runtime.InteropServices.ComTypes.IStream meshStream)
			{
				meshPersistPool = null;
				// If initialize fails with a COMException, the pool is uninitialized before the
				// same exception is rethrown. Other exception types pass through without that
				// cleanup.
				try
				{
					getMeshPersistPool().initialize(meshStream);
				}
				catch (COMException)
				{
					getMeshPersistPool().unInitialize();
					throw;
				}
			}
			public virtual void beginLoad()
			{
			}
			/// <summary>
			/// Undoes the constructor's initialize by uninitializing the pool.
			/// </summary>
			public virtual void endLoad()
			{
				try
				{
				}
				finally
				{
					getMeshPersistPool().unInitialize();
				}
			}
			public virtual int getColor()
			{
				// Each single-value getter uses a one-element buffer and returns element 0. If the
				// pool returns no values, the default (0 or null) comes back.
				int[] values = new int[1];
				getNamedInts(COLOR, values);
				return values[0];
			}
			public virtual int getEdgeColor()
			{
				int[] values = new int[1];
				getNamedInts(EDGE_COLOR, values);
				return values[0];
			}
			public virtual java.lang.Integer getConfigurationId()
			{
				int[] values = new int[1];
				int found = getNamedInts(CONFIG_ID, values);
				java.lang.Integer result;
				if (found != 1)
				{
					result = null;
				}
				else
				{
					result = new java.lang.Integer(values[0]);
				}
				return result;
			}
			public virtual int getReflectivity()
			{
				int[] values = new int[1];
				getNamedInts(REFLECTIVITY, values);
				return values[0];
			}
			public virtual com.renvonix.geometry.ExtentXYZ getExtents()
			{
				PointXYZ lower, upper;
				// Relies on the six EXTENT values being in setExtents order; more than six from
				// the pool makes getNamedDoubles throw IndexOutOfRangeException.
				double[] dd = new double[6];
				getNamedDoubles(EXTENT, dd);
				lower = new PointXYZ(dd[0], dd[1], dd[2]);
				upper = new PointXYZ(dd[3], dd[4], dd[5]);
				return new com.renvonix.geometry.ExtentXYZ(lower, upper);
			}
			public virtual double getDensity()
			{
				double[] dd = new double[1];
				getNamedDoubles(DENSITY, dd);
				return dd[0];
			}
			public virtual string getName()
			{
				string[] values = new string[1];
				getNamedStrings(NAME, values);
				return values[0];
			}
			public virtual int getStateID()
			{
				int[] values = new int[1];
				getNamedInts(STATE_ID, values);
				return values[0];
			}
			public virtual string getUnits()
			{
				string[] values = new string[1];
				getNamedStrings(UNITS, values);
				return values[0];
			}
			public virtual int getMeshFactoryHandle()
			{
				{
					return getMeshPersistPool().getMeshFactoryHandle();
				}
			}
			public virtual int getNoOfFaces()
			{
				{
					return getMeshPersistPool().getNoOfFaces();
				}
			}
			public virtual int getNoOfEdges()
			{
				{
					return getMeshPersistPool().getNoOfEdges();
				}
			}
			public virtual int getNoOfVertices()
			{
				{
					return getMeshPersistPool().getNoOfVertices();
				}
			}
			/// <summary>
			/// Fills the caller's array with consecutive IDs counting up from the pool's first face
			/// ID, so the caller decides how many, for example from getNoOfFaces. A first ID of 10
			/// and a length of 3 give 10, 11, 12.
			/// </summary>
			public virtual void getFaceIDs(int[] pFaceIDs)
			{
				int startFaceID;
				startFaceID = getMeshPersistPool().getFirstFaceID();
				for (int i = 0; i < pFaceIDs.Length; i++)
				{
					pFaceIDs[i] = startFaceID;
					startFaceID += 1;
				}
			}
			/// <summary>
			/// Works like getFaceIDs but starts at the pool's first edge ID.
			/// </summary>
			public virtual void getEdgeIDs(int[] pEdgeIDs)
			{
				int startEdgeID;
				startEdgeID = getMeshPersistPool().getFirstEdgeID();
				for (int i = 0; i < pEdgeIDs.Length; i++)
				{
					pEdgeIDs[i] = startEdgeID;
					startEdgeID += 1;
				}
			}
			/// <summary>
			/// Copies the pool's array into the caller's buffer and returns the buffer's length,
			/// not how many values the pool had. A null or non-int array from the pool throws, and
			/// so does having more values than the buffer holds.
			/// </summary>
			private int getNamedInts(string nameKey, int[] intValues)
			{
				System.Array ret;
				int[] rets;
				ret = null;
				getMeshPersistPool().getNamedInts(nameKey, ref ret);
				rets = (int[]) ret;
				for (int i = 0; i < rets.Length; i++)
				{
					intValues[i] = rets[i];
				}
				return intValues.Length;
			}
			private int getNamedDoubles(string nameKey, double[] doubleValues)
			{
				System.Array ret;
				double[] rets;
				ret = null;
				getMeshPersistPool().getNamedDoubles(nameKey, ref ret);
				rets = (double[]) ret;
				for (int i = 0; i < rets.Length; i++)
				{
					doubleValues[i] = rets[i];
				}
				return doubleValues.Length;
			}
			private int getNamedStrings(string nameKey, string[] stringValues)
			{
				System.Array ret;
				string[] rets;
				ret = null;
				getMeshPersistPool().getNamedStrings(nameKey, ref ret);
				rets = (string[]) ret;
				for (int i = 0; i < rets.Length; i++)
				{
					stringValues[i] = rets[i];
				}
				return stringValues.Length;
			}
			private IMeshPersistPool getMeshPersistPool()
			{
				if (meshPersistPool == null)
				{
					meshPersistPool = new MeshPersistPoolClass();
				}
				return meshPersistPool;
			}
			/// <summary>
			/// As in Serializer, the shallow copy shares the pool, so endLoad on either object
			/// uninitializes the pool both use.
			/// </summary>
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				{
					return ObjectImpl.jloToString(this);
				}
			}
		} // end of class
		/// <summary>
		/// Does nothing for an empty sequence. Otherwise every element must be a java.lang.Integer,
		/// and all handles go to one call. A sequence of 4 and 9 becomes int[] { 4, 9 }.
		/// </summary>
		public static void deleteMeshFactorys(com.fenvovio.jgl.Sequence meshFactoryHandles)
		{
			if (meshFactoryHandles.size() > 0)
			{
				int[] pMeshFactoryHandles;
				int i;
				com.fenvovio.jgl.ForwardIterator iter;
				int meshFactoryHandle;
				System.Array pMeshFactoryHandles1;
				IMeshPersistPool meshPersistPool;
				pMeshFactoryHandles = new int[meshFactoryHandles.size()];
				i = 0;
				iter = meshFactoryHandles.start();
				while (iter.hasMoreElements())
				{
					meshFactoryHandle = ((java.lang.Integer) iter.@get()).intValue();
					pMeshFactoryHandles[i] = meshFactoryHandle;
					i++;
					iter.advance();
				}
				pMeshFactoryHandles1 = pMeshFactoryHandles;
				// A new pool is created for each call; it is not shared with any Serializer or
				// DeSerializer.
				meshPersistPool = new MeshPersistPoolClass();
				meshPersistPool.deleteMeshFactorys(ref pMeshFactoryHandles1);
			}
		}
		/// <summary>
		/// The names of the values in a mesh stream; setters and getters use the same key for each value.
		/// </summary>
		private static string COLOR = "COLOR";
		private static string REFLECTIVITY = "REFLECTIVITY";
		private static string DENSITY = "DENSITY";
		private static string NAME = "NAME";
		private static string UNITS = "UNITS";
		private static string EXTENT = "EXTENT";
		private static string STATE_ID = "STATE_ID";
		private static string EDGE_COLOR = "EDGE_COLOR";
		private static string CONFIG_ID = "CONFIG_ID";
		public LightPartHelper()
		{
		}
		/// <summary>
		/// Clones the same way as the nested classes; LightPartHelper itself has only static
		/// fields.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			{
				return ObjectImpl.jloToString(this);
			}
		}
	} // end of class
} // end of namespace
