/*
 * Holds per-entity style overrides (color, line pattern, pattern weight and scale) that sit on top
 * of layer defaults. A numeric field holding -1 means not overridden and a null pattern means the
 * same, and each isXOverriden method only compares against that sentinel. An original color and a
 * flag for whether it was set are also kept, but neither is serialized, so after deserialization
 * they read 0 and false. The setters mutate in place, and copy gives a separate instance with the
 * same values.
 */
using System;
using LinePattern = com.renvonix.geometry.LinePattern;
using LineStyle = com.renvonix.geometry.LineStyle;

namespace com.renvonix.engineering
{
    [Serializable()]
    public class EntityHeaderOverridable
    {
        //-1 is used to represent a value that was never overridden
        private const int INT_OVERRIDEN_FALSE = -1;
        private const double DOUBLE_OVERRIDEN_FALSE = -1;

        //color the default is by layer
        private int color;
        //linePattern can also be bylayer, in which case null is used
        private LinePattern linePattern;
        private double linePatternWeight;
        private double linePatternScale;
        //the original color of the entity before putting it into the viewer
        [NonSerialized()]
        private int originalColor;
        [NonSerialized()]
        private bool originalColorOverriden;


        /// <summary>
        /// A new instance overrides nothing: color, weight and scale hold -1, the pattern is null,
        /// and originalColor is left at 0.
        /// </summary>
        public EntityHeaderOverridable()
        {
            originalColorOverriden = false;
            color = INT_OVERRIDEN_FALSE;
            linePatternWeight = DOUBLE_OVERRIDEN_FALSE;
            linePatternScale = DOUBLE_OVERRIDEN_FALSE;
        }

        /// <summary>
        /// Uses the same value for the current color and the original color.
        /// </summary>
        private EntityHeaderOverridable(int color, double linePatternWeight, double linePatternScale, LinePattern linePattern)
            : this(color, color, linePatternWeight, linePatternScale, linePattern)
        {
        }

        private EntityHeaderOverridable(int color, int originalColor, double linePatternWeight, double linePatternScale, LinePattern linePattern)
        {
            originalColorOverriden = false;
            this.color = color;
            this.originalColor = originalColor;
            this.linePatternWeight = linePatternWeight;
            this.linePatternScale = linePatternScale;
            this.linePattern = linePattern;
        }

        /// <summary>
        /// The copy keeps all five values, but its originalColorOverriden flag is false because the
        /// constructor resets it. The LinePattern reference is passed on rather than duplicated.
        /// </summary>
        public virtual EntityHeaderOverridable copy()
        {
            return new EntityHeaderOverridable(color, originalColor, linePatternWeight, linePatternScale, linePattern);
        }

        public virtual int getColor()
        {
            return color;
        }

        public virtual int getOriginalColor()
        {
            return originalColor;
        }

        public virtual double getlinePatternScale()
        {
            return linePatternScale;
        }

        public virtual LinePattern getLinePattern()
        {
            return linePattern;
        }
        public virtual double getLinePatternWeight()
        {
            return linePatternWeight;
        }
        /// <summary>
        /// Setting color to -1 reads as no override. EntityLayerManager.DEFAULT_COLOR is also -1,
        /// so an override to that color cannot be told apart from none.
        /// </summary>
        public virtual bool isColorOverriden()
        {
            return color != INT_OVERRIDEN_FALSE;
        }

        public virtual bool isOriginalColorOverriden()
        {
            return originalColorOverriden;
        }

        /// <summary>
        /// Compares exactly with -1.0. Any other value, including 0 or other negatives, counts as
        /// an override.
        /// </summary>
        public virtual bool isLinePatternScaleOverriden()
        {
            return linePatternScale != DOUBLE_OVERRIDEN_FALSE;
        }

        public virtual bool isLinePatternOverriden()
        {
            return linePattern != null;
        }

        public virtual bool isLinePatternWeightOverriden()
        {
            return linePatternWeight != DOUBLE_OVERRIDEN_FALSE;
        }

        public virtual void setColor(int color)
        {
            this.color = color;
        }

        /// <summary>
        /// Unlike the other setters, this one records the override in its own flag, so even -1
        /// counts as set here.
        /// </summary>
        public virtual void setOriginalColor(int originalColor)
        {
            this.originalColor = originalColor;
            this.originalColorOverriden = true;
        }

        /// <summary>
        /// Passing null removes the pattern override.
        /// </summary>
        public virtual void setLinePattern(LinePattern linePattern)
        {
            this.linePattern = linePattern;
        }

        public virtual void setlinePatternScale(double scale)
        {
            this.linePatternScale = scale;
        }

        public virtual void setLinePatternWeight(double lineWeight)
        {
            this.linePatternWeight = lineWeight;
        }
    }
}
