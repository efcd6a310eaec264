/*
 * Shared base for importing two-dimensional dimensions. importDimension, called by each subclass
 * after it constructs its dimension, attaches a measurement annotation with its own copy of the
 * workspace dimension style, sets the text point and resolves the optional driver.
 * getDimensionStyle and getDimensionOptions both find the sponsor of the converter's root object
 * and ask it when it is a design or drawing workspace sponsor. Export is a no-op.
 */
using System;
using vjnet = com.ms.vjsharp;
using com.renvonix.rose;
using com.renvonix.dcm;
using com.renvonix.design;
using com.renvonix.drawing.rose;
using com.renvonix.constraint.server;

namespace com.renvonix.design.rose.v1
{	
	/// <summary> V1 : DimensionUV Importer</summary>
	
	public abstract class DimensionSponsorUVV1 : com.renvonix.rose.ConversionSponsor
	{		
		public DimensionSponsorUVV1(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName):base(converter, sponsorClass, entityName)
		{
		}
				
		[vjnet.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
		}
	
		
		/// <summary>
		/// Subclasses call this after constructing their dimension and before setting their own
		/// holders.
		/// </summary>
		[vjnet.cor.JavaFlags(20)]
		public void importDimension(RoseObject entity, com.renvonix.engineering.DimensionUV dimension)
		{
			com.renvonix.engineering.Measurement measurement = (com.renvonix.engineering.Measurement) getImportObject(entity.getObject("measurement"));
			com.renvonix.engineering.DimensionStyle baseDimensionStyle = getDimensionStyle();
			// A new style named localDimStyle is made equal to the workspace style, so the
			// annotation gets its own style object.
			com.renvonix.engineering.DimensionStyle dimStyle = new com.renvonix.engineering.DimensionStyle(null, "localDimStyle");
			dimStyle.setEqualTo(baseDimensionStyle);
			
			dimension.setMeasurementAnnotation(new com.renvonix.engineering.DimensionAnnotation(dimStyle, null, new com.renvonix.engineering.EntityHeaderProperties(0, null), measurement, new com.renvonix.utils.TextBundle((com.renvonix.utils.FontDescription) null)));
			dimension.setTextPoint((com.renvonix.geometry.PointUV) getImportObject(entity.getObject("textPoint")));
					
			// A missing driver leaves the dimension's driver untouched.
			RoseObject driverObj = entity.getObject("driver");
			if (null != driverObj)
			{
				// The driver is a select; getAttribute names the member that is set, and that
				// member's object is imported.
				System.Object driver = getImportObject(driverObj.getObject(driverObj.getAttribute()));
				// Constraints and parameters become drivers; a design operation or a null import
				// clears the driver; any other type throws a RoseException naming this sponsor's
				// class and the driver's class. Each accepted case passes false as the second
				// argument.
				if (driver is ConstraintUV || driver is com.renvonix.parametrics.IParameter)
				{
					dimension.setDriver(driver, false);
				}
				else if (driver is com.renvonix.design.ops.DesignOperation || System.Object.ReferenceEquals(driver, null))
				{
					dimension.setDriver(null, false);
				}
				else
				{
					throw new com.renvonix.rose.RoseException(vjnet.lang.ObjectImpl.getClass(this).getName() + " : Unknown select type: " + (System.Object.ReferenceEquals(driver, null)?"null class":vjnet.lang.ObjectImpl.getClass(driver).getName()), false);
				}
			}
		}
		
		/// <summary>
		/// Without a design or drawing workspace at the root, a new default DimensionOptions is
		/// returned.
		/// </summary>
		[vjnet.cor.JavaFlags(20)]
		public com.renvonix.engineering.DimensionOptions getDimensionOptions()
		{
			System.String rootID = getConverter().getRootObject();
			com.renvonix.rose.ConversionSponsor sponsor = getConversionSponsor(rootID);
			com.renvonix.engineering.DimensionOptions dos;
			
			if (sponsor is DesignWorkspaceSponsor)
			{
				dos = ((DesignWorkspaceSponsor) sponsor).getDimensionOptions();
			}
			else if (sponsor is DrawingWorkspaceSponsor)
			{
				dos = ((DrawingWorkspaceSponsor) sponsor).getDimensionOptions();
			}
			else
			{
				dos = new com.renvonix.engineering.DimensionOptions();
			}
			return dos;
		}
		
		/// <summary>
		/// Returns the root workspace sponsor's style, or null when the root sponsor is neither a
		/// design nor a drawing workspace sponsor.
		/// </summary>
		[vjnet.cor.JavaFlags(20)]
		public com.renvonix.engineering.DimensionStyle getDimensionStyle()
		{
			System.String rootID = getConverter().getRootObject();
			com.renvonix.rose.ConversionSponsor sponsor = getConversionSponsor(rootID);
			com.renvonix.engineering.DimensionStyle ds;
			
			if (sponsor is DesignWorkspaceSponsor)
			{
				ds = ((DesignWorkspaceSponsor) sponsor).getDimensionStyle();
			}
			else if (sponsor is DrawingWorkspaceSponsor)
			{
				ds = ((DrawingWorkspaceSponsor) sponsor).getDimensionStyle();
			}
			else
			{
				ds = null;
			}
			return ds;
		}
	}
}
