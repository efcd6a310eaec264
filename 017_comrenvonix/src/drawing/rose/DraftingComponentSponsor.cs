using System;
using com.renvonix.design.rose;
using com.renvonix.drawing.rose;
using com.renvonix.drawing.server;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using java.lang;

namespace com.renvonix.drawing.rose
{
     /// <summary>
     ///  This ConversionSponsor deals with saving and loading a drawing
     ///  component that has a block definition
     /// </summary>
     /// 
    public abstract class DraftingComponentSponsor : ConversionSponsor
    {
        /// <summary>
        /// This is the shared base for sheets and views that own a block definition, annotations
        /// and redlines.
        /// </summary>
        public DraftingComponentSponsor(STEPConverter converter,  Class sponsorClass, System.String entityName)
			 : base(converter, sponsorClass, entityName)
         {
         }

        /// <summary>
		/// Exports the given drafting component's block definition, annotations and redlines
		/// </summary>
		/// 
		/// <param name="entity">
		///     Rosetta file's entity for the drafting component</param>
		/// <param name="source">
		///     the object to export settings from </param>
		[JavaFlags(4)]
		public override void exportObject(RoseObject entity, Object source)
		{
			DraftingComponent dwg = (DraftingComponent)source;
            var blockDefinition = dwg.getBlockDefinitionLocal();

			// The component's local block definition is written here; on import it is bound back
			// by setBlockDefinition rather than rebuilt.
			entity.putObject(getExportObject(blockDefinition), "blockDefinition");
			// Annotations and redlines go into two separate aggregates, yet on import both are
			// added through addAbstractAnnotationHolder.
			entity.putAggregate(newExportAggregate("AnnotationHolder", dwg.getAnnotationHolders()), "annotations");
			entity.putAggregate(newExportAggregate("RedlineHolder", dwg.getRedlineHolders()), "redlines");

			
		}

		/// <summary>
		/// Associates the given drafting entity with the imported blockdefinition
		/// </summary>
		/// 
		/// <param name="draftingComponentEntity">
		///     the entity used to retrieve the blockdefinition settings </param>
		/// <param name="component">
		///     DraftingComponent that contains blockDefinition</param>
		[JavaFlags(4)]
		public virtual void setBlockDefinition(RoseObject draftingComponentEntity, DraftingComponent component)
        {
            BlockDefinitionSponsor bds = (BlockDefinitionSponsor)getConversionSponsor("BlockDefinition");
            // Maps the stored block-definition entity onto the component's existing local
            // instance, so later references to that entity resolve to it instead of a new copy.
            forceAssociation(draftingComponentEntity.getObject("blockDefinition"), component.getBlockDefinitionLocal());
            // Ownership is set back to the component after the association is made.
            component.getBlockDefinitionLocal().setOwner(component);
        }
        

		/// Update the local DraftingComponent with annotations saved to the rose file
		/// 
		///             Rosetta file's entity for a drawing component
		/// 
		///             the object in which the annotations belong
		[JavaFlags(4)]
		public virtual void setImportedAnnotations(RoseObject entity, DraftingComponent component)
		{
			RoseAggregate annotationsAggregate = entity.getAggregate("annotations");
			// A missing annotations aggregate is skipped, so such an entity loads with no
			// annotations.
			if (annotationsAggregate != null)
			{
				// The workspace is looked up once before the loop; it supplies the unit options
				// for hole annotations.
				DrawingWorkspace workspace = component.getWorkspace();
				for (int i = 0; i < annotationsAggregate.getCount(); i++)
				{
					RoseObject annotationHolderEntity = annotationsAggregate.getObject(i);
					AbstractAnnotationHolder importedAnnotationHolder = (AbstractAnnotationHolder)getImportObject(annotationHolderEntity);
					component.addAbstractAnnotationHolder(importedAnnotationHolder);

					// old files didn't save holeAnnotation unit options so we must set it here
					AbstractAnnotation abstractAnnotation = importedAnnotationHolder.getAbstractAnnotation();
					if (abstractAnnotation is HoleAnnotation)
					{
						((HoleAnnotation)abstractAnnotation).setUnitOptions(workspace.getUnitOptions());
					}
					// Broken-view annotations are bound to the component they were loaded into,
					// which must implement IDrawingView for the cast to succeed.
					if (abstractAnnotation is BrokenViewAnnotation)
					{
						((BrokenViewAnnotation)abstractAnnotation).setOwnerView((IDrawingView)component, false);
					}
				}
			}
		}

		/// Update the local DraftingComponent with redlines saved to the rose file
		/// 
		///             Rosetta file's entity for a drawing component
		/// 
		///             the object in which the redlines belong
		[JavaFlags(4)]
		public virtual void setImportedRedlines(RoseObject entity, DraftingComponent component)
		{
			RoseAggregate redlinesAggregate = entity.getAggregate("redlines");
			// A missing redlines aggregate is skipped without error.
			if (redlinesAggregate != null)
			{

				for (int i = 0; i < redlinesAggregate.getCount(); i++)
				{
					RoseObject redLineEntity = redlinesAggregate.getObject(i);
					RedlineHolder importedRedlineHolder = (RedlineHolder)getImportObject(redLineEntity);
					component.addAbstractAnnotationHolder(importedRedlineHolder);
				}
			}
		}

		/// Retrieves the Workspace's codepage
		/// 
		///             An integer indicating what codepage the text in a
		///             drawingcomponet should be saved as
		[JavaFlags(20)]
		public int getWorkspaceCodepage()
		{
			System.String rootObject = getConverter().getRootObject();
			ConversionSponsor rootObjectSponsor = getConversionSponsor(rootObject);

			int workspaceCodepage;

            // Only an engineering workspace root supplies a codepage; for any other root the
            // result is 0.
            if (rootObjectSponsor is EngineeringWorkspaceSponsor)
			{
				workspaceCodepage = ((EngineeringWorkspaceSponsor)rootObjectSponsor).getWorkspaceCodepage();
			}
			else
			{
				workspaceCodepage = 0; // Unicode
			}
			return workspaceCodepage;
		}
	}
}
