/*
 * Import-only sponsors: each exportObject here is empty, and importObject rebuilds block
 * primitives, associated design axes and points, and dimension bundles from STEP entities. Nested
 * entities go through getImportObject. The design axis and point sponsors also ask the
 * "DesignWorkspace" sponsor, found by name through getConversionSponsor, for its current import
 * workspace, so these imports depend on that sponsor's state. The associated axis and point read
 * their producer through two lookups: getAttribute on the "axisProducer" or "pointProducer" object
 * gives the attribute name, and the producer entity is fetched under that name.
 */
using System;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.constraint.server;
using com.renvonix.constraint;
using com.renvonix.design.server;
using com.renvonix.design.rose.v2;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using Class = java.lang.Class;

namespace com.renvonix.design.rose.v3_1 {
    public class BlockPrimitiveSponsorV3_1 : ConversionSponsor {
        public BlockPrimitiveSponsorV3_1(STEPConverter converter) : 
            base(converter, Class.FromType(typeof(BlockPrimitive)), "BlockPrimitive")  {
        }
        override public void exportObject(RoseObject entity, Object source)  {
        }
        public override Object importObject(RoseObject entity)  {
            // The line style id is the only header property read; the constructor's second
            // argument is null.
            FigureUV figure       = (FigureUV) getImportObject(entity.getObject("figure"));
            EntityHeaderProperties headerProperties = new EntityHeaderProperties(
                entity.getInteger("lineStyleId"), null);
            BlockPrimitive prim = new BlockPrimitive(figure, headerProperties);

            // Reference figures are added in aggregate order, and any that import as null are
            // skipped.
            RoseAggregate agg = entity.getAggregate("referenceFigures"); 
            int count, i;
            for (count = agg.getCount(), i = 0; i < count; i++)  {
                ReferenceFigureUV refFigureUV = (ReferenceFigureUV) getImportObject(agg.getObject(i));
                if (refFigureUV != null)  {
                    prim.addReferenceFigure(refFigureUV);
                }
            }
            // "source" is optional: when the attribute holds no object, the primitive's source is
            // set to null rather than imported.
            RoseObject sourceObj = entity.getObject("source");
            Object source = sourceObj != null ?
                getImportObject(sourceObj) :
                null;

            prim.setSource(source);
            prim.setID(entity.getInteger("id"));
            // The header properties object given to the constructor is set again here.
            prim.setHeaderProperties(headerProperties);

            // Every imported block primitive is marked as a helper.
            prim.setIsHelper(true);
            return prim;
        }
    }
    /// <summary>
    /// Rebuilds a DesignAssociatedAxis that links an axis to the geometry producer it was built
    /// from.
    /// </summary>
    public class DesignAssociatedAxisSponsorV3_1 : DesignAxisSponsor
    {
        private STEPConverter converter = null;

        public DesignAssociatedAxisSponsorV3_1(STEPConverter converter) : 
                base(converter, Class.FromType(typeof(DesignAssociatedAxis)), "DesignAssociatedAxis") {
            this.converter = converter;
        }

        override public void exportObject(RoseObject entity, Object source)  {
        }

		//========================================================================

		public override DesignAxis importDesignAxis(
            RoseObject entity, String name, AxisXYZ axis)  {

			// The workspace comes from the DesignWorkspace sponsor's current import state, not
			// from this entity.
			DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			DesignWorkspace workspace = sponsor.getCurrentImportWorkspace();
            RoseObject axisProducerObject = entity.getObject("axisProducer");
            // The "axisProducer" object's getAttribute result names the attribute under which the
            // producer entity is stored, so a second getObject call is needed.
            String axisProducerKey = axisProducerObject.getAttribute();
            RoseObject axisProducerEntity = axisProducerObject.getObject(axisProducerKey);

            // The producer must convert to an IGeometryProducer for this cast.
            IGeometryProducer axisProducer = (IGeometryProducer) getImportObject(axisProducerEntity);

			DesignAxis designAxis = new DesignAssociatedAxis(workspace, name, axis, axisProducer, false);
            
            return designAxis;
		}
    }
    public class DesignPointSponsorV3_1 : DesignReferenceGeometrySponsor {
        private STEPConverter converter = null;

		public DesignPointSponsorV3_1(STEPConverter converter) : 
			base(converter, Class.FromType(typeof(DesignPoint)), "DesignPoint") {
            this.converter = converter;
		}
        override public void exportObject(RoseObject entity, Object source)  {
        }
		//========================================================================

		public sealed override Object importObject(RoseObject entity){
			String name = entity.getString("name");
            PointXYZ point = (PointXYZ) getImportObject(entity.getObject("point"));

			DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			DesignWorkspace workspace = sponsor.getCurrentImportWorkspace();
            // Same two-step producer lookup as the associated axis: the attribute name is read
            // first, then the entity stored under it.
            RoseObject pointProducerObject = entity.getObject("pointProducer");
            String pointProducerKey = pointProducerObject.getAttribute();
            RoseObject pointProducerEntity = pointProducerObject.getObject(pointProducerKey);

            IGeometryProducer pointProducer = (IGeometryProducer) getImportObject(pointProducerEntity);

			// The sponsor is registered for DesignPoint but builds a DesignAssociatedPoint linked
			// to its producer.
			DesignPoint designPoint = new DesignAssociatedPoint(workspace, point, name, pointProducer, false);
            
            // Visibility is applied from the entity after construction, through the inherited
            // setVisibility.
            setVisibility(designPoint, entity);
            
            return designPoint;
		}
    }
    public class DimensionBundleSponsorV3_1 : ConversionSponsor  {
        public DimensionBundleSponsorV3_1(STEPConverter converter) : 
                base(converter, Class.FromType(typeof(DimensionBundle)), "DimensionBundle")  {
        }
        override public void exportObject(RoseObject entity, Object source)  {
        }
        public override Object importObject(RoseObject entity)  {
            // Only arrowLength, arrowWidth, witnessGap and witnessOvershoot are read; every other
            // bundle setting is fixed or derived below.
            double arrowLength = entity.getDouble("arrowLength");
            double arrowWidth = entity.getDouble("arrowWidth");

            // All four chain display flags are off for every imported bundle.
            Boolean showPrimaryChainArrows       = false;
            Boolean showPrimaryChainWitnesses    = false; 
            Boolean showSecondaryChainArrows     = false;
            Boolean showSecondaryChainWitnesses  = false;
            double witnessGap           = entity.getDouble("witnessGap");
            double witnessOvershoot     = entity.getDouble("witnessOvershoot");
            // Secondary values copy primary ones, and the secondary witness gap takes the
            // overshoot, not the gap: with arrowLength 3, arrowWidth 1, witnessGap 0.5 and
            // witnessOvershoot 2, both primary arrowheads and the secondary arrow are 3 by 1, and
            // the secondary witness gap is 2.
            double secondaryWitnessGap         = witnessOvershoot;
            double secondaryArrowLength         = arrowLength;
            double secondaryArrowWidth          = arrowWidth;
            ArrowHead primaryStartArrow = new ArrowHead(arrowLength, arrowWidth, 0);
            ArrowHead primaryEndArrow = new ArrowHead(arrowLength, arrowWidth, 0);

			// The arguments are positional, so their order must match the DimensionBundle
			// constructor's parameters.
			Object bundle = new DimensionBundle( 
            	primaryStartArrow,                 	
            	primaryEndArrow,                  	
                showPrimaryChainArrows,         	
                showPrimaryChainWitnesses,      	
                showSecondaryChainArrows,
                showSecondaryChainWitnesses,
                secondaryWitnessGap,
                witnessGap, 
                witnessOvershoot,
                secondaryArrowLength,
                secondaryArrowWidth,
                0,
                0);

			return bundle;
        }
    }
}
