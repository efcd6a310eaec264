/*
 * Stores the exploded-view state of a design member: visibility, whether it can move, an optional
 * trail definition and the initial position transform. Import creates an empty holder and fills it
 * through setters, making the holder the trail definition's parent.
 */
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose
{
    public class DesignMemberExplodedViewInfoHolderSponsor : ConversionSponsor
    {
        public DesignMemberExplodedViewInfoHolderSponsor(STEPConverter converter) 
            : base(converter, java.lang.Class.FromType(typeof(DesignMemberExplodedViewInfoHolder)), "DesignMemberExplodedViewInfoHolder")
        {
        }

        [JavaFlags(4)]
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            DesignMemberExplodedViewInfoHolder designMemberExplodedViewInfoHolder = (DesignMemberExplodedViewInfoHolder)source;
            entity.putBoolean(designMemberExplodedViewInfoHolder.getVisibility(), "isVisible");
            entity.putBoolean(designMemberExplodedViewInfoHolder.isMovable(), "isMovable");
            // The trail definition and the initial transform are nested objects converted by
            // getExportObject, and import reads them back under the same names.
            entity.putObject(getExportObject(designMemberExplodedViewInfoHolder.getTrailDefinitionLocal()), "trailDefinition");
            entity.putObject(getExportObject(designMemberExplodedViewInfoHolder.getInitialPositionTransform()), "initialPositionTransform");
        }

        [JavaFlags(4)]
        public override object importObject(RoseObject entity)
        {
            bool boolean = entity.getBoolean("isVisible");
            bool boolean2 = entity.getBoolean("isMovable");
            TrailDefinition trailDefinition = (TrailDefinition)getImportObject(entity.getObject("trailDefinition"));
            TransformXYZ initialTransformXYZ = (TransformXYZ)getImportObject(entity.getObject("initialPositionTransform"));
            // The holder must exist before the trail is attached, because the trail is given the
            // holder as its parent.
            DesignMemberExplodedViewInfoHolder designMemberExplodedViewInfoHolder = new DesignMemberExplodedViewInfoHolder();
            designMemberExplodedViewInfoHolder.setVisibility(boolean);
            designMemberExplodedViewInfoHolder.setMovable(boolean2);
            // A null trail is skipped, so the holder gets no trail. Otherwise the parent link is
            // set before attaching, giving a two-way link between trail and holder.
            if (trailDefinition != null)
            {
                trailDefinition.setParent(designMemberExplodedViewInfoHolder);
                designMemberExplodedViewInfoHolder.setTrailDefinition(trailDefinition);
            }

            // Unlike the trail, the initial transform is set even when it is null.
            designMemberExplodedViewInfoHolder.setInitialPositionTransform(initialTransformXYZ);
            return designMemberExplodedViewInfoHolder;
        }
    }
}
