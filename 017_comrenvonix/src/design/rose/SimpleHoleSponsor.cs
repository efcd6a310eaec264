using System;
using com.renvonix.rose;
using com.renvonix.engineering;
using com.renvonix.engineering.server;

namespace com.renvonix.design.rose
{
    /// <summary>
    /// Maps a simple hole to and from "SimpleHole" entities; the base sponsor's export covers all
    /// of its data.
    /// </summary>
    public sealed class SimpleHoleSponsor : CommonSimpleHoleSponsor
	{
		public SimpleHoleSponsor(STEPConverter converter) :
			base(converter, java.lang.Class.FromType(typeof(SimpleHole)), "SimpleHole")
        { }

        /// <summary>
        /// importObject is called to import a hole. Note that base type exportObject() suffice.
        /// </summary>
        public override Object importObject(RoseObject entity)
		{
			// diameter
			double d = getDiameter(entity);

			// BC
			IBoundaryCondition bc = importBoundaryCondition(entity);

			// simple hole - no member data
			SimpleHole sh = new SimpleHole(d, bc);

			// is it tapped?
			TappedThread thread = importTappedThread(entity);
			// Only a tapped hole gets a thread and a thread diameter source; otherwise both stay
			// unset.
			if (thread != null)
			{
				sh.setTappedThread(thread);
				sh.setThreadDiameterSource(getThreadDiameterSource(entity));
			}

			// done
			return sh;
		} // importObject()
    } // class
} // package
