using System;

namespace com.renvonix.geometry 
{
    /// <summary>
    /// <CODE>HatchSegment</CODE> is like a <EM>dashed</EM>
    /// line through the origin. The <CODE>linePattern</CODE>
    /// contains a <CODE>Sequence</CODE> of <EM>ON/OFF</EM>
    /// <CODE>double</CODE> lengths, which may be negative for
    /// reversed lines<P>
    /// 
    /// The <EM>dashing</EM> is periodic with the <CODE>deltaX</CODE>
    /// and <CODE>deltaY</CODE> parameters that are essentially the
    /// lengths of the sides of a virtual rectangle which surrounds
    /// the HatchSegment and within which the origin of this HatchSegment
    /// can be located. The couple of numbers (<CODE>deltaX</CODE>,
    /// <CODE>deltaY</CODE>) might be a <EM>unique</EM> description
    /// of the repetition period of a HachSegment.<P>
    /// 
    /// If (<CODE>deltaX</CODE> equals <CODE>0.0</CODE>) then the rectangle
    /// reduces to a <EM>parallel</EM> line passing through the <CODE>origin</CODE>.
    /// The length of this virtual line is <CODE>deltaY</CODE. Similarly,
    /// if (<CODE>deltaY</CODE> equals <CODE>0.0</CODE>) then the rectangle
    /// is reduced to a <EM>perpendicular</EM> line passing through the
    /// <CODE>origin</CODE>. The length of this virtual <CODE>line</CODE>
    /// is <CODE>deltaX</CODE><P>
    /// 
    /// The whole point of this re-think is that the specification of a
    /// hatch pattern as sequence of HatchSegments is no longer bound
    /// to the physical geometry of the surrounding entities since the
    /// position of the origin of each HatchSegment has no relevance as
    /// long as the <CODE>deltaX</CODE> and <CODE>deltaY</CODE> parameters
    /// have been properly defined. The relationships between the collection
    /// HatchSegments is now purely logical.
    /// </summary>
    [Serializable]
    public class HatchSegment 
    {
        private AngleUV angle;
        private PointUV startPoint;
        private double deltaX, deltaY;
        private LinePattern linePattern;
        private bool dashedLines;

        /// <summary>
        /// The default constructor leaves linePattern null and dashedLines false until
        /// setLinePattern is called.
        /// </summary>
        public HatchSegment() 
        {
        }

        /// <summary>
        /// linePattern must not be null. A pattern with more than one length counts as dashed,
        /// while a single length counts as solid.
        /// </summary>
        public HatchSegment(AngleUV angle, PointUV startPoint, double deltaX, double deltaY, LinePattern linePattern) 
        {
            this.angle = angle;
            this.startPoint = startPoint;
            this.deltaX = deltaX;
            this.deltaY = deltaY;
            this.linePattern = linePattern;
            this.dashedLines = linePattern.getLengthSegments().size() > 1;
        }

        public virtual AngleUV getAngle() 
        {
            return this.angle;
        }

        public virtual double getDeltaX() 
        {
            return this.deltaX;
        }

        public virtual double getDeltaY() 
        {
            return this.deltaY;
        }

        public virtual LinePattern getLinePattern() 
        {
            return this.linePattern;
        }

        public virtual PointUV getStartPoint() 
        {
            return this.startPoint;
        }

        public virtual bool hasDashedLines() 
        {
            return this.dashedLines;
        }

        public virtual void setAngle(AngleUV angle) 
        {
            this.angle = angle;
        }

        /// <summary>
        /// The delta setters keep no link with the pattern: HatchPattern.getSpacing reads deltaY of
        /// the first segment directly.
        /// </summary>
        public virtual void setDeltaX(double deltaX) 
        {
            this.deltaX = deltaX;
        }

        public virtual void setDeltaY(double deltaY) 
        {
            this.deltaY = deltaY;
        }

        /// <summary>
        /// The dashed flag is recomputed here so it always matches the current pattern. Passing
        /// null throws.
        /// </summary>
        public virtual void setLinePattern(LinePattern linePattern) 
        {
            this.linePattern = linePattern;
            this.dashedLines = linePattern.getLengthSegments().size() > 1;
        }

        public virtual void setStartPoint(PointUV point) 
        {
            startPoint = point;
        }

        #region Java class Object

        #region Method ToString
        public override String ToString()
        {
            String segmentText = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);

            segmentText = new System.Text.StringBuilder(segmentText).Append("\n").ToString();
            segmentText = new System.Text.StringBuilder(segmentText).Append("         .angle          = ").Append((object)this.angle ?? "null").Append("\n").ToString();
            segmentText = new System.Text.StringBuilder(segmentText).Append("         .startPoint     = ").Append((object)this.startPoint ?? "null").Append("\n").ToString();
            segmentText = new System.Text.StringBuilder(segmentText).Append("         .deltaX         = ").Append(java.lang.Double.toString(this.deltaX)).Append("\n").ToString();
            segmentText = new System.Text.StringBuilder(segmentText).Append("         .deltaY         = ").Append(java.lang.Double.toString(this.deltaY)).Append("\n").ToString();
            segmentText = new System.Text.StringBuilder(segmentText).Append("         .hasDashedLines = ").Append(this.dashedLines ? "true" : "false").Append("\n").ToString();
            segmentText = new System.Text.StringBuilder(segmentText).Append("         .linePattern    = ").Append((object)this.linePattern ?? "null").Append("\n").ToString();
            return segmentText;
        }
        #endregion

        #region Method MemberwiseClone
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
