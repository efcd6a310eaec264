/*
 * Converts engineering Leader objects to "Leader" entities. The arrow head is stored only as its
 * style index, and the to and from points are stored as "rootPoint" and "shoulderPoint" through a
 * point helper. On import the arrow head is rebuilt from the annotation options of the root design
 * or drawing workspace, and only the stored style is kept from the entity.
 */
using System;

namespace com.renvonix.design.rose
{
	public class LeaderSponsor : com.renvonix.rose.ConversionSponsor
	{
		/// <summary>
		/// Does the point conversion for both leader points; it is built in the constructor with
		/// the same converter as this sponsor.
		/// </summary>
		public PointProducerXYZHelper helper;

		public LeaderSponsor(com.renvonix.rose.STEPConverter converter)
			:
			base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.Leader)), "Leader")
		{
			helper = new PointProducerXYZHelper(converter);
		}

		public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.engineering.Leader leader = (com.renvonix.engineering.Leader)source;
			entity.putInteger(leader.getArrowHead().getArrowStyle(), "arrowIndex");
			entity.putObject(helper.getExportObject(leader.getToPoint()), "rootPoint");
			entity.putObject(helper.getExportObject(leader.getFromPoint()), "shoulderPoint");
		}

		public override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			int arrowIndex = entity.getInteger("arrowIndex");
			com.renvonix.engineering.AnnotationOptions options = getAnnotationOptions();
			com.renvonix.engineering.Leader leader = null;
			// When the stored style matches the default arrow head, that default object is reused.
			// Otherwise a new head takes the default's length and width with the stored style; for
			// example, default style 2 and stored 5 give a new ArrowHead(length, width, 5).
			if (options.annotationArrowHead.getArrowStyle() == arrowIndex)
			{
				leader = new com.renvonix.engineering.Leader(options.annotationArrowHead);
			}
			else
			{
				com.renvonix.engineering.ArrowHead a = new com.renvonix.engineering.ArrowHead(options.annotationArrowHead.getLength(), options.annotationArrowHead.getWidth(), arrowIndex);
				leader = new com.renvonix.engineering.Leader(a);
			}
			// The to point is read from "rootPoint" and the from point from "shoulderPoint",
			// mirroring export.
			leader.setToPoint(helper.getImportObject(entity.getObject("rootPoint")));
			leader.setFromPoint(helper.getImportObject(entity.getObject("shoulderPoint")));
			return leader;
		}

		/// <summary>
		/// Takes options from the root DesignWorkspaceSponsor or DrawingWorkspaceSponsor, and falls
		/// back to a freshly constructed default AnnotationOptions for any other root.
		/// </summary>
		private com.renvonix.engineering.AnnotationOptions getAnnotationOptions()
		{
			System.String rootObject = getConverter().getRootObject();
			com.renvonix.rose.ConversionSponsor conversionSponsor = getConversionSponsor(rootObject);
			com.renvonix.engineering.AnnotationOptions ao;
			if (conversionSponsor is DesignWorkspaceSponsor)
			{
				ao = ((DesignWorkspaceSponsor) conversionSponsor).getAnnotationOptions();
			}
			else if (conversionSponsor is com.renvonix.drawing.rose.DrawingWorkspaceSponsor)
			{
				ao = ((com.renvonix.drawing.rose.DrawingWorkspaceSponsor)conversionSponsor).getAnnotationOptions();
			}
			else
			{
				ao = new com.renvonix.engineering.AnnotationOptions();
			}
			return ao;
		}
	}
}
