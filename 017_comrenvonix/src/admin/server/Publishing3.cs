using System.Runtime.CompilerServices;
using com;
using com.renvonix.utils;
using com.renvonix.xml;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.io;
using java.lang;
using jgl=com.fenvovio.jgl;

namespace com.renvonix.admin.server
{
	/// <summary>
	/// Records who an item is published to: an owner, an everyone flag, and a list of principal
	/// IDs. When the list is filled through addPrincipalID it holds no nulls or duplicates. The
	/// canPublishToAll permission is not serialized.
	/// </summary>
	[System.Serializable]
	[System.Xml.Serialization.XmlType("Publishing")]
	[JavaInterfaces("1;com/renvonix/xml/IXmlSerializable;")]
	public sealed class Publishing3 : IXmlSerializable
	{
		[JavaFlags(24)]
		public static readonly Publishing3 PUBLISH_TO_ALL;
		private const long serialVersionUID = 1L;
		private jgl.Array principalIDs;
		private bool isPublishedToAll;
		private Guid ownerID;
		/// <summary>
		/// Excluded from serialization, so a deserialized instance reads false here until
		/// setCanPublishToAll is called again.
		/// </summary>
		[System.NonSerialized]
		[JavaFlags(130)]
		private bool canPublishToAll;

		public Publishing3(Guid ownerID, bool isPublishedToAll)
		{
			principalIDs = new jgl.Array();
			this.ownerID = ownerID;
			this.isPublishedToAll = isPublishedToAll;
		}

		public Publishing3(Guid ownerID)
			:this(ownerID, false)
		{
		}

		/// <summary>
		/// Copy constructor that keeps the source's publish-to-all flag and principal list but
		/// assigns a new owner.
		/// </summary>
		public Publishing3(Publishing3 publishing, Guid ownerID)
		{
			principalIDs = new jgl.Array();
			isPublishedToAll = publishing.isPublishedToAll;
			this.ownerID = ownerID;
			principalIDs = (jgl.Array) publishing.principalIDs.MemberwiseClone();
			return ;
		}

		public Publishing3()
			
		{
			principalIDs = new jgl.Array();
		}

		/// <summary>
		/// Builds an instance with no owner, so ownerID stays null.
		/// </summary>
		private Publishing3(bool isPublishedToAll)
			
		{
			principalIDs = new jgl.Array();
			this.isPublishedToAll = isPublishedToAll;
			ownerID = null;
			return ;
		}

		/// <summary>
		/// Command-line helper: args[0] is the path to a serialized Publishing3, whose fields are
		/// printed to standard output. Any failure, including a missing argument, is printed
		/// instead of thrown.
		/// </summary>
		public static void main(string[] args)
		{
			// Runs the runtime's static initialization before any object is read from the file.
			RuntimeHelpers.RunClassConstructor(typeof(ObjectImpl).TypeHandle);
			try
			{
				Publishing3 publishing = (Publishing3) FileHelper.readObjectFromFile(args[0]);
				publishing.dump();
			}
			catch (System.Exception cause)
			{
				Throwable t = ThrowableWrapper.wrapThrowable(cause);
				java.lang.System.@out.println(t);
			}
			Utilities.cleanupAfterMainReturns();
			return ;
		}

		
		/// 
		/// <summary> * Returns the isPublishedToAll.
		/// </summary>
		/// <returns> Boolean
		/// </returns>
		/// <roseuid>3A63728A0276</roseuid>

		public bool IsPublishedToAll
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return isPublishedToAll;
			}

			
			/// 
			/// <summary> * Sets the isPublishedToAll.
			/// </summary>
			/// <param name="isPublishedToAll"> The isPublishedToAll to set
			/// </param>
			/// <roseuid>3A63728A0302</roseuid>
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.isPublishedToAll = value;
			}

		}
		/// 
		/// <summary> * Returns the managerID.
		/// </summary>
		/// <returns> GUID
		/// </returns>
		/// <roseuid>3A63728A0289</roseuid>
		public GuidXmlWrapper OwnerID
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				// Each read returns a new wrapper, so changing it leaves ownerID unchanged.
				return new GuidXmlWrapper(ownerID);
			}

			
			/// 
			/// <summary> * Sets the managerID.
			/// </summary>
			/// <param name="managerID"> The managerID to set
			/// </param>
			/// <roseuid>3A63728A02A7</roseuid>
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// A null value throws here, before ownerID is assigned.
				this.ownerID = value.toWrappedObject();
			}

		}
		/// 
		/// <summary> * Returns the principalIDs.
		/// </summary>
		/// <returns> GUID[]
		/// </returns>
		/// <roseuid>3A63728A02B3</roseuid>
		public GuidXmlWrapper[] PrincipalIDs
		{
			// Returns a fresh array of new wrappers, so editing it leaves the stored list
			// unchanged.
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				GuidXmlWrapper[] result;
				int size = principalIDs.size();
				if (size >= 0)
				{
				}
				else
				{
					throw new NegativeArraySizeException();
				}
				result = new GuidXmlWrapper[size];
				for (int i = 0; i < result.Length; i++)
				{
					result[i] = new GuidXmlWrapper((Guid) principalIDs.at(i));
				}
				return result;
			}

			
			/// 
			/// <summary> * Sets the principalIDs.
			/// </summary>
			/// <param name="principalIDs"> The principalIDs to set
			/// </param>
			/// <roseuid>3A63728A02CA</roseuid>
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// Replaces the whole list. Unlike addPrincipalID, this setter does not skip nulls
				// or duplicates.
				principalIDs.clear();
				for (int i = 0; i < value.Length; i++)
				{
					principalIDs.add(value[i].toWrappedObject());
				}
			}

		}
		/// 
		/// <summary> * This is called by the XmlSerializer when the class is registered with it. In this class the method is empty.
		/// 
		/// </summary>
		/// <roseuid>3A63728A0161</roseuid>

		public void onXmlSerializedClassRegistration()
		{
		}
		/// 
		/// <summary> * Sets a principal to publish to.
		/// 
		/// </summary>
		/// <param name="principalID">The ID of the principal.
		/// </param>
		/// <roseuid>3A6376080231</roseuid>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void addPrincipalID(Guid principalID)
		{
			// Null IDs are ignored and an ID already present is not added again, so repeated calls
			// with the same ID are harmless.
			if (null != (principalID))
			{
				if (!principalIDs.contains(principalID))
				{
					principalIDs.add(principalID);
				}
			}
			return ;
		}

		/// 
		/// <summary> * Returns true is the publishing can be published to all users (not just the users who have an explicit permission to the object).
		/// 
		/// </summary>
		/// <returns> True if the object can be published to all the users.
		/// </returns>
		/// <roseuid>3A6375BF0095</roseuid>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool getCanPublishToAll()
		{
			return canPublishToAll;
		}

		/// 
		/// <summary> * Returns true is the object is published to all users (not just the users who have an explicit permission to the object).
		/// 
		/// </summary>
		/// <returns> True if the object is published to all the users.
		/// </returns>
		/// <roseuid>3A6375EF032A</roseuid>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool getIsPublishedToAll()
		{
			return isPublishedToAll;
		}

		/// 
		/// <summary> * Returns the ID of the manger
		/// 
		/// </summary>
		/// <returns> The manager's Guid.
		/// </returns>
		/// <roseuid>3A63760D035B</roseuid>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Guid getOwnerID()
		{
			return this.ownerID;
		}

		/// 
		/// <summary> * Returns a vector of the Guid's of the principal this object is published to.
		/// 
		/// </summary>
		/// <returns> The Vecor of Guid's.
		/// </returns>
		/// <roseuid>3A63762C035E</roseuid>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public jgl.Sequence getPrincipalIDs()
		{
			// Returns the live list, not a copy. Callers that change it bypass the null and
			// duplicate checks and the lock.
			return this.principalIDs;
		}

		/// 
		/// <summary> * Test if the object is published to a principal.
		/// * @param principalID A  principal's Guid.
		/// 
		/// </summary>
		/// <returns> True if the object is published to this principal.
		/// </returns>
		/// <roseuid>3A63765C006D</roseuid>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool isPublishedTo(Guid principalID)
		{
			return principalIDs.contains(principalID);
		}

		/// 
		/// <summary> * Sets whether the object can be published to all users (not just the users who have an explicit permission to the object).
		/// 
		/// </summary>
		/// <param name="canPublishToAll">True if the object can be published to all.
		/// </param>
		/// <roseuid>3A63763C00A6</roseuid>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void setCanPublishToAll(bool canPublishToAll)
		{
			this.canPublishToAll = canPublishToAll;
		}

		private void dump()
		{
			java.lang.System.@out.println(new StringBuffer().append("canPublishToAll = ").append(canPublishToAll).ToString());
			java.lang.System.@out.println(new StringBuffer().append("isPublishedToAll = ").append(isPublishedToAll).ToString());
			java.lang.System.@out.println(new StringBuffer().append("ownerID = ").append(ownerID).ToString());
			java.lang.System.@out.println("principalIDs:");
			for (int i = 0; i < principalIDs.size(); i++)
			{
				java.lang.System.@out.println(new StringBuffer().append("    ").append(principalIDs.at(i)).ToString());
			}
			return ;
		}

		
		/// <summary>
		/// Called during Java-style deserialization. After the default field read, any null entries
		/// are removed from the list.
		/// </summary>
		[JavaThrownExceptions("2;java/lang/ClassNotFoundException;java/io/IOException;")]
		private void  readObject(ObjectInputStream stream)
		{
			stream.defaultReadObject();
			// i advances only when nothing was removed, because each removal shifts the next entry
			// into position i.
			for (int i = 0; i < principalIDs.size(); )
			{
				if (null == (principalIDs.at(i)))
				{
					principalIDs.remove(i);
				}
				else
				{
					i++;
				}
			}
			return ;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public new object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

	}
}
