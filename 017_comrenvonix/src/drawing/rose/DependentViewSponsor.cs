/*
 * Saves and loads the part shared by views that are derived from another view. On export, the base
 * drawing-view data is written first and the reference view is added under "referenceView"; on
 * import, subclasses read that view back through getImportedReferenceView. getAnnotationOptions
 * takes its options from whichever workspace sponsor handles the converter's root object.
 */
#region

using System;
using java.util;
using com.renvonix.design.rose;
using com.renvonix.drawing.rose;
using com.renvonix.drawing.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

#endregion
namespace com.renvonix.drawing.rose
{
	 /// <summary>
     /// This object does the saving and loading of a DependentView
     /// </summary>
     /// 
    public abstract class DependentViewSponsor : DrawingViewSponsor
    {

         public DependentViewSponsor(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName)
			    : base(converter, sponsorClass, entityName)
         {
         }

		 [JavaFlags(4)]
		 public override void exportObject(RoseObject entity, System.Object source)
		 {
			
			  base.exportObject(entity, source);
			
			  DependentView view = (DependentView)source;
			
			  // The reference view is stored as a link to its own exported entity rather than as a
			  // copy of its fields.
			  entity.putObject(getExportObject(view.getReferenceView()),"referenceView");
		}

		 [JavaFlags(4)]
		 public virtual DrawingView getImportedReferenceView(RoseObject entity)
		 {
			return (DrawingView)getImportObject(entity.getObject("referenceView"));
		 }

		[JavaFlags(20)]
		public AnnotationOptions getAnnotationOptions()
		{
			
			System.String rootObject = getConverter().getRootObject();
			ConversionSponsor rootObjectSponsor = getConversionSponsor(rootObject);

			AnnotationOptions annotationOptions;

            // Design and drawing workspaces both supply their own options. Any other root sponsor,
            // or none at all, falls through to a freshly constructed AnnotationOptions.
            if (rootObjectSponsor is DesignWorkspaceSponsor)
			{
				annotationOptions = ((DesignWorkspaceSponsor)rootObjectSponsor).getAnnotationOptions();
			}
            else if (rootObjectSponsor is DrawingWorkspaceSponsor)
            {
                annotationOptions = ((DrawingWorkspaceSponsor)rootObjectSponsor).getAnnotationOptions();
            }
			else
			{
				annotationOptions = new AnnotationOptions();
			}
			return annotationOptions;
		}
     }
}
