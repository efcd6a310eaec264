/*
 * Rebuilds a datum target annotation from a Rose entity. It starts from the shared annotation
 * options and the imported header properties, then copies the anchor, leaders, leader flag and
 * smart anchor, and always turns area display on. The "datumRefs" strings are copied into a
 * sequence and the "targetArea" strings into an array, both in aggregate order. Finally, bits of
 * "overrideFlags" select which of the font, arrowhead and bent-leader settings are taken from the
 * per-entity override options instead of the shared defaults.
 */
using System;


namespace com.renvonix.design.rose.v9
{
    public class DatumTargetAnnotationSponsorV9 : AnnotationSponsor
    {
        public DatumTargetAnnotationSponsorV9(com.renvonix.rose.STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.DatumTargetAnnotation)), "DatumTargetAnnotation")
        {
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
        {
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override System.Object importObject(com.renvonix.rose.RoseObject entity)
        {
            com.renvonix.engineering.DatumTargetAnnotation datumTargetAnnotation = new com.renvonix.engineering.DatumTargetAnnotation(base.getAnnotationOptions(), base.getImportedHeaderProperties(entity));
            datumTargetAnnotation.setAnchorPoint(base.getImportedAnchorPoint(entity));
            datumTargetAnnotation.setLeaders(base.getImportedLeaders(entity));
            datumTargetAnnotation.setHasLeader(base.getImportedHasLeader(entity));
            datumTargetAnnotation.setSmartAnchor(base.getSmartAnchor(entity));
            // Area display is switched on for every imported datum target, whatever the entity
            // holds.
            datumTargetAnnotation.setAreaDisplay(true);
            com.renvonix.rose.RoseAggregate aggregate = entity.getAggregate("datumRefs");
            // The references keep their stored order; an empty aggregate yields an empty sequence.
            com.fenvovio.jgl.Sequence sequence = new com.fenvovio.jgl.Array();
            int count = aggregate.getCount();
            for (int i = 0; i < count; i++)
            {
                sequence.add(aggregate.getString(i));
            }
            datumTargetAnnotation.setDatumRefs(sequence);
            datumTargetAnnotation.setDisplayOutside(entity.getBoolean("displayOutside"));
            datumTargetAnnotation.setTargetType(entity.getInteger("targetType"));
            com.renvonix.rose.RoseAggregate aggregate2 = entity.getAggregate("targetArea");
            int count2 = aggregate2.getCount();
            // Sized exactly to the aggregate count, so a count of 0 gives an empty array rather
            // than null.
            string[] targetArea = new string[count2];
            for (int j = 0; j < count2; j++)
            {
                targetArea[j] = aggregate2.getString(j);
            }
            datumTargetAnnotation.setTargetArea(targetArea);
            double scale = base.getScale(entity);
            // Bitmask of per-entity overrides: 1 is the arrowhead, 2 the font, 4 the bent leader.
            // For example, 6 overrides the font and the bent leader, while the arrowhead keeps the
            // shared option.
            int integer = entity.getInteger("overrideFlags");
            // With no bits set, the override options are never read.
            if (integer != 0)
            {
                com.renvonix.engineering.AnnotationOptions importedOverrideAnnotationOptions = base.getImportedOverrideAnnotationOptions(entity);
                if ((integer & 2) == 2)
                {
                    datumTargetAnnotation.setFont(importedOverrideAnnotationOptions.annotationFont);
                }
                if ((integer & 1) == 1)
                {
                    datumTargetAnnotation.setArrowHead(importedOverrideAnnotationOptions.annotationArrowHead);
                }
                if ((integer & 4) == 4)
                {
                    datumTargetAnnotation.setBentLeader(importedOverrideAnnotationOptions.annotationBentLeader);
                }
            }
            return datumTargetAnnotation;
        }
    }
}
