/*
 * Writes a DesignSurface as its SAB data string, its transform and its name. Import wraps the SAB
 * string, rebuilds the surface in the workspace currently being imported, and then restores its
 * name.
 */
using System;

using com.ms.com;
using com.fenvovio.jgl;
using com.ms.win32;

using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.executive;
using com.renvonix.design.server;
using com.renvonix.topology.server;

namespace com.renvonix.design.rose
{
	/// <summary>
	/// Summary description for DesignSurfaceSponsor.
	/// </summary>
	public sealed class DesignSurfaceSponsor : ConversionSponsor
	{
		public DesignSurfaceSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DesignSurface)), "DesignSurface")
		{
		}

		public sealed override void exportObject(RoseObject entity, Object source)
		{
			DesignSurface surface = (DesignSurface)source;
			entity.putString(surface.getEntityWrapperObject().getSABDataAsString(), "sabDataString");
			entity.putObject(getExportObject(surface.getTransform()), "transformXYZ");
			entity.putString(surface.getName(), "name");
		}

		public sealed override Object importObject(RoseObject entity)
		{
			// The surface is tied to the workspace that DesignWorkspaceSponsor reports as the
			// current import, so that sponsor must have a current import workspace when this runs.
			DesignWorkspaceSponsor wspSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			DesignWorkspace workspace = wspSponsor.getCurrentImportWorkspace(); 

			String sabData = entity.getString("sabDataString");
			TransformXYZ xform = (TransformXYZ)getImportObject(entity.getObject("transformXYZ"));
			// A missing transform falls back to the identity transform.
			if(xform == null)
				xform = TransformXYZ.IDENTITY_TRANSFORM;

			String name = entity.getString("name");
			EntityStringWrapper sabResource = new EntityStringWrapper(sabData);
			DesignSurface surface = new DesignSurface(workspace, sabResource, xform);
			// The name is applied after construction through the internal setter, not passed to
			// the constructor.
			surface.setNameInternal(name);
			return surface;
		}
	}
}
