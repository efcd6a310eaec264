using com.renvonix.rose;
using Sequence = com.fenvovio.jgl.Sequence;
using IPointProducerXYZ = com.renvonix.geometry.IPointProducerXYZ;
using AnnotationOptions = com.renvonix.engineering.AnnotationOptions;
using EntityHeaderProperties = com.renvonix.engineering.EntityHeaderProperties;
using SymbolAnnotation = com.renvonix.engineering.SymbolAnnotation;
using FigureUV = com.renvonix.geometry.FigureUV;

namespace com.renvonix.design.rose
{
    /** SymbolAnnotationSponsor.cs <br>
    Serialization sponsor for class com.renvonix.engineering.SymbolAnnotation & subclasses
    */
    public class SymbolAnnotationSponsor : AnnotationSponsor
    {
        public SymbolAnnotationSponsor(STEPConverter converter)
            : base(converter,java.lang.Class.FromType(typeof(SymbolAnnotation)), "SymbolAnnotation")
        {
        } //SymbolAnnotationSponsor constructor

        /** Export Obect Data
        @param entity
        @param source
        */
        public override void exportObject(RoseObject entity, object source)
        {
            //Super Call
            base.exportObject(entity,source);

            // Only the figure is added here; anchor, leaders, header and options are written by
            // the base call above.
            SymbolAnnotation sourceCast=(SymbolAnnotation)source; //Cast
            //export all data
            entity.putObject(getExportObject((sourceCast.getFigure())),"figure");
        }//end of exportObject()

        /** Import Object Data
        @param entity
        @return ConversionSponsor
        */
        public override object importObject(RoseObject entity)
        {
            IPointProducerXYZ anchorPoint=getImportedAnchorPoint(entity);
            Sequence leaders=getImportedLeaders(entity);
            EntityHeaderProperties headerProperties=getImportedHeaderProperties(entity);
            // Built from the shared annotation options first; per-record overrides are applied
            // afterwards, so order matters.
            SymbolAnnotation newReceptor=new SymbolAnnotation(getAnnotationOptions(),headerProperties,anchorPoint,leaders);
            newReceptor.setHasLeader(getImportedHasLeader(entity));

            // The figure is a reference record; a missing one imports as whatever getImportObject
            // returns for it, and the cast then passes null through.
            newReceptor.setFigure((FigureUV)(getImportObject(entity.getObject("figure"))));

            //Scaling
            double targetScale=getScale(entity);

            //Set the annotationOptions for the receptor, if any were overridden
            int overrideFlags=entity.getInteger("overrideFlags");
            // Zero means nothing was overridden, so the override options record is not read at
            // all.
            if(overrideFlags!=0) //Something was overridden
            {
                AnnotationOptions newAnnotationOptions=getImportedOverrideAnnotationOptions(entity);
                // Only bit 4 (bent leader) is honoured for this annotation; other override bits
                // are read but ignored here.
                if((overrideFlags&4)==4)
                {
                    newReceptor.setBentLeader(newAnnotationOptions.annotationBentLeader);

                }//BENT_LEADER
            }//There were things that were overridden

            return newReceptor;
        }//end of importObject()

    }//end of class definition
}
