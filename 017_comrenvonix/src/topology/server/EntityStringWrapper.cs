/*
 * Holds a block of SAB data as a signed byte array and converts it to the other forms the topology
 * code needs: a Base64 string, an unsigned byte copy, and restored topology objects. The signed
 * array is the master copy; the unsigned array is a cache built on first request by
 * getSABDataAsUbyte and dropped by setSABData, keeping the two in step when the data is replaced.
 * Saving to and restoring from a file goes through a temporary .sab file that a finally block
 * deletes, if it exists, whether or not the save or restore succeeds.
 */
using System;
using System.IO;
using com.renvonix.geometry;
using com.renvonix.os;
using com.renvonix.utils;
using com.ms.vjsharp.lang;

namespace com.renvonix.topology.server
{
	/// <summary>
	/// Summary description for EntityStringWrapper.
	/// </summary>
	[Serializable]
	public class EntityStringWrapper : IEntityStringWrapper
	{
		#region private fields

		/// <summary>
		/// Master copy; null means no data, and then the string and unsigned forms are null too.
		/// </summary>
		private System.SByte[] sabDataAsByteArray;
		/// <summary>
		/// Lazily filled copy of the same bytes that has to be cleared whenever the master changes.
		/// </summary>
		private System.Byte[] sabDataAsUbyteArray;

		#endregion
		#region public methods

		public EntityStringWrapper()
		{
			this.sabDataAsByteArray = null;
			this.sabDataAsUbyteArray = null;
			this.sabDataAsByteArray = null;
			this.sabDataAsUbyteArray = null;
		}
		public EntityStringWrapper(System.String sabDataString)
		{
			this.sabDataAsByteArray = null;
			this.sabDataAsUbyteArray = null;
			// The string is read as Base64, the same form getSABDataAsString produces.
			setSABData(Base64.decode(sabDataString));
		}
		public EntityStringWrapper(System.SByte[] targetSabDataAsByteArray)
		{
			this.sabDataAsByteArray = null;
			this.sabDataAsUbyteArray = null;
			setSABData(targetSabDataAsByteArray);
		}
		/// <exception cref="com.renvonix.topology.TopologyException" />
		public EntityStringWrapper(TopologyContainer topologyContainer, System.Int32 units, System.Boolean saveAllAttributes, System.Boolean saveAutographs, TopologyContext currentPart)
		{
			this.sabDataAsByteArray = null;
			this.sabDataAsUbyteArray = null;
			// A null container leaves the wrapper empty instead of throwing.
			if (topologyContainer != null)
			{
				setSABData(topologyContainer.saveAsByteArray(units, saveAllAttributes, saveAutographs, currentPart));
			}
		}
		public virtual System.SByte[] getSABData()
		{
			System.SByte[] _return;
			_return = this.sabDataAsByteArray;
			return _return;
		}
		public virtual System.Byte[] getSABDataAsUbyte()
		{
			System.Byte[] _return;
			// Built only on the first call after data is set; BlockCopy copies raw bits, so sbyte
			// -1 becomes byte 255 while 127 stays 127.
			if (this.sabDataAsUbyteArray == null && this.sabDataAsByteArray != null)
			{
				System.Int32 tempSize;
				tempSize = this.sabDataAsByteArray.Length;
				this.sabDataAsUbyteArray = new System.Byte[tempSize];
				System.Buffer.BlockCopy(this.sabDataAsByteArray, 0, this.sabDataAsUbyteArray, 0, this.sabDataAsUbyteArray.Length);
			}
			_return = this.sabDataAsUbyteArray;
			return _return;
		}
		public virtual System.String getSABDataAsString()
		{
			System.String _return;
			System.String sabDataString = null;
			if (this.sabDataAsByteArray != null)
			{
				sabDataString = Base64.encode(this.sabDataAsByteArray);
			}
			_return = sabDataString;
			return _return;
		}
		public virtual void  setSABData(System.SByte[] sabDataAsByteArray)
		{
			this.sabDataAsByteArray = sabDataAsByteArray;
			// Clearing the cache here keeps getSABDataAsUbyte from returning the bytes of earlier
			// data.
			this.sabDataAsUbyteArray = null;
		}
		/// <exception cref="java.io.IOException" />
		/// <exception cref="com.renvonix.topology.TopologyException" />
		/// <exception cref="System.IO.IOException" />
		public static System.SByte[] convertToSABData(TopologyContext currentContext, ITopologyObject[] topologyObj, System.Int32 units, System.Boolean saveAllAttributes, System.Boolean saveAutographs)
		{
			TopologyContainer tempContainer = currentContext.newContainer();
			System.String tempFileName = null;
			System.Int32 currentVersion = currentContext.getCurrentVersion();
			System.SByte[] returnData = null;
			// Every object goes into one container, so all of them are written into a single SAB
			// block.
			for (System.Int32 i = 0; i < topologyObj.Length; i++)
			{
				tempContainer.add(topologyObj[i]);
			}
			try
			{
				if (tempContainer != null)
				{
					tempFileName = OSAdapter.getSingleton().getTempFileName(null, "DP", ".sab");
					tempContainer.saveToSATFile(tempFileName, 0, currentVersion, false, saveAllAttributes, saveAutographs, units, currentContext);
					returnData = FileHelper.fileToByteArray(tempFileName);
				}
			}
			finally
			{
				// Runs even when saving or reading throws, so the temporary file does not outlive
				// the call.
				if (tempFileName != null)
				{
					java.io.File intermediateFile = new java.io.File(tempFileName);
					if (intermediateFile.exists())
					{
						intermediateFile.delete();
					}
					tempFileName = null;
				}
			}
			return returnData;
		}
		public static System.String getSABDataAsString(System.SByte[] sabData)
		{
			System.String _return;
			System.String dataString = null;
			if (sabData != null)
			{
				dataString = Base64.encode(sabData);
			}
			_return = dataString;
			return _return;
		}
		/// <exception cref="java.io.IOException" />
		/// <exception cref="com.renvonix.topology.TopologyException" />
		/// <exception cref="java.lang.ClassNotFoundException" />
		/// <exception cref="System.IO.IOException" />
		public virtual ITopologyObject[] getEntityFromSABData(TopologyContext currentContext, System.Boolean restoreAllAttributes)
		{
			TopologyContainer outputSABDataContainer = currentContext.newContainer();
			// With no data the restore is skipped and the result lists whatever the fresh
			// container holds.
			if (outputSABDataContainer != null && this.sabDataAsByteArray != null)
			{
				// The restore takes the unsigned form, built here on demand.
				outputSABDataContainer.restoreFromByteArray(getSABDataAsUbyte(), restoreAllAttributes, currentContext);
			}
			System.Int32 entityNum = outputSABDataContainer.countContents();
			ITopologyObject[] outputSABEntities;
			System.Int32 iur;
			outputSABEntities = new ITopologyObject[entityNum];
			for (iur = 0; iur < entityNum; iur++)
			{
				outputSABEntities[iur] = outputSABDataContainer.get(iur);
			}
			return outputSABEntities;
		}
		/// <exception cref="java.io.IOException" />
		/// <exception cref="com.renvonix.topology.TopologyException" />
		/// <exception cref="java.lang.ClassNotFoundException" />
		/// <exception cref="System.IO.IOException" />
		public virtual ISolidBody getBodyWithLoggingOff(TopologyContext context)
		{
			ISolidBody _return;
			_return = HelperXYZ.getSingleton().getBodyWithLoggingOff(context, this);
			return _return;
		}
		/// <exception cref="java.io.IOException" />
		/// <exception cref="com.renvonix.topology.TopologyException" />
		/// <exception cref="java.lang.ClassNotFoundException" />
		/// <exception cref="System.IO.IOException" />
		public virtual ISolidBody getEntityFromSABDataAndApplyTransf(TopologyContext currentContext, TransformXYZ transform, System.Boolean restoreAllAttributes, System.Int32 options)
		{
			TopologyContainer outputSABDataContainer = currentContext.newContainer();
			if (outputSABDataContainer != null && this.sabDataAsByteArray != null)
			{
				outputSABDataContainer.restoreFromByteArrayAndApplyTransf(getSABDataAsUbyte(), currentContext, transform, restoreAllAttributes, options, false);
			}
			// Only the first restored entity is returned, cast to SolidBody; an entity of another
			// type makes the cast throw InvalidCastException.
			return (SolidBody) outputSABDataContainer.get(0);
		}
		/// <exception cref="java.io.IOException" />
		/// <exception cref="com.renvonix.topology.TopologyException" />
		/// <exception cref="java.lang.ClassNotFoundException" />
		/// <exception cref="System.IO.IOException" />
		public virtual ISolidBody getSurfaceWithTransform(TopologyContext currentContext, TransformXYZ transform, System.Int32 stateID, System.Boolean restoreAllAttributes, System.Int32 options)
		{
			TopologyContainer outputSABDataContainer = currentContext.newContainer();
			outputSABDataContainer.clearContents();
			System.String sabFileName = null;
			java.io.FileOutputStream fileOutputStream = null;
			try
			{
				if (outputSABDataContainer != null && this.sabDataAsByteArray != null)
				{
					sabFileName = OSAdapter.getSingleton().getTempFileName(null, "DP", ".sab");
					// Unlike getEntityFromSABDataAndApplyTransf, this path restores from a file,
					// so the bytes are first written to a temporary file.
					fileOutputStream = new java.io.FileOutputStream(sabFileName);
					// The stream is closed before the restore below reads the file, so all of the
					// data is on disk when it is read.
					fileOutputStream.write(this.sabDataAsByteArray);
					fileOutputStream.close();
					fileOutputStream = null;
					outputSABDataContainer.restoreFromSABFileAndApplyTransf(sabFileName, currentContext, transform, restoreAllAttributes, options);
				}
			}
			finally
			{
				// A stream is still open here only when write threw; closing it releases the file
				// before the delete below.
				if (fileOutputStream != null)
				{
					fileOutputStream.close();
					fileOutputStream = null;
				}
				if (sabFileName != null)
				{
					java.io.File intermediateFile = new java.io.File(sabFileName);
					if (intermediateFile.exists())
					{
						intermediateFile.delete();
					}
					sabFileName = null;
				}
			}
			// The first entry is read as a surface for the given stateID; with no data nothing was
			// restored, and this reads from the cleared container.
			return (SolidBody) outputSABDataContainer.getAsSurface(0, stateID);
		}

		#endregion
	}
}
