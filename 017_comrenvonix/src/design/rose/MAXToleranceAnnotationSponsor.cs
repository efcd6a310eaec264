/*
 * Exports a MAX tolerance annotation using the legacy dimension logic alone. Import rebuilds a
 * LegacyMAXToleranceAnnotation from the entity with the base sponsor's helpers. It creates the
 * item from dimension options, header properties, measurement and tolerance text. It then sets
 * position, leaders, unit and text attributes, and applies an override font only when the override
 * flags call for it.
 */
using com.ms.vjsharp.cor;
using java.util;
using java.lang;
using com.ms.vjsharp.util;
using com.renvonix.rose;
using com.renvonix.engineering;
using com.renvonix.utils;

namespace com.renvonix.design.rose
{
    public class MAXToleranceAnnotationSponsor : LegacyDimensionAnnotationSponsor
    {
        [JavaFlags(0)]
        public MAXToleranceAnnotationSponsor(STEPConverter converter) : 
                base(converter, Class.FromType(typeof(MAXToleranceAnnotation)), "MAXToleranceAnnotation")
        {
        }
        
        /// <summary>
        /// Adds nothing to the base export, so every attribute this export puts in the entity comes
        /// from LegacyDimensionAnnotationSponsor.
        /// </summary>
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source)
        {
            base.exportObject(entity, source);
        }
        
        [JavaFlags(4)]
        public override object importObject(RoseObject entity)
        {
            Measurement measurement = this.getMeasurement(entity);
            TextBundle bundle = this.getToleranceBundle(entity);
            EntityHeaderProperties headerPropertie = this.getImportedHeaderProperties(
                    entity);
            LegacyMAXToleranceAnnotation newItem = new LegacyMAXToleranceAnnotation(
                    this.getDimensionOptions(), 
                    headerPropertie, 
                    measurement, 
                    bundle);
            newItem.setAnchorPoint(this.getImportedAnchorPoint(
                    entity));
            newItem.setLeaders(this.getImportedLeaders(entity));
            newItem.setHasLeader(this.getImportedHasLeader(entity));
            newItem.setUnitOptions(this.getUnitOptions());
            newItem.setPrimaryMeasurementBundle(this.getMeasurementBundle(
                    entity));
            newItem.setShowParenthesis(this.getShowParenthesis(entity));
            newItem.setSuffixString(this.getSuffixString(entity));
            newItem.setPrefixString(this.getPrefixString(entity));
            newItem.setLowerText(this.getLowerText(entity));
            newItem.setUpperText(this.getUpperText(entity));
            double scale = this.getScale(entity);
            newItem.setShowDimensionUnits(this.getShowDimensionUnits(entity));
            // Bit value 2 of overrideFlags selects the override font. Flags 3 gives 3 & 2 = 2 and
            // applies the font; flags 1 gives 0, and no font is set here.
            int flags = entity.getInteger("overrideFlags");
            if ((flags != 0) && ((flags & 2) == 2))
            {
                newItem.setFont(this.getImportedOverrideDimensionOptions(
                        entity).dimTextFont);
            }
            return newItem;
        }
    }
}
