/*
 * Holds the plane options that PlaneInfoHolderFactory reads when building holders: normal, axis,
 * reversed, version ID and a source face. setCurrentGeometry copies these from the producer of
 * existing geometry before handing that geometry to the base class. The setters report each change
 * against the current selection, and onDeactivate restores the defaults.
 */
using com.renvonix.design;
using com.fenvovio.jgl;
using com.renvonix.net;
using com.renvonix.utils;

namespace com.renvonix.design.client
{
	public class PlaneSpecificationMediator : GeometrySpecificationMediator
	{
	    /* ************ Life-Cycle Methods ***************************************/
	    public PlaneSpecificationMediator(DesignContext context)
	        : base(context, java.lang.Class.FromType(typeof(IDesignPlaneOperation)))
	    {
		// Starts at -1, the same value onDeactivate restores.
		versionID = -1;
	    }
		
	    /* ************ Public Access ********************************************/
	    public virtual bool isNormal()
	    {
		return normal;
	    }
		
	    public virtual bool isAxis()
	    {
		return axis;
	    }
		
	    public virtual bool isReversed()
	    {
		return reversed;
	    }

	    /* **************** Public Access ********************************************/
	    public virtual bool isReversedVisible()
	    {
		bool isTrue = true;
		// XOR with true negates, so the reversed option is shown only while the axis flag is
		// false.
		return (isAxis() ^ isTrue);
	    }
		
	    public virtual int getVersionID()
	    {
		return versionID;
	    }

	    /* ************ Public Mutators ******************************************/
	    public virtual void setIsNormal(bool isNormal)
	    {
		normal = isNormal;
		// Each setter reports the change together with the current selection, so the base class
		// can act on the new option.
		noteChanges(getSelection());
	    }
		
	    public virtual void setIsAxis(bool isAxis)
	    {
		axis = isAxis;
		noteChanges(getSelection());
	    }
		
	    public virtual void setIsReversed(bool isReversed)
	    {
		reversed = isReversed;
		noteChanges(getSelection());
	    }

	    public virtual bool isTangentSlopeVisible()
	    {
		// Tangent-slope options apply only while the current holder is the tangent-slope kind.
		return getGeometryInfoHolder() is TangentSlopePlaneInfoHolder;
	    }
	    
	    public override void setCurrentGeometry(IDesignAssociatedGeometry geometry)
	    {
		// Null geometry loads no options, but the base call below still runs.
		if(geometry != null)
		    {
			IGeometryProducer geometryProducer = geometry.getGeometryProducer();
			if(geometryProducer is ITangentSlopePlaneProducer)
			{
			    // These fields are assigned directly without noteChanges, unlike the normal flag
			    // below, which goes through setIsNormal.
			    axis = ((ITangentSlopePlaneProducer)geometryProducer).getIsAxis();
			    reversed = ((ITangentSlopePlaneProducer)geometryProducer).getIsReversed();
			    versionID = ((ITangentSlopePlaneProducer)geometryProducer).getVersionID();
			}
			// The interface checks are not exclusive; for a producer matching several of them,
			// reversed keeps the value from the last match.
			if(geometryProducer is IPointAxisPlaneProducer)
			    {
				setIsNormal(((IPointAxisPlaneProducer)geometryProducer).isNormal());
			    }
			if(geometryProducer is IEdgeEndPlaneProducer)
			{
			    reversed = ((IEdgeEndPlaneProducer)geometryProducer).isReversed();
			    // The factory keeps face and face member only while the selection is a single
			    // edge, and clears them otherwise.
			    faceMember = ((IEdgeEndPlaneProducer)geometryProducer).getFaceMember();
			    face = ((IEdgeEndPlaneProducer)geometryProducer).getSourceFace();
			}
			if(geometryProducer is ISketchXYZEndPlaneProducer)
			{
			    reversed = ((ISketchXYZEndPlaneProducer)geometryProducer).isAtEnd();
			}
		    }
		// Options are loaded first so they are already in place when the base class handles the
		// new geometry.
		base.setCurrentGeometry(geometry);
	    }

	    public virtual IRemote getFace()
	    {
		return face;
	    }
		
	    public virtual IMember getFaceMember()
	    {
		return faceMember;
	    }
		
	    /* ************ Protected-Package Methods ********************************/
	    public override GeometryInfoHolderFactory getGeometryInfoHolderFactory()
	    {
		return PlaneInfoHolderFactory.getSingleton();
	    }
		
	    public override void onDeactivate()
	    {
		base.onDeactivate();

		axis = false;
		normal = false;
		reversed = false;
		versionID = -1;
			// Face data is cleared as well, so a later activation starts with no source face.
			clearFaceData();
	    }
		
	    /* ************ Public Methods *******************************************/
	    public virtual void clearFaceData()
	    {
	    	face = null;
	    	faceMember = null;
	    }

	    private bool normal;
	    private bool axis;
	    private bool reversed;
	    private int versionID;
	    private IRemote face;
	    private IMember faceMember;
	}
}
