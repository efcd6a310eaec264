/*
 * Base for the V2 dimension sponsors. Its two-argument import sets the measurement annotation and
 * resolves the select-typed driver, and subclasses call it after building their concrete
 * dimension. The two lookup methods find the sponsor registered for the converter's root object
 * and delegate to it when it is a design or drawing workspace sponsor. Export writes nothing.
 */
using com.renvonix.constraint.server;
using com.renvonix.design.ops;
using com.renvonix.design.rose.v1;
using com.renvonix.engineering;
using com.renvonix.parametrics;
using com.renvonix.rose;
using com.renvonix.topology;
using System;
namespace com.renvonix.design.rose.v2
{
	public abstract class DimensionSponsorUVV2:ConversionSponsor
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public DimensionSponsorUVV2(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName):base(converter, sponsorClass, entityName)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  importObject(RoseObject entity, DimensionUV dimension)
		{
			dimension.setMeasurementAnnotation((DimensionAnnotation) getImportObject(entity.getObject("measurementAnnotation")));
			RoseObject entityDriver = entity.getObject("driver");
			if (entityDriver != null)
			{
				System.Object driver = getImportObject(entityDriver.getObject(entityDriver.getAttribute()));
				// Constraints and parameters become the driver, while a design operation, or a
				// member that imports to null, clears it. Any other type raises RoseException. No
				// setDriver call happens when the driver attribute is absent.
				if (driver is ConstraintUV || driver is IParameter)
					dimension.setDriver(driver, false);
				else if (driver is DesignOperation || driver == null)
					dimension.setDriver(null, false);
				else
				{
					throw new RoseException(new java.lang.StringBuffer().append(com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName()).append(" : Unknown select type: ").append((driver == null)?"null class":com.ms.vjsharp.lang.ObjectImpl.getClass(driver).getName()).ToString(), false);
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public DimensionOptions getDimensionOptions()
		{
			System.String rootName = getConverter().getRootObject();
			ConversionSponsor rootSponsor = getConversionSponsor(rootName);
			// Falls back to a new default DimensionOptions when the root is neither workspace
			// kind.
			return ((rootSponsor is DesignWorkspaceSponsor))?((DesignWorkspaceSponsor) rootSponsor).getDimensionOptions():((rootSponsor is com.renvonix.drawing.rose.DrawingWorkspaceSponsor))?((com.renvonix.drawing.rose.DrawingWorkspaceSponsor) rootSponsor).getDimensionOptions():new DimensionOptions();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public DimensionStyle getDimensionStyle()
		{
			System.String rootName = getConverter().getRootObject();
			ConversionSponsor rootSponsor = getConversionSponsor(rootName);
			// Unlike the options lookup, this returns null when the root is not a workspace, so
			// callers must allow for a null style.
			return ((rootSponsor is DesignWorkspaceSponsor))?((DesignWorkspaceSponsor) rootSponsor).getDimensionStyle():((rootSponsor is com.renvonix.drawing.rose.DrawingWorkspaceSponsor))?((com.renvonix.drawing.rose.DrawingWorkspaceSponsor) rootSponsor).getDimensionStyle():null;
		}
	}
}
