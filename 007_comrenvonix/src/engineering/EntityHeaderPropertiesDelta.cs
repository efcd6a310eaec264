/*
 * Records pending header changes, each with its own modified flag, and applies them to an
 * EntityHeaderProperties to produce a new one without changing the original. Values are staged in
 * a lazily created EntityHeaderOverridable. The flags, not the sentinel values, decide what
 * applyTo transfers, so a staged -1 is still carried over.
 */
using System;
using LinePattern = com.renvonix.geometry.LinePattern;

namespace com.renvonix.engineering
{
    [Serializable]
    public class EntityHeaderPropertiesDelta
    {
        private int layerID;
        private EntityHeaderOverridable @override;
        private bool isLayerModified;
        private bool isColorModified;
        private bool isLinePatternModified;
        private bool isLinePatternScaleModified;
        private bool isLinePatternWeightModified;

        /// <summary>
        /// A layerID of -1 only marks that no layer is staged; applyTo checks isLayerModified, not
        /// this value.
        /// </summary>
        public EntityHeaderPropertiesDelta()
        {
            layerID = -1;
        }

        /// <summary>
        /// Works on a copy of old, so old is never changed. The layer change runs first and clears
        /// all overrides, which drops the overrides that were on old while the ones staged here are
        /// reapplied after it. The color goes into both the current and the original color.
        /// Example: staging color -1 writes -1, which reads as not overridden, so the header shows
        /// the layer color again while its original color is marked set to -1.
        /// </summary>
        public virtual EntityHeaderProperties applyTo(EntityHeaderProperties old)
        {
            EntityHeaderProperties @new = old.copy();
            //set the layer
            if (this.isLayerModified)
            {
                //layer modified, so get rid of secondary props
                @new.setLayerID(this.getLayerId());
                @new.setOverride(null);
            }
            if (this.isColorModified)
            {
                @new.setColor(this.getColor());
                @new.setOriginalColor(this.getColor());
            }
            if (this.isLinePatternModified)
            {
                @new.setLinePattern(this.getLinePattern());
            }
            if (this.isLinePatternWeightModified)
            {
                @new.setLinePatternWeight(this.getLinePatternWeight());
            }
            if (this.isLinePatternScaleModified)
            {
                @new.setLinePatternScale(this.getLinePatternScale());
            }
            return @new;
        }

        /// <summary>
        /// Throws NullReferenceException if no setter has run yet, because the override only exists
        /// after one. The pattern, scale and weight getters behave the same way.
        /// </summary>
        public virtual int getColor()
        {
            return @override.getColor();
        }

        public virtual bool getIsColorModified()
        {
            return isColorModified;
        }

        public virtual bool getIsLayerIdModified()
        {
            return isLayerModified;
        }

        public virtual bool getIsLinePatternModified()
        {
            return isLinePatternModified;
        }

        public virtual bool getIsLinePatternScaleModified()
        {
            return isLinePatternScaleModified;
        }

        public virtual bool getIsLinePatternWeigthModified()
        {
            return isLinePatternWeightModified;
        }

        public virtual int getLayerId()
        {
            return layerID;
        }

        public virtual LinePattern getLinePattern()
        {
            return @override.getLinePattern();
        }

        public virtual double getLinePatternScale()
        {
            return @override.getlinePatternScale();
        }

        public virtual double getLinePatternWeight()
        {
            return @override.getLinePatternWeight();
        }

        /// <summary>
        /// Each setter raises its flag before staging the value, so applyTo transfers it even when
        /// it equals the -1 sentinel.
        /// </summary>
        public virtual void setColor(int color)
        {
            this.isColorModified = true;
            this.getOverride().setColor(color);
        }

        public virtual void setLayerId(int layerID)
        {
            this.isLayerModified = true;
            this.layerID = layerID;
        }

        public virtual void setLinePattern(LinePattern linePattern)
        {
            this.isLinePatternModified = true;
            this.getOverride().setLinePattern(linePattern);
        }

        public virtual void setLinePatternScale(double lineScale)
        {
            this.isLinePatternScaleModified = true;
            this.getOverride().setlinePatternScale(lineScale);
        }

        public virtual void setLinePatternWeight(double weight)
        {
            this.isLinePatternWeightModified = true;
            this.getOverride().setLinePatternWeight(weight);
        }

        // *** private methods ***

        private EntityHeaderOverridable getOverride()
        {
            if (@override == null)
            {
                @override = new EntityHeaderOverridable();
            }
            return @override;
        }
    }
}
