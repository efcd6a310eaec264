/*
 * Wraps one design point for a design instance, resolving its coordinates under the owner's
 * current configuration and dropping the point reference on termination, like the plane wrapper
 * but without a fixed check.
 */
using com.fenvovio.jgl;
using com.renvonix.design;
using com.renvonix.net;
using com.renvonix.utils;
using com.renvonix.engineering.client;
using com.renvonix.geometry;

namespace com.renvonix.design.client
{
	public class PointInstance : ReferenceGeometryInstance
	{
	    private IDesignPoint point;
		
	   public PointInstance(DesignInstance owner, IDesignPoint point)
			: base(owner, point.getName())
	    {
			this.point = point;
	    }
		
	    public virtual PointXYZ getPoint()
	    {
			// The position is looked up by configuration ID, so it follows the owner's current
			// configuration.
			java.lang.Integer configurationID = getOwner().getConfigurationID();
			return point.getPoint(configurationID);
	    }
		
	    public virtual IDesignPoint getDesignPoint()
	    {
			return point;
	    }

		public override IDesignReferenceGeometry getDesignReferenceGeometry()
		{
			return point;
		}
		
	    public override void terminate()
	    {
			this.point = null;
			base.terminate();
	    }
	}
}
