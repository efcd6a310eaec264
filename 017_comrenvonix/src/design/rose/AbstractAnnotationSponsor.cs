/*
 * Base sponsor for annotations. It writes the scale and the anchor point, and reads them back for
 * subclasses. The anchor point goes through a PointProducerXYZHelper built from the same
 * converter. The option and codepage getters look up the sponsor for the converter's root object,
 * so they give workspace settings only when a design, drawing or engineering workspace is the
 * root. Otherwise they fall back to defaults.
 */
namespace com.renvonix.design.rose {
	public abstract class AbstractAnnotationSponsor : com.renvonix.rose.ConversionSponsor {
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.design.rose.PointProducerXYZHelper helper;
		
		public AbstractAnnotationSponsor(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, string entityName) : 
				base(converter, sponsorClass, entityName) {
			this.helper = new com.renvonix.design.rose.PointProducerXYZHelper(converter);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
			com.renvonix.engineering.AbstractAnnotation annotation = ((com.renvonix.engineering.AbstractAnnotation)(source));
			entity.putDouble(annotation.getScale(), "scale");
			entity.putObject(helper.getExportObject(annotation.getAnchorPoint()), "anchorPoint");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public com.renvonix.engineering.AnnotationOptions getAnnotationOptions() {
			// Design and drawing workspace root sponsors each supply their own annotation options.
			// Any other root yields a newly constructed default instance.
			string rootObject = getConverter().getRootObject();
			com.renvonix.rose.ConversionSponsor rootSponsor = getConversionSponsor(rootObject);
			com.renvonix.engineering.AnnotationOptions annotationOptions;
			if (rootSponsor is com.renvonix.design.rose.DesignWorkspaceSponsor) {
				annotationOptions = ((com.renvonix.design.rose.DesignWorkspaceSponsor)(rootSponsor)).getAnnotationOptions();
			}
			else {
				if (rootSponsor is com.renvonix.drawing.rose.DrawingWorkspaceSponsor) {
					annotationOptions = ((com.renvonix.drawing.rose.DrawingWorkspaceSponsor)(rootSponsor)).getAnnotationOptions();
				}
				else {
					annotationOptions = new com.renvonix.engineering.AnnotationOptions();
				}
			}
			return annotationOptions;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public com.renvonix.geometry.IPointProducerXYZ getImportedAnchorPoint(com.renvonix.rose.RoseObject entity) {
			return helper.getImportObject(entity.getObject("anchorPoint"));
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public double getScale(com.renvonix.rose.RoseObject entity) {
			return entity.getDouble("scale");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public com.renvonix.engineering.UnitOptions getUnitOptions() {
			// Unit options are resolved the same way as annotation options: first the design
			// workspace, then the drawing workspace, then a new default.
			string rootObject = getConverter().getRootObject();
			com.renvonix.rose.ConversionSponsor rootSponsor = getConversionSponsor(rootObject);
			com.renvonix.engineering.UnitOptions unitOptions;
			if (rootSponsor is com.renvonix.design.rose.DesignWorkspaceSponsor) {
				unitOptions = ((com.renvonix.design.rose.DesignWorkspaceSponsor)(rootSponsor)).getUnitOptions();
			}
			else {
				if (rootSponsor is com.renvonix.drawing.rose.DrawingWorkspaceSponsor) {
					unitOptions = ((com.renvonix.drawing.rose.DrawingWorkspaceSponsor)(rootSponsor)).getUnitOptions();
				}
				else {
					unitOptions = new com.renvonix.engineering.UnitOptions();
				}
			}
			return unitOptions;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public int getWorkspaceCodepage() {
			string rootObject = getConverter().getRootObject();
			com.renvonix.rose.ConversionSponsor rootSponsor = getConversionSponsor(rootObject);
			int codepage;
			if (rootSponsor is com.renvonix.design.rose.EngineeringWorkspaceSponsor) {
				codepage = ((com.renvonix.design.rose.EngineeringWorkspaceSponsor)(rootSponsor)).getWorkspaceCodepage();
			}
			else {
				// Any root not handled by an EngineeringWorkspaceSponsor gives a codepage of 0.
				codepage = 0;
			}
			return codepage;
		}
	}
}
