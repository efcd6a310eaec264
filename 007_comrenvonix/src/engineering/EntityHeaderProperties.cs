/*
 * Describes an entity's drawing attributes as a layer id plus an optional override object, and
 * resolves them into a concrete LineStyle through an EntityLayerManager. The lock, visibility and
 * deletable queries look the layer up on every call, so later changes to the layer show through at
 * once. The setters create the override lazily on first use, so an untouched header has no
 * override and takes all of its style from its layer. The parent header and the byWhom flag are
 * stored and carried through copy.
 */
using System;
using LinePattern = com.renvonix.geometry.LinePattern;
using LineStyle = com.renvonix.geometry.LineStyle;


namespace com.renvonix.engineering
{
    [Serializable()]
    public class EntityHeaderProperties
    {
        const int BY_LAYER = 1;
        const int BY_OWNER = 2;

        //Each header must know it's layer
        private int layerID = -1;
        //The style override
        private EntityHeaderOverridable @override;
        //The parent header that is used as a default
        private EntityHeaderProperties parentHeader;
        //Flag used to determine by whom the header's attribute
        //are defined
        private int byWhom;

        public EntityHeaderProperties(int layerID, EntityHeaderProperties parentHeader)
        {
            this.layerID = layerID;
            this.parentHeader = parentHeader;
            this.byWhom = BY_LAYER;
        }

        /// <summary>
        /// The parent header is shared with the original. The override is copied through
        /// EntityHeaderOverridable.copy, so editing the copy's overrides leaves this instance
        /// unchanged.
        /// </summary>
        public virtual EntityHeaderProperties copy()
        {
            EntityHeaderProperties copy = new EntityHeaderProperties(this.layerID, this.parentHeader);
            copy.byWhom = this.byWhom;
            copy.@override = @override != null ? @override.copy() : null;
            return copy;
        }

        public virtual int getLayerID()
        {
            return layerID;
        }

        /// <summary>
        /// With no override, a new LineStyle is built from the layer's style. Otherwise each
        /// attribute comes from the override where it is set and from the layer where it is not,
        /// and visibility always comes from the layer. Example: with only color 5 overridden on a
        /// layer with scale 1.0, the result has color 5, scale 1.0, and the layer's weight, pattern
        /// and visibility. An unknown layer id resolves to the manager's first layer.
        /// </summary>
        public virtual LineStyle getLineStyle(EntityLayerManager layerManager)
        {
            EntityLayer layer = layerManager.getEntityLayerById(layerID);
            LineStyle overrideLineStyle;
            if (@override == null)
            {
                overrideLineStyle = new LineStyle(layer.getLineStyle());
            }
            else
            {
                int color = @override.isColorOverriden() ? @override.getColor() : layer.getColor();
                double scale = @override.isLinePatternScaleOverriden() ? @override.getlinePatternScale() : layer.getLineScale();
                double weight = @override.isLinePatternWeightOverriden() ? @override.getLinePatternWeight() : layer.getWeight();
                LinePattern linePattern = @override.isLinePatternOverriden() ? @override.getLinePattern() : layer.getLinePattern();
                LineStyle temp = new LineStyle(color, scale, layer.getIsVisible(), weight, linePattern);
                overrideLineStyle = temp;
            }
            return overrideLineStyle;
        }

        public virtual EntityHeaderOverridable getHeaderOverridable()
        {
            return @override;
        }

        public virtual EntityHeaderProperties getParentHeader()
        {
            return parentHeader;
        }

        /// <summary>
        /// This query and the two after it go through getEntityLayerById, which returns the
        /// manager's first layer when the id is not found.
        /// </summary>
        public virtual bool isDeletable(EntityLayerManager layerManager)
        {
            EntityLayer layer = layerManager.getEntityLayerById(layerID);
            return layer.getIsDeletable();
        }

        public virtual bool isLocked(EntityLayerManager layerManager)
        {
            EntityLayer layer = layerManager.getEntityLayerById(layerID);
            return layer.getIsLocked();
        }

        public virtual bool isVisible(EntityLayerManager layerManager)
        {
            EntityLayer layer = layerManager.getEntityLayerById(layerID);
            return layer.getIsVisible();
        }

        /// <summary>
        /// Each setter goes through getOverrideLocal. The first call allocates an override in which
        /// every other attribute stays unset.
        /// </summary>
        public virtual void setColor(int color)
        {
            this.getOverrideLocal().setColor(color);
        }

        public virtual void setOriginalColor(int originalColor)
        {
            this.getOverrideLocal().setOriginalColor(originalColor);
        }

        public virtual void setLayerID(int id)
        {
            this.layerID = id;
        }

        public virtual void setLinePattern(LinePattern linePattern)
        {
            this.getOverrideLocal().setLinePattern(linePattern);
        }

        public virtual void setLinePatternScale(double scale)
        {
            this.getOverrideLocal().setlinePatternScale(scale);
        }

        public virtual void setLinePatternWeight(double lineWeight)
        {
            this.getOverrideLocal().setLinePatternWeight(lineWeight);
        }

        /// <summary>
        /// Passing null drops every override, so the header falls back entirely to its layer's
        /// style.
        /// </summary>
        public virtual void setOverride(EntityHeaderOverridable @override)
        {
            this.@override = @override;
        }

        public virtual void setParentHeader(EntityHeaderProperties parentHeader)
        {
            this.parentHeader = parentHeader;
        }

        //*** private methods ***

        private EntityHeaderOverridable getOverrideLocal()
        {
            // Created on demand so that a header never overridden keeps a null override and
            // getLineStyle takes the layer-only branch.
            if (@override == null)
            {
                @override = new EntityHeaderOverridable();
            }
            return @override;
        }
    }
}
