/*
 * Converts TextPrimitive objects to and from RoseObject entities and restores their link to a
 * reference point. Export writes the reference figures, text figure, optional source, id, header,
 * helper flag and the angle, line-spacing and character-height parameters. Import goes through
 * makeObject, which builds the primitive from the figure, parameters and header.
 * doForceAssociation attaches the reference figures as a separate step, and importObject itself
 * throws. Through IReferenceDependent, exportDependentIndex records whether a holder is the
 * location point, and addDependenceToReference uses that index to register the location point with
 * a ReferencePointUV.
 */
using System;
using System.Runtime.Remoting;
using com.renvonix.design.server;
using com.renvonix.topology.server;
using com.renvonix.constraint;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.constraint.server;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.renvonix.topology;
namespace com.renvonix.design.rose
{
	/// <summary> Class TextPrimitiveSponsor - For converting TextPrimitive objects to and from a RoseObject</summary>
	public class TextPrimitiveSponsor:ConversionSponsor, IReferenceDependent
	{
		
		/// <summary> Constructs a new TextPrimitiveSponsor</summary>
		public TextPrimitiveSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(TextPrimitive)), "TextPrimitive")
		{
			return ;
		}
		
		public override void  exportObject(RoseObject entity, System.Object source) 
		{
			TextPrimitive textPrimitive = (TextPrimitive) source;
			entity.putAggregate(newExportAggregate("ReferenceFigureUV", textPrimitive.getReferenceFigures()), "referenceFigures");
			entity.putObject(getExportObject(textPrimitive.getTextFigure()), "textFigure");
			System.Object textPrimitiveSource = textPrimitive.getSource();
			// The source attribute is written only when present, and makeObject treats a missing
			// one as a null source.
			if (textPrimitiveSource != null)
			{
				entity.putObject(getExportObject(textPrimitiveSource), "source");
			}
			entity.putInteger(textPrimitive.getID(), "id");
			entity.putObject(getExportObject(textPrimitive.getHeaderProperties()), "headerProperties");
			entity.putBoolean(textPrimitive.isHelper(), "isHelper");
			entity.putObject(getExportObject(textPrimitive.getTextAngleParam()), "textAngleParam");
			entity.putObject(getExportObject(textPrimitive.getLineSpacingParam()), "lineSpacingParam");
			entity.putObject(getExportObject(textPrimitive.getCharHeightParam()), "charHeightParam");
		}
		
		/// <summary>
		/// Direct import is not available for this type and throws a RoseException; objects of this
		/// type are built through makeObject instead.
		/// </summary>
		public override System.Object importObject(RoseObject entity) 
		{
			throw new RoseException("SERVER_BLOCKPRIMI_WAS_NOT", true);
		}
		
        public override void doForceAssociation(RoseObject entity, System.Object target)
        {
            TextPrimitive primitive = (TextPrimitive)target;
            RoseAggregate referenceFigures = entity.getAggregate("referenceFigures");
            int count = referenceFigures.getCount();
            for (int i = 0; i < count; i++)
            {
                ReferenceFigureUV referenceFigure = (ReferenceFigureUV)getImportObject(referenceFigures.getObject(i));

                // Reference figures that import as null are skipped, so the primitive can end up
                // with fewer figures than the aggregate count.
                if (referenceFigure != null)
                {
                    primitive.addReferenceFigure(referenceFigure);
                }
            }
        }
	
		/// <summary>
		/// Reference figures are not added here; doForceAssociation attaches them from the same
		/// entity's "referenceFigures" aggregate.
		/// </summary>
		public override System.Object makeObject(RoseObject entity) 
		{
			TextFigureUV textFigure = (TextFigureUV) getImportObject(entity.getObject("textFigure"));
			com.renvonix.engineering.EntityHeaderProperties title = (com.renvonix.engineering.EntityHeaderProperties) getImportObject(entity.getObject("headerProperties"));
			AngleParameter textAngleParam = (AngleParameter) getImportObject(entity.getObject("textAngleParam"));
			DoubleParameter lineSpacingParam = (DoubleParameter) getImportObject(entity.getObject("lineSpacingParam"));
			DoubleParameter charHeightParam = (DoubleParameter) getImportObject(entity.getObject("charHeightParam"));
			TextPrimitive textPrimitive = new TextPrimitive(textFigure, textAngleParam, lineSpacingParam, charHeightParam, title);
			
			// May be built after the fact through db referencing so it can be null
			RoseObject sourceObject = entity.getObject("source");
			System.Object source = null;
			if (sourceObject != null)
			{
				source = getImportObject(sourceObject);
			}
			textPrimitive.setSource(source);
			
			textPrimitive.setID(entity.getInteger("id"));
			
			textPrimitive.setIsHelper(entity.getBoolean("isHelper"));
			
			return textPrimitive;
		}

		public  virtual  void  exportDependentIndex(OwnedValue holder, RoseObject referenceDependent) 
		{
			TextPrimitive tp = (TextPrimitive) holder.getOwner();
			// Only the location-point holder is encoded, as 0. Every other holder is written as
			// -1, which addDependenceToReference ignores.
			int dependentIndex = -1;
			if (holder == tp.getLocationPointHolder())
			{
				dependentIndex = 0;
			}
			referenceDependent.putInteger(dependentIndex, "dependentIndex");
		}
		
		public  virtual  void  addDependenceToReference(System.Object dependent, RoseObject referenceDependent, IReferenceFigureUV @ref) 
		{
			TextPrimitive tp = (TextPrimitive) dependent;
			int dependentIndex = referenceDependent.getInteger("dependentIndex");
			// For index 0 the reference must be a ReferencePointUV, or the cast throws. The
			// primitive's location-point holder is then registered as one of that point's
			// dependent points.
			if (dependentIndex == 0)
			{
				ReferencePointUV rp = (ReferencePointUV) @ref;
				rp.addDependentPoint(tp.getLocationPointHolder());
			}
		}
	}
}
