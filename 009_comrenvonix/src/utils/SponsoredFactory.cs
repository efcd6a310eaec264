using com.renvonix.executive.locale;
using com.fenvovio.jgl;
using System;
using System.Runtime.CompilerServices;

namespace com.renvonix.utils
{
    /// <summary>A factory to create new instances from a map of suppliers. Suppliers are keyed to the class
    /// of objects they can supply. This generic factory is used by the Sketcher and Part Modeler for element
    /// filtering. The sketcher uses it to supply "proxy" elements (filtered object passed back to the UI)
    /// while the Part Modeler uses it to supply sophisticated "decorator" pick and active behaviors.
    /// @see SketchElementFilter
	/// @see SketchElement
	/// @see SketchElementProxy
    /// @see StandardEditAlerter
    ///</summary>
    public class SponsoredFactory
    {
        private FactorySponsor lastSponsor;
        private LinearMap sponsors;

        /// <summary> Intercepts factory request</summary>
        /// <param name="argument">object to be filtered</param>
        /// <returns>An object designed supply</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual System.Object newInstance(System.Object argument)
        {
            // Sponsor lookup goes through the map's predicate, which uses assignability rather
            // than exact class equality, so a sponsor may serve subclasses of its class.
            lastSponsor = (FactorySponsor) sponsors.get(com.ms.vjsharp.lang.ObjectImpl.getClass(argument));
            if (lastSponsor == null)
            {
                // newInstance throws when no sponsor matches, while newPossibleInstance returns
                // null instead.
                throw new SponsorNotRegisteredException(this, argument);
            }
            else
            {
                return lastSponsor.newInstance(argument);
            }
        }
        /// <summary> Attempts to intercepts factory request. If sponsor not found, null is returned</summary>
        /// <param name="argument">object to possibly be filtered</param>
        /// <returns>An object or null</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual System.Object newPossibleInstance(System.Object argument)
        {
            // A null argument returns null without a lookup, and a failed lookup also sets
            // lastSponsor to null.
            return (argument == null) ? null : ((lastSponsor = (FactorySponsor) sponsors.get(com.ms.vjsharp.lang.ObjectImpl.getClass(argument))) == null) ? null : lastSponsor.newInstance(argument);
        }
        /// <summary> Registers a new object supplier (sponsor)
        /// <param name="sponsor">the sponsor to register</param>
        ///</summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void registerSponsor(FactorySponsor sponsor)
        {
            // Registering also makes this sponsor the last sponsor.
            sponsors.add(sponsor.getSponsorClass(), lastSponsor = sponsor);
        }
        /// <summary> Removes an object supplier (sponsor)
        /// <param name="sponsor">the sponsor to remove</param>
        ///</summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void removeSponsor(FactorySponsor sponsor)
        {
            lastSponsor = null;
            java.lang.Class sponsorClass = sponsor.getSponsorClass();
            // The entry is removed only if the sponsor currently mapped to that class is this same
            // instance, so a replacement registered later stays in place.
            if (sponsors.get(sponsorClass) == sponsor)
            {
                sponsors.remove(sponsorClass);
            }
        }
        /// <summary> Gets the last requested Sponsor
        /// <returns>null or Sponsor that last supplied an object</returns>
        ///</summary>
        public FactorySponsor getLastSponsor()
        {
            // Not synchronized, so the value read may be from another thread's most recent call.
            return lastSponsor;
        }
        /// <summary> Gets a registered Sponsor
        /// <param name="inputClass">class criteria</param>
        /// <returns>then registered sponsor for the inputClass or null</returns>
        ///</summary>
        public FactorySponsor getSponsor(java.lang.Class inputClass)
        {
            return (FactorySponsor) sponsors.get(inputClass);
        }
        /// <summary>Default constructor</summary>
        public SponsoredFactory()
        {
            sponsors = new LinearMap(new SponsoredFactoryBinaryPredicate(this));
        }

		#region Nested type: SponsoredFactoryBinaryPredicate
		[Serializable]
		private sealed class SponsoredFactoryBinaryPredicate : com.fenvovio.jgl.BinaryPredicate
		{
			private void InitBlock(SponsoredFactory enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
            public bool execute(System.Object first, System.Object second)
            {
                // Returns true when the first class is the same as or a supertype of the second.
                return ((java.lang.Class) first).isAssignableFrom((java.lang.Class) second);
            }
			private SponsoredFactory enclosingInstance;

			public SponsoredFactoryBinaryPredicate(SponsoredFactory enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
		}
		#endregion

		#region Nested type: SponsorNotRegisteredException
		/// <summary>Indicates that a sponsor is not registered for a the class of a target object</summary>
		public class SponsorNotRegisteredException : com.renvonix.executive.locale.LRuntimeException
		{
            private SponsoredFactory factory;

            public SponsorNotRegisteredException(SponsoredFactory factory, System.Object source)
                : base(com.ms.vjsharp.lang.ObjectImpl.getClass(source).getName(), false)
            {
                this.factory = factory;
            }
		}
		#endregion
    }
}
