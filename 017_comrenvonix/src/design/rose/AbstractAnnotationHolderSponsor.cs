/*
 * Base sponsor for annotation holders. Export writes the holder's annotation as a nested exported
 * object under "abstractAnnotation", and getAbstractAnnotation converts that same key back for
 * subclasses during import. Construction only forwards the converter, target class and entity
 * name.
 */
namespace com.renvonix.design.rose {
	public abstract class AbstractAnnotationHolderSponsor : com.renvonix.rose.ConversionSponsor {
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public AbstractAnnotationHolderSponsor(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, string entityName) : 
				base(converter, sponsorClass, entityName) {
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
			com.renvonix.engineering.server.AbstractAnnotationHolder holder = ((com.renvonix.engineering.server.AbstractAnnotationHolder)(source));
			entity.putObject(getExportObject(holder.getAbstractAnnotation()), "abstractAnnotation");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.engineering.AbstractAnnotation getAbstractAnnotation(com.renvonix.rose.RoseObject entity) {
			return ((com.renvonix.engineering.AbstractAnnotation)(getImportObject(entity.getObject("abstractAnnotation"))));
		}
	}
}
