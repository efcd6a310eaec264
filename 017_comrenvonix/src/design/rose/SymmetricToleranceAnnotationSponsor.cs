/*
 * Rebuilds symmetric tolerance annotations on import as LegacySymmetricToleranceAnnotation
 * objects, filled from helpers inherited from LegacyDimensionAnnotationSponsor. The constructor
 * takes the unit and dimension options, header properties, measurement and tolerance text.
 * Everything else is applied afterwards through setters, and then the override flags and an
 * optional tolerance font are layered on top.
 */
using com.renvonix.rose;
using Measurement = com.renvonix.engineering.Measurement;
using TextBundle = com.renvonix.utils.TextBundle;
using SymmetricToleranceAnnotation = com.renvonix.engineering.SymmetricToleranceAnnotation;
using LegacySymmetricToleranceAnnotation = com.renvonix.engineering.LegacySymmetricToleranceAnnotation;
using FontDescription = com.renvonix.utils.FontDescription;

namespace com.renvonix.design.rose
{
    /** SymmetricToleranceAnnotationSponsor.cs <br>
    Serialization sponsor for class com.renvonix.engineering.SymmetricToleranceAnnotation & subclasses
    */
    public class SymmetricToleranceAnnotationSponsor : LegacyDimensionAnnotationSponsor
    {
        public SymmetricToleranceAnnotationSponsor(STEPConverter converter)
            : base(converter,java.lang.Class.FromType(typeof(SymmetricToleranceAnnotation)), "SymmetricToleranceAnnotation")
        {
        } //SymmetricToleranceAnnotationSponsor constructor

        /** Export Obect Data
        @param entity
        @param source
        */
        public override void exportObject(RoseObject entity, object source)
        {

        }//end of exportObject()

        /** Import Object Data
        @param entity
        @return ConversionSponsor
        */
        public override object importObject(RoseObject entity)
        {
            Measurement measurement=getMeasurement(entity);
            TextBundle toleranceBundle=getToleranceBundle(entity);
            // The tolerance font is read first but applied last, and only when one was stored; a
            // null result leaves the annotation's own tolerance font untouched.
            FontDescription toleranceFont=(FontDescription)getImportObject(entity.getObject("overriddenToleranceFont"));
            LegacySymmetricToleranceAnnotation newReceptor=new LegacySymmetricToleranceAnnotation(getUnitOptions(),getDimensionOptions(),
                getImportedHeaderProperties(entity), measurement,
                toleranceBundle);

            // The anchor point, leaders and leader flag are set after construction because the
            // constructor does not take them.
            newReceptor.setAnchorPoint(getImportedAnchorPoint(entity));
            newReceptor.setLeaders(getImportedLeaders(entity));
            newReceptor.setHasLeader(getImportedHasLeader(entity));

            newReceptor.setPrimaryMeasurementBundle(getMeasurementBundle(entity));

            newReceptor.setShowParenthesis(getShowParenthesis(entity));
            newReceptor.setSuffixString(getSuffixString(entity));
            newReceptor.setPrefixString(getPrefixString(entity));

            newReceptor.setLowerText(getLowerText(entity));
            newReceptor.setUpperText(getUpperText(entity));

            //Scaling
            double targetScale=getScale(entity);

            // Unit display is applied after prefix, suffix and text values, before any overridden
            // font.
            newReceptor.setShowDimensionUnits(getShowDimensionUnits(entity));

            //Set the annotationOptions for the receptor, if any were overridden
            int overrideFlags=entity.getInteger("overrideFlags");
            if(overrideFlags!=0) //Something was overridden
            {
                // Bit value 2 of overrideFlags marks overridden dimension text styles. For
                // example, flags 6 (binary 110) has it set and flags 4 does not. Only when it is
                // set is the text font taken from the imported override dimension options.
                if((overrideFlags&2)==2)
                {
                    newReceptor.setFont(getImportedOverrideDimensionOptions(entity).dimTextFont);
                }//DIMENSION_TEXT_STYLES_ARE_OVERRIDDEN
            }//something was overridden

            if(toleranceFont!=null)
            {
                newReceptor.setToleranceFont(toleranceFont,true);
            }
            return newReceptor;
        }//end of importObject()

    }//end of class definition
}
