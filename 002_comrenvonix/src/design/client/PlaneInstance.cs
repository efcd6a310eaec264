/*
 * Wraps one design plane for a design instance, resolving its geometry under the owner's current
 * configuration and dropping the plane reference on termination.
 */
using com.fenvovio.jgl;
using com.renvonix.design;
using com.renvonix.net;
using com.renvonix.utils;
using com.renvonix.engineering.client;
using com.renvonix.geometry;

namespace com.renvonix.design.client
{
	public class PlaneInstance : ReferenceGeometryInstance
	{
	    private IDesignPlane plane;
		
	    public PlaneInstance(DesignInstance owner, IDesignPlane plane)
			: base(owner, plane.getName())
	    {
			this.plane = plane;
	    }
		
	    public virtual PlaneXYZ getPlane()
	    {
			// Geometry is looked up by configuration ID, so the result follows whichever
			// configuration the owner currently has.
			java.lang.Integer configurationID = getOwner().getConfigurationID();
	        return plane.getPlane(configurationID);
	    }
		
	    public virtual IDesignPlane getDesignPlane()
	    {
			return plane;
	    }

		public override IDesignReferenceGeometry getDesignReferenceGeometry()
		{
			return plane;
		}

		public virtual bool isFixed()
		{
			// Only primary planes count as fixed.
			return plane is IDesignPrimaryPlane;
		}

	    public override void terminate()
	    {
			this.plane = null;
			base.terminate();
	    }
	}
}
