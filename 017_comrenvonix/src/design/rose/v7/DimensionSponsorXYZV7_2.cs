/*
 * Reads a DimensionXYZ entity into a design dimension by importing its 2D dimension, plane and
 * parameter and combining them in a DesignDimension; export does nothing.
 */
using System;

using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.design.server;

using com.renvonix.dcm;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.rose;
using com.renvonix.parametrics.server;

namespace com.renvonix.design.rose.v7
{
    /// <summary>
    /// DimensionSponsor maps dimension 
    /// </summary>
    
    public sealed class DimensionSponsorXYZV7_2 : com.renvonix.rose.ConversionSponsor
    {
	
	public DimensionSponsorXYZV7_2(STEPConverter converter) :
	    base(converter,
		 java.lang.Class.FromType(typeof(DimensionXYZ)),
		   "DimensionXYZ")
	{
	}

	public override void exportObject(RoseObject entity,
					  Object source)
	{

	}

	public override Object importObject(RoseObject entity)
	{
	    DimensionUV dim = (DimensionUV)
		getImportObject(entity.getObject("dimension"));
            // Angular dimensions are allowed to exceed 180 degrees, which must be set before the
            // dimension is wrapped.
            if (dim is AngularDimensionUV)
            {
                 ((AngularDimensionUV)dim).setAllowAngleGreaterThan180(true);
            }
	    PlaneXYZ plane = (PlaneXYZ)
		getImportObject(entity.getObject("plane"));

	    IParameter parameter = (IParameter)
		getImportObject(entity.getObject("parameter"));

  	    // The three imported parts are passed straight through, so any of them that failed to
  	    // import reaches the constructor as null.
  	    Object designDimension =
	       new com.renvonix.design.server.DesignDimension(dim,
							    plane,
							    parameter);

	    return designDimension;
	}
    }

}
