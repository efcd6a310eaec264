/*
 * Maps stored user-property names to alternative labels, defines a key type for one attendee's
 * calendar event, and defines two callbacks that drop a cache entry once its reference decays. The
 * label map is built on first use under a per-instance lock and then only read. The two evictors
 * share the owning persistor's cache and per-key synchronizers. Each evictor removes its key only
 * while the cache still holds the exact reference it is handed, so a newer entry stored under the
 * same key survives.
 */
using System;
using com.renvonix.utils;
using com.renvonix.email;
using com.renvonix.email.mime;
using com.renvonix.email.smtp;
namespace com.renvonix.admin.server
{
	public sealed partial class DatabaseInfoPersistor : com.renvonix.admin.server.IDatabaseInfoPersistor, com.renvonix.admin.server.IDatabaseInfoConstants
	{
		private partial class UserPropertyWrapper
		{
			/// <summary>
			/// Hides Object.MemberwiseClone with a public virtual method that calls
			/// ObjectImpl.clone before returning the shallow copy from base.MemberwiseClone.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Returns the alternative label for a stored property name, or the name itself when
			/// the map has no entry for it. For example, the name of PROPERTY_BUSINESS_PHONE yields
			/// "Business_Phone", while any unlisted name comes back as given.
			/// </summary>
			private System.String getSubstitutedName(System.String storedName)
			{
				System.String result = null;
				// Building the map and reading from it share one lock, so two first calls cannot
				// both see null and build the map twice.
				lock (com.ms.vjsharp.lang.ObjectImpl.Lock(this))
				{
					if (substitutionMap == null)
					{
						this.initializeSubstitutionMap();
					}
					result = ((System.String) substitutionMap.get(storedName));
				}
				// A null lookup means there is no substitution, so the caller always gets a
				// non-null result when storedName is non-null.
				return (result != null)?result:storedName;
			}

			private void  initializeSubstitutionMap()
			{
				// Fills eleven fixed entries. In the shown code it is reached only from
				// getSubstitutedName while that method holds the lock.
				substitutionMap = new com.fenvovio.jgl.HashMap();
				substitutionMap.add(UserPropertyDefinition.PROPERTY_FULL_NAME.name, "Full_Name");
				substitutionMap.add(UserPropertyDefinition.PROPERTY_COMPANY_WEB_PAGE.name, "Web_Site");
				substitutionMap.add(UserPropertyDefinition.PROPERTY_BUSINESS_ADDRESS_LINE_1.name, "Address_1");
				substitutionMap.add(UserPropertyDefinition.PROPERTY_BUSINESS_ADDRESS_LINE_2.name, "Address_2");
				substitutionMap.add(UserPropertyDefinition.PROPERTY_BUSINESS_STATE.name, "State_Province");
				substitutionMap.add(UserPropertyDefinition.PROPERTY_BUSINESS_COUNTRY.name, "Country_Region");
				substitutionMap.add(UserPropertyDefinition.PROPERTY_BUSINESS_ADDRESS_POSTAL_CODE.name, "Zip_Postal_Code");
				substitutionMap.add(UserPropertyDefinition.PROPERTY_BUSINESS_PHONE.name, "Business_Phone");
				substitutionMap.add(UserPropertyDefinition.PROPERTY_BUSINESS_FAX.name, "Business_Fax");
				substitutionMap.add(UserPropertyDefinition.PROPERTY_MOBILE_PHONE.name, "Mobile_Phone");
				substitutionMap.add(UserPropertyDefinition.PROPERTY_MESSENGER_SIGNIN.name, "Messenger_Signin");
			}
		}

		/// <summary>
		/// Pairs a calendar event ID with an attendee user ID so the pair can serve as a hash key
		/// with value equality.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class UserAppointmentWrapper
		{
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly System.String calendarEventID;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly System.String attendeeUserID;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public UserAppointmentWrapper(System.String calendarEventID, System.String attendeeUserID)
			{
				this.calendarEventID = calendarEventID;
				this.attendeeUserID = attendeeUserID;
			}

			/// <summary>
			/// Two wrappers are equal only when both IDs match as strings, so an object of any
			/// other type is never equal.
			/// </summary>
			public override bool Equals(System.Object that)
			{
				return (that is UserAppointmentWrapper && com.ms.vjsharp.lang.StringImpl.equals(((UserAppointmentWrapper) that).calendarEventID, (System.Object) this.calendarEventID) && com.ms.vjsharp.lang.StringImpl.equals(((UserAppointmentWrapper) that).attendeeUserID, (System.Object) this.attendeeUserID));
			}

			public override int GetHashCode()
			{
				// The hash adds the two string hashes, which keeps it consistent with Equals.
				// Swapped values, such as event "a" with attendee "b" and event "b" with attendee
				// "a", hash alike but are not equal.
				return com.ms.vjsharp.lang.StringImpl.hashCode(this.calendarEventID) + com.ms.vjsharp.lang.StringImpl.hashCode(this.attendeeUserID);
			}

			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public partial class CacheReferenceEvictor : com.fenvovio.jgl.UnaryFunction
		{
			private DatabaseInfoPersistor.CacheKey key;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DatabaseInfoPersistor owner;

			/// <summary>
			/// Runs as a jgl UnaryFunction when a cached DecayingReference is handed over for
			/// eviction. Its return value carries nothing and is always null.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				com.renvonix.utils.Synchronizer synchronizer = this.owner.synchronizerFactory.getSynchronizer((System.Object) this.key);
				// The lock is taken before the try block, so unlock in finally runs only once the
				// lock is held.
				synchronizer.lockRead();
				try
				{
					com.renvonix.utils.DecayingReference decayingReference = (com.renvonix.utils.DecayingReference) this.owner.cache.get((System.Object) this.key);
					// The comparison is by reference. A value stored again under the same key
					// after this reference was cached is a different object and is left in place.
					if (decayingReference == @object)
					{
						this.owner.cache.remove((System.Object) this.key);
					}
				}
				// might as well do a little housekeeping
				finally
				{
					synchronizer.unlock();
				}
				return null;
			}

			/// <summary>
			/// The key and owner are fixed here. Each call to execute looks up the owner's
			/// synchronizer for that key.
			/// </summary>
			private CacheReferenceEvictor(DatabaseInfoPersistor persistor, DatabaseInfoPersistor.CacheKey key)
			{
				this.owner = persistor;
				if (persistor == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(persistor);
				}
				this.key = key;
			}

			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public partial class StartupReferenceEvictor : com.fenvovio.jgl.UnaryFunction
		{
			private DatabaseInfoPersistor.CacheKey key;
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DatabaseInfoPersistor owner;

			/// <summary>
			/// Same conditional eviction as in CacheReferenceEvictor: removal happens only when the
			/// cache still holds this exact reference.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				com.renvonix.utils.Synchronizer synchronizer = this.owner.synchronizerFactory.getSynchronizer((System.Object) this.key);
				synchronizer.lockRead();
				try
				{
					com.renvonix.utils.DecayingReference decayingReference = (com.renvonix.utils.DecayingReference) this.owner.cache.get((System.Object) this.key);
					// The cast to object makes this a reference comparison, the same as in
					// CacheReferenceEvictor.
					if (((System.Object) decayingReference) == @object)
					{
						this.owner.cache.remove((System.Object) this.key);
					}
				}
				// might as well do a little housekeeping
				finally
				{
					synchronizer.unlock();
				}
				return null;
			}

			/// <summary>
			/// Stores the owning persistor and the cache key that execute later locks and checks.
			/// </summary>
			private StartupReferenceEvictor(DatabaseInfoPersistor persistor, DatabaseInfoPersistor.CacheKey key)
			{
				this.owner = persistor;
				if (persistor == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(persistor);
				}
				this.key = key;
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			new public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
