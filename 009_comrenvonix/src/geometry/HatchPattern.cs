/*
 * Named and identified collection of HatchSegment objects held in a jgl Sequence. The spacing of
 * the pattern is read from the deltaY of its first segment, equivalence compares only id and name,
 * and ToString writes a multi-line dump that includes each segment's own text.
 */
using System;

namespace com.renvonix.geometry 
{
    /// <summary>
    /// <CODE>HatchPattern</CODE> contains a collection of
    /// <CODE>HatchSegment</CODE>.<P>
    /// 
    /// <CODE>HatchPattern has its
    /// own <CODE>id</CODE> and  its own name
    /// that are internally unique.
    /// </summary>
    [Serializable]
    public class HatchPattern 
    {
        /// <summary>
        /// Starts as an empty array so an instance from the default constructor still supports
        /// addHatchSegment and size checks.
        /// </summary>
        private com.fenvovio.jgl.Sequence hatchSegments = new com.fenvovio.jgl.Array();
        private string id;
        private string name;
        public HatchPattern() 
        {
        }
        public HatchPattern(string name, string id, com.fenvovio.jgl.Sequence hatchSegments) 
        {
            this.name = name;
            this.id = id;
            // Stores the caller's sequence itself, so later changes through either reference are
            // seen by both.
            this.hatchSegments = hatchSegments;
        }
        public virtual void addHatchSegment(HatchSegment hatchSegment) 
        {
            hatchSegments.add(hatchSegment);
        }

        public virtual string getID() 
        {
            return this.id;
        }

        public virtual com.fenvovio.jgl.Sequence getHatchSegments() 
        {
            return this.hatchSegments;
        }

        public virtual double getSpacing() 
        {
            // Default returned when there are no segments; otherwise the first segment's deltaY is
            // used and later segments are ignored.
            double spacing = 0.125;

            if (hatchSegments.size() > 0)
            {
                HatchSegment hatchSegment = (HatchSegment)hatchSegments.at(0);
                spacing = hatchSegment.getDeltaY();
            }

            return spacing;
        }

        public virtual string getName() 
        {
            return this.name;
        }

        public virtual bool isEquivalentTo(HatchPattern that) 
        {
            bool result;
            // Segments are not compared. An id or name matches when both are null or when this
            // side's value equals the other's, so ids A and null differ either way round, while
            // two patterns with null ids and equal names are equivalent.
            if (this == that) {
                result = true;
            }
            else if (that == null) {
                result = false;
            } else if (this.id != null && !this.id.Equals(that.id)) {
                result = false;
            } else if (this.name != null && !this.name.Equals(that.name)) {
                result = false;
            } else if (this.id == null && that.id != null) {
                result = false;

            } else if (this.name == null && that.name != null) {
                result = false;
            } else {
                result = true;
            }
            return result;
        }

        public virtual void setHatchSegments(com.fenvovio.jgl.Sequence hatchSegments) 
        {
            this.hatchSegments = hatchSegments;
        }

        public virtual void setID(string id) 
        {
            this.id = id;
        }

        public virtual void setName(string name) 
        {
            this.name = name;
        }

        #region Java class Object

        #region Method ToString
        public override String ToString()
        {
            String description = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        
            // Each field goes on its own indented line with null shown as text; the begin and end
            // markers appear only for a non-empty list.
            description = new System.Text.StringBuilder(description).Append("\n").ToString();
            description = new System.Text.StringBuilder(description).Append("   .id   = ").Append(this.id ?? "null").Append("\n").ToString();
            description = new System.Text.StringBuilder(description).Append("   .name = ").Append(this.name ?? "null").Append("\n").ToString();
            description = new System.Text.StringBuilder(description).Append("   .hatchSegments.size() = ").Append(this.hatchSegments.size()).Append("\n").ToString();
            if (0 < this.hatchSegments.size()) 
            {
                description = new System.Text.StringBuilder(description).Append("   ---- BEGIN HatchPattern.hatchSegments ----\n").ToString();
            }
            for (int n = 0; n < this.hatchSegments.size(); n++) 
            {
                description = new System.Text.StringBuilder(description).Append("      ---hatchSegments[").Append(n).Append("] = ").ToString();
                // Segment text follows its index label directly; HatchSegment.ToString ends with a
                // newline, which separates the entries.
                description = new System.Text.StringBuilder(description).Append(this.hatchSegments.at(n).ToString()).ToString();
            }
            if (0 < this.hatchSegments.size()) {
                description = new System.Text.StringBuilder(description).Append("   ---- END   HatchPattern.hatchSegments ----\n").ToString();
            }
            return description;
        }
        #endregion

        #region Method MemberwiseClone
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
