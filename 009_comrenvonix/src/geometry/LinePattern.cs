using System;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.geometry
{
	/// <summary>
	/// Each LinePattern blueprints the appearance of a Line at display time.
	/// Specifically how the line should look as it passes through space
	/// is the subject of a LinePattern's attention.
	/// 
	/// The key notion is that a Sequence of LengthSegment objects specifies the
	/// collection of line segments that ... the totality of which
	/// shall be the considered the energy level of intent of the Line being
	/// represented.
	/// </summary>
    [Serializable]
    public partial class LinePattern : ILinePattern, ICloneable
    {
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }


        // // //
        //
        // static (class member)  fields
        //

        public const System.String CONTINUOUS_STRING = "CONTINUOUS";
        public const System.String CENTER_STRING = "CENTER";
        public const System.String DASHED_STRING = "DASHED";
        public const System.String HIDDEN_STRING = "HIDDEN";
        public const System.String PHANTOM_STRING = "PHANTOM";

        /// <summary>
        /// Ids follow the order of getDefaultLinePatterns, so CONTINUOUS_ID 0 matches the first
        /// name and PHANTOM_ID 4 the last.
        /// </summary>
        public const System.Int32 CONTINUOUS_ID = (0);
        public const System.Int32 CENTER_ID = (CONTINUOUS_ID + 1);
        public const System.Int32 DASHED_ID = (CENTER_ID + 1);
        public const System.Int32 HIDDEN_ID = (DASHED_ID + 1);
        public const System.Int32 PHANTOM_ID = (HIDDEN_ID + 1);

        //
        //  END of static  fields
        //




        public static LinePattern  newLinePattern()
        {
		    return new LinePattern();
		}

		public static com.fenvovio.jgl.Sequence getDefaultLinePatterns()
		{
		    com.fenvovio.jgl.Sequence returnValue = new Array();
		    returnValue.add( CONTINUOUS_STRING );
		    returnValue.add( CENTER_STRING );
		    returnValue.add( DASHED_STRING );
		    returnValue.add( HIDDEN_STRING );
		    returnValue.add( PHANTOM_STRING );
		    return returnValue;
		}

		public virtual void addLengthSegment(LengthSegment lengthSegment)
		{
			lengthSegments.add(lengthSegment);
		}

        /// <summary>
        /// Only segment lengths are compared, in order; id and name are ignored.
        /// </summary>
        public override bool Equals(System.Object @object)
        {
            if (!(@object is LinePattern))
                return false;

            LinePattern lp = (LinePattern) @object;

            System.Int32 length = lengthSegments.size();
            if (length != lp.lengthSegments.size())
            {
                return false;
			}
            for (System.Int32 i = 0; i < length; i++)
            {
                if (((LengthSegment) lengthSegments.at(i))
					.getLength() 
					!= ((LengthSegment) lp.lengthSegments.at(i)).getLength())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The copy shares the segment sequence, so adding a segment to either pattern changes
        /// both.
        /// </summary>
        public virtual System.Object MemberwiseClone()
        {
            LinePattern linePattern = new LinePattern();
            linePattern.id = id;
            linePattern.name = name;
            linePattern.lengthSegments =
                lengthSegments; // Want a shallow copy
            return linePattern;
        }
        
		/// <summary>
        /// Calculates which LengthSegment the passed in length is on and then
        /// returns the index of that segment.
        /// </summary>
        /// <param name="length">the passed in length to query about </param>
        /// <param name="scaleFactor">a value to multiply the length segments by before evaluation</param>
        /// <returns>the integer index to the LengthSegment parameter in our collection;
        /// identifying which LengthSegment length interval this passed-in
        /// length fell into.</returns>
        public virtual System.Int32 getEndSegment(System.Double length, System.Double scaleFactor)
        {
            // Lengths past one full pattern wrap around. With segments 2 and -1 at scale 2 the
            // pattern is 6, so 7 becomes 1.
            System.Double patternLength = scaleFactor * getPatternLength();
            // With no segments the pattern length is 0 and the loop never runs, so the result is
            // 0.
            if (length > patternLength)
            {
                length %= patternLength;
            }
            System.Double currentLength = 0;			// Length variable
            System.Int32 index = 0;					// Number of segments
            com.fenvovio.jgl.ForwardIterator segments = lengthSegments.start();
            while (!segments.atEnd())
            {
                LengthSegment segment = (LengthSegment) segments.nextElement();
                System.Double segmentLength = scaleFactor * segment.getLength();
                // Gaps count by their size, so a negative segment still moves along the line.
                currentLength += Math.Abs(segmentLength);
                if (currentLength > length)
                {
                    break;
                }
                // If length reaches the end of the pattern, the index equals the segment count.
                index++;
            }
            return index;
        }

        /// <summary>
        /// Calculates how far into its LengthSegment the passed in length falls.
        /// </summary>
        /// <param name="length">    pass in currentLength </param>
        /// <param name="scaleFactor">a value to multiply the length segments by before evaluation</param>
        /// <returns>the fraction of the LengthSegment that overlaps the "length"</returns>
        public virtual System.Double getEndSegmentPercentage(System.Double length, System.Double scaleFactor)
        {
            // Stays 0 when there are no segments or length lands exactly at the pattern end.
            System.Double percentage = 0;	// Percentage part of the pattern length
            System.Double patternLength = scaleFactor * getPatternLength();
            if (length > patternLength)
            {
                length %= patternLength;
            }
            System.Double currentLength = 0;			// Length variable
            com.fenvovio.jgl.ForwardIterator segments = lengthSegments.start();
            while (!segments.atEnd())
            {
                LengthSegment segment = (LengthSegment) segments.nextElement();
                System.Double segmentLength = scaleFactor * segment.getLength();
                currentLength += Math.Abs(segmentLength);
                if (currentLength > length)
                {
                    // Fraction already covered of the segment holding length. With segments 2 and
                    // -1 at scale 2 and length 5, the sum reaches 6 in the gap of 2, giving 1 -
                    // 1/2 = 0.5.
                    percentage = 1.0 - ((currentLength - length) / Math.Abs(segmentLength)
						);
                    break;
                }
            }
            return percentage;
        }

        public virtual System.String getID()
        {
            return id;
        }


        /// <summary>
        /// An empty pattern is not continuous; any negative segment makes a gap.
        /// </summary>
        public virtual System.Boolean getIsContinuous()
        {
			System.Boolean returnValue;
            if (lengthSegments.size() < 1)
                returnValue = false;
			else
			{
				returnValue = true;
				com.fenvovio.jgl.ForwardIterator lengthSegmentItr 
					= lengthSegments.start();
				while (!lengthSegmentItr.atEnd())
				{
					LengthSegment section 
						= (LengthSegment) (lengthSegmentItr.nextElement());
					if (section.getLength() < 0.0)
					{
						returnValue = false;
						break;
					}			
				}
			}
            return returnValue;
        }


        /// <summary>
        /// True when at least one segment is drawn (non-negative); all-gap or empty patterns are
        /// invisible.
        /// </summary>
        public virtual System.Boolean getIsVisible()
        {
			System.Boolean returnValue;
            if (lengthSegments.size() < 1)
                returnValue = false;
			else
			{
				returnValue = false;
				com.fenvovio.jgl.ForwardIterator lengthSegmentItr 
					= lengthSegments.start();
				while (!lengthSegmentItr.atEnd())
				{
					LengthSegment section 
						= (LengthSegment) (lengthSegmentItr.nextElement());
					if (section.getLength() >= 0.0)
					{
						returnValue = true;
						break;
					}			
				}
			}
            return returnValue;
        }


        /// <summary>
        /// Returns the live sequence; segments added through it change this pattern.
        /// </summary>
        public virtual com.fenvovio.jgl.Sequence  getLengthSegments()
        {
            return lengthSegments;
        }

        public virtual System.String getName()
        {
            return name;
        }
        
		/// <summary>
		/// Sum of absolute lengths, so gaps add to the period.
		/// </summary>
		public virtual System.Double getPatternLength()
        {
            System.Double length = 0.0;
            com.fenvovio.jgl.ForwardIterator segments = lengthSegments.start();
            while (!segments.atEnd())
            {
                LengthSegment segment = (LengthSegment) segments.nextElement();
                length += Math.Abs(segment.getLength());
            }
            return length;
        }

        /// <summary>
        /// GetHashCode returns it too, so patterns that Equals finds equal hash alike. Lengths are
        /// scaled by 100 and truncated, so 0.004 adds nothing.
        /// </summary>
        public virtual System.Int32 getHashCode()
        {
            System.Int32 hashCodeSum = 0;
            com.fenvovio.jgl.ForwardIterator segments = lengthSegments.start();
            while (!segments.atEnd())
            {
                hashCodeSum 
					+= (int)(((LengthSegment) 
					segments.nextElement()).getLength() * 100.0 );

            }
            return hashCodeSum;
        }

        public override System.Int32 GetHashCode()
        {
            return getHashCode();
        }

        public virtual void  setID(System.String id)
        {
            this.id = id;
        }

        public virtual void  setName(System.String name)
        {
            this.name = name;
        }

        public override System.String ToString()
        {
            System.String returnValue = GetType().FullName + "@" + GetHashCode().ToString("x");
            returnValue += "\n";
            returnValue += "             .id                    = " + id + "\n";
            returnValue += "             .name                  = " 
				+ name + "\n";
            returnValue += "             .lengthSegments.size() = " 
				+ lengthSegments.size() + "\n";
            if (lengthSegments.size() > 0)
            {
                returnValue += "             ---- BEGIN LinePattern.lengthSegments ----\n";
            }
            for (System.Int32 i = 0; i < lengthSegments.size(); i++)
            {
                returnValue += "                  lengthSegments[" + i
					+ "].length = " 
					+ ((LengthSegment) lengthSegments.at(i)).getLength() 
					+ "\n";
            }
            if (lengthSegments.size() > 0)
            {
                returnValue += "             ---- END   LinePattern.lengthSegments ----\n";
            }
            return returnValue;
        }


        public LinePattern()
        {
            lengthSegments = new Array();
        }

        private com.fenvovio.jgl.Sequence lengthSegments;
        private System.String id;
        private System.String name;
    }
}
