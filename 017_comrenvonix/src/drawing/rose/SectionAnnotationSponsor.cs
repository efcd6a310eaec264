using System;
namespace com.renvonix.drawing.rose
{
   using RoseObject = com.renvonix.rose.RoseObject;
   using CompositeFigureUV = com.renvonix.geometry.CompositeFigureUV;
   using LineUV = com.renvonix.geometry.LineUV;
   using VectorUV = com.renvonix.geometry.VectorUV;
   using Guid = com.renvonix.utils.Guid;
   using AnnotationSponsor = com.renvonix.design.rose.AnnotationSponsor;


   /// <summary>
   /// This sponsor serializes and restores a drawing view annotation on a section view.
   /// </summary>
   public class SectionAnnotationSponsor : AnnotationSponsor
   {
       //
       // There is no model for serialization of a single view annotation, include
       // section annotation.  The view creates the annotation post import 
       // (aligned/auxilary base view.)  In the meantime, each user must override
       // the get*Options(RoseObject) methods with valid serializable 
       // annotation options.
       //

      public SectionAnnotationSponsor(com.renvonix.rose.STEPConverter converter)
         : base(converter, java.lang.Class.FromType(typeof(SectionAnnotation)), "SectionAnnotation")
      {
      }

      public override void exportObject(RoseObject entity, object source)
      {
         // The base annotation data is written first; the section fields below are added to the
         // same entity.
         base.exportObject(entity, source);
         SectionAnnotation sectionAnnotation = (SectionAnnotation)source;
         // The figure and name are read through the ViewDefinitionProducer interface, and are
         // stored as "sectionLine" and "name".
         entity.putObject(getExportObject(sectionAnnotation.getViewDefinitionFigure()), "sectionLine");
         entity.putString(sectionAnnotation.getName(), "name");
         entity.putObject(getExportObject(sectionAnnotation.getStartTextOffset()), "startTextOffset");
         entity.putObject(getExportObject(sectionAnnotation.getEndTextOffset()), "endTextOffset");
      }

      public override Object importObject(RoseObject entity)
      {
		object lineObject = getImportObject(entity.getObject("sectionLine"));
		CompositeFigureUV sectionLine;
		LineUV sectionLineFirst = null;
		// Newer files store a composite figure and older files a single line, and both load the
		// same way. The composite path assumes its first figure is a LineUV.
		if (lineObject is CompositeFigureUV)
		{
			sectionLine = (CompositeFigureUV)lineObject;
			sectionLineFirst = (LineUV) sectionLine.getFigures().front();
		}
		else
		{
			// A single stored line is wrapped in a one-element composite, so the annotation always
			// receives a CompositeFigureUV and its first line.
			sectionLine = new CompositeFigureUV();		// for v1.0 support
			sectionLine.addFigure((LineUV)lineObject);
			sectionLineFirst = (LineUV) lineObject;
		}
         String name = entity.getString("name");
		VectorUV startTextOffset = (VectorUV)getImportObject(entity.getObject("startTextOffset"));
         // Files without text offsets get zero vectors, so the constructor never receives null
         // offsets.
         if (startTextOffset == null)
         {
            startTextOffset = new VectorUV(0,0);
         }
		VectorUV endTextOffset = (VectorUV)getImportObject(entity.getObject("endTextOffset"));
         if (endTextOffset == null)
         {
            endTextOffset = new VectorUV(0,0);
         }
         return new SectionAnnotation(getAnnotationOptions(), getDetailingOptions(), getImportedHeaderProperties(entity), sectionLine, sectionLineFirst, name, startTextOffset, endTextOffset);
      }

      /// <summary>
      /// Work around for missing model, see comment above
      /// </summary>
      public com.renvonix.engineering.DetailingOptions getDetailingOptions()
      {
         //
         // Get the workspace and use it for serialization options
         //
         String rootObject = getConverter().getRootObject();
         com.renvonix.rose.ConversionSponsor rootSponsor = getConversionSponsor(rootObject);
         com.renvonix.engineering.DetailingOptions detailingOptions;
         if (rootSponsor is DrawingWorkspaceSponsor)
         {
            detailingOptions = ((DrawingWorkspaceSponsor)rootSponsor).getDetailingOptions();
         }
         else
         {
            detailingOptions = new com.renvonix.engineering.DetailingOptions();
         }
         return detailingOptions;
      }
   }
}
