/*
 * Converts redline annotations to and from STEP. Export adds the redline's drawing, style and
 * authorship attributes to what the annotation base writes, plus three text attributes when the
 * redline has text. Import rebuilds a Redline from the same attributes and reads its strings with
 * the workspace codepage.
 */
using System;
namespace com.renvonix.design.rose
{
	using com.renvonix.design.StepPDM;
	using com.renvonix.engineering;
	using com.renvonix.geometry;
	using com.renvonix.rose;
	using com.renvonix.utils;

	public class RedlineSponsor:AbstractAnnotationSponsor
	{

		public RedlineSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(Redline)), "Redline")
		{
		}

		public override void  exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			Redline redline = (Redline) source;
			entity.putInteger(redline.getColor(), "color"); //$NON-NLS-1$
			entity.putObject(getExportObject(redline.getFigure()), "figure"); //$NON-NLS-1$
			entity.putObject(getExportObject(redline.getOrientation()), "orientation"); //$NON-NLS-1$
			entity.putInteger(redline.getPenWidth(), "penWidth"); //$NON-NLS-1$
			entity.putString(redline.getCreator(), "creator"); //$NON-NLS-1$
			// The date is wrapped in a StepPDM DateTime for export, and import unwraps it with
			// getCalendar.
			entity.putObject(getExportObject(new com.renvonix.design.StepPDM.DateTime(redline.getCreationDate())), "creationDate"); //$NON-NLS-1$
			Text text = redline.getText();
			// Without text, none of the three text attributes is written.
			if (text != null)
			{
				entity.putObject(getExportObject(text.getBundle()), "textBundle"); //$NON-NLS-1$
				entity.putObject(getExportObject(text.getAnchorPoint()), "textAnchorPoint"); //$NON-NLS-1$
				entity.putString(text.getString(), "textString"); //$NON-NLS-1$
			}
		}

		public override System.Object importObject(RoseObject entity)
		{
			IPointProducerXYZ anchorPoint = getImportedAnchorPoint(entity);
			Redline redline = new Redline();
            redline.setAnchorPoint(anchorPoint);
			redline.setFigure((FigureUV) getImportObject(entity.getObject("figure"))); //$NON-NLS-1$
			redline.setColor(entity.getInteger("color")); //$NON-NLS-1$
			redline.setOrientation((TransformXYZ) getImportObject(entity.getObject("orientation"))); //$NON-NLS-1$
			redline.setPenWidth(entity.getInteger("penWidth")); //$NON-NLS-1$
			double scale = getScale(entity);
			// A scale of zero is not applied, so the redline keeps the scale it had after
			// construction.
			if (scale != 0)
				redline.setScale(scale);
			// The codepage is fetched once and used for both the creator string and the text
			// string.
			int codepage = getWorkspaceCodepage();
			redline.setCreator(entity.getString("creator", codepage)); //$NON-NLS-1$
			com.renvonix.design.StepPDM.DateTime creationDate = (com.renvonix.design.StepPDM.DateTime) getImportObject(entity.getObject("creationDate")); //$NON-NLS-1$
			redline.setCreationDate(creationDate.getCalendar());
					
			PointUV textAnchorPoint = (PointUV) getImportObject(entity.getObject("textAnchorPoint")); //$NON-NLS-1$
			TextBundle textBundle = (TextBundle) getImportObject(entity.getObject("textBundle")); //$NON-NLS-1$
			System.String textString = entity.getString("textString", codepage); //$NON-NLS-1$
			// Text is built only when a bundle was imported; with no bundle, the anchor point and
			// string are read but dropped.
			if (textBundle != null)
				redline.setText(new Text(textAnchorPoint,textBundle,textString));

			return redline;
		}
	}
}
