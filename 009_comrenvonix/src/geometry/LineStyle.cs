using System;

namespace com.renvonix.geometry
{
	/// <summary>
	/// Each LineStyle specifies how a line should actually appear
	/// in viewport space.  There is benefit to imposing the notion
	/// that every line has a LineStyle associated with it.
	/// 
	/// The LineStyle allows one to contemplate both the way
	/// an entity will appear in a primitive language and
	/// the final results with the goal of
	/// accomplishing the marriage of form and function.
	/// 
	/// This class is not fully implemented and does not
	/// deserve its present state of existance!
	/// </summary>
    [Serializable]
    public class LineStyle
    {

		/// <summary>
		/// The normal constructor for use when LinePatternDefinitions
		/// with complexity is the order of the day.
		/// </summary>
		public LineStyle(System.Int32 color,System.Double lineScale,
			System.Boolean isVisible,System.Double weight,LinePattern linePattern)
        {
            this.color = color;
            this.lineScale = lineScale;
            this.isVisible = isVisible;
            this.weight = weight;
			this.linePattern = linePattern;
        }

        /// <summary>
        /// The pattern is shared with lineStyle, not copied.
        /// </summary>
        public LineStyle(LineStyle lineStyle)
        {
			this.color = lineStyle.color;
			this.lineScale = lineStyle.lineScale;
			this.isVisible = lineStyle.isVisible;
			this.linePattern = lineStyle.linePattern; // May not work well
			this.weight = lineStyle.weight;
        }

        /// <summary>
        /// Defaults leave linePattern null; Equals, GetHashCode, ToString and getIsVisible allow
        /// for a null pattern.
        /// </summary>
        public LineStyle()
        {
			this.color = 0;
			this.lineScale = 1.0;
			this.isVisible = true;
			this.weight = 1.0;
			this.linePattern = null;
		}

		public override System.Boolean Equals(Object thatLineStyle)
		{
		    System.Boolean returnValue = false;


			if (thatLineStyle is LineStyle)
			{
				LineStyle lineStyle = (LineStyle) thatLineStyle;
				// Patterns are compared by name only, so two patterns with equal segments but
				// different names differ.
				if ( color == lineStyle.color && 
					 lineScale == lineStyle.lineScale && 
					 isVisible == lineStyle.isVisible && 
					 weight == lineStyle.weight &&
					 (linePattern == null ? lineStyle.linePattern == null :
					  lineStyle.linePattern != null && linePattern.getName().Equals(lineStyle.linePattern.getName())) )
				{
					returnValue = true;
				}
			}
			return returnValue;

		}

		public override System.String ToString()
		{
		    System.String returnValue =   "Visible " + isVisible + " Color: " + color 
			    		           +  "  linePatternName" +(getLinePattern() == null ? "" : getLinePattern().getName()); 
		    return returnValue;
		}

		public override System.Int32 GetHashCode()
		{
			// Scale and weight are truncated, so 1.2 and 1.9 hash the same.
			System.Int32 returnValue =   color + (int)(lineScale) + (int)(weight) 
				+ (linePattern == null ? 0 : linePattern.getName().GetHashCode());
		        
		    return returnValue;
		}


		public virtual System.Int32 getColor()
		{
			System.Int32 returnValue;
			returnValue = color;
			return returnValue;
		}

		public virtual ILinePattern getILinePattern()
		{
			ILinePattern returnValue;
			returnValue = linePattern;
			return returnValue;
		}

		/// <summary>
		/// A pattern with no drawn segments hides the line whatever isVisible says.
		/// </summary>
		public virtual System.Boolean getIsVisible()
		{
			System.Boolean returnValue;
			if (linePattern != null && linePattern.getIsVisible() == false)
			{
				returnValue = false;
			}
			else
			{
				returnValue = isVisible;
			}
			return returnValue;
		}

		public virtual System.Double getLineScale()
		{
			System.Double returnValue;
			returnValue = lineScale;
			return returnValue;
		}

		public virtual LinePattern getLinePattern()
		{
			LinePattern returnValue;
			returnValue = linePattern;
			return returnValue;
		}

		public virtual System.Double getWeight()
		{
			System.Double returnValue;
			returnValue = weight;
			return returnValue;
		}

		public virtual void setColor(System.Int32 color)
		{
			this.color = color;
		}

		public virtual void setLineScale(System.Double lineScale)
		{
			this.lineScale = lineScale;
		}

		public virtual void setLinePattern(LinePattern linePattern)
		{
			this.linePattern = linePattern;
		}

		public virtual void setIsVisible(System.Boolean isVisible)
		{
			this.isVisible = isVisible;
		}

		public virtual void setWeight(System.Double weight)
		{
			this.weight = weight;
		}


		public virtual Object MemberwiseClone()
		{
			base.MemberwiseClone();
			return base.MemberwiseClone();
		}

		private System.Boolean isVisible;
		private System.Double lineScale;
		private System.Double weight;
		private System.Int32 color;
		private LinePattern linePattern;
    
	}
}
