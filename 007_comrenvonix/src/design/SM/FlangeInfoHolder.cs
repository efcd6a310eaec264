/*
 * Holds the settings of one sheet-metal flange (start point, bend angle in radians, bend radius,
 * leg length, alignment and length-type codes, and bend-direction flags) and derives bend geometry
 * from them. The angle is stored as raw radians and wrapped into AngleUV on every read, and
 * getSignedAngle negates it when reverseBend is set. setRadius marks the radius as overridden
 * until cancelOverride clears that flag. Flanges form a tree through attachFlange, and
 * getAttachedFlanges returns either a shallow copy of the direct children or a depth-first list of
 * the whole subtree.
 */
namespace com.renvonix.design.SM
{
	
	public class FlangeInfoHolder
	{
		private System.String name;
		private com.renvonix.topology.IEdge edge;
		private com.renvonix.geometry.PointXYZ startPoint;
		/// <summary>
		/// Bend angle in radians. getAngle, the unfold and K-factor math and both offset and length
		/// formulas all read it in radians.
		/// </summary>
		private double angle;
		private double radius;
		private double legLength;
		/// <summary>
		/// Alignment code read by computeBendOffset: 0 is outside, 1 is inside and 3 is line. Any
		/// other value gives an offset of 0.
		/// </summary>
		private int alignment;
		/// <summary>
		/// Length-type code read by computeEffectiveLength: 0 measures to tangency and 1 to
		/// intersection. Any other value is taken as measured to the corner.
		/// </summary>
		private int lengthType;
		private bool bendOnly;
		private bool reverseBend;
		/// <summary>
		/// Only setRadius sets this flag and only cancelOverride clears it. The radius passed to
		/// the constructor does not count as an override.
		/// </summary>
		private bool overrideRadius;
		/// <summary>
		/// Created lazily by the first attachFlange call, so it stays null for a flange with no
		/// children.
		/// </summary>
		private com.fenvovio.jgl.Sequence attachedFlanges;
		private bool editable;
		
		public FlangeInfoHolder(com.renvonix.geometry.PointXYZ startPoint, double radius, double angle, double legLength, int alignment, int lengthType, bool bendOnly, bool reverseBend):base()
		{
			
			overrideRadius = false;
			editable = true;
			
			this.startPoint = startPoint;
			this.radius = radius;
			this.angle = angle;
			this.legLength = legLength;
			this.alignment = alignment;
			this.lengthType = lengthType;
			this.bendOnly = bendOnly;
			this.reverseBend = reverseBend;
		}
		public virtual void  setName(System.String name)
		{
			this.name = name;
		}
		public virtual void  setEdge(com.renvonix.topology.IEdge edge)
		{
			this.edge = edge;
		}
		public virtual com.renvonix.geometry.PointXYZ getStart()
		{
			return startPoint;
		}
		public virtual System.String getName()
		{
			return name;
		}
		public virtual com.renvonix.topology.IEdge getEdge()
		{
			return edge;
		}
		public virtual com.renvonix.geometry.AngleUV getAngle()
		{
			return com.renvonix.geometry.AngleUV.fromRadians(angle);
		}

		public virtual com.renvonix.geometry.AngleUV getSignedAngle()
		{
			// reverseBend only flips the sign. For example, an angle of 1.2 rad comes back as -1.2
			// rad.
			return com.renvonix.geometry.AngleUV.fromRadians(!reverseBend ? angle : - angle);
		}
		
		public virtual java.lang.Double getLength()
		{
			return new java.lang.Double(legLength);
		}
		public virtual int getLengthType()
		{
			return lengthType;
		}
		public virtual int getAlignment()
		{
			return alignment;
		}
		
		public virtual bool getBendOnly()
		{
			return bendOnly;
		}
		
		public virtual bool getReverseBend()
		{
			return reverseBend;
		}
		
		public virtual double getRadius()
		{
			return radius;
		}
		
		public virtual bool getOverrideRadius()
		{
			return overrideRadius;
		}
		public virtual bool isEditable()
		{
			return editable;
		}
		/// <summary>
		/// Every call marks the radius as overridden, even when the new value equals the current
		/// one.
		/// </summary>
		public virtual void  setRadius(double radius)
		{
			this.radius = radius;
			overrideRadius = true;
		}
		
		/// <summary>
		/// Clears only the flag. The radius stored by setRadius stays in place.
		/// </summary>
		public virtual void  cancelOverride()
		{
			overrideRadius = false;
		}
		
		public virtual void  setLength(double length)
		{
            legLength = length;
		}
		public virtual void  setLengthType(int lengthType)
		{
			this.lengthType = lengthType;
		}
		public virtual void  setAlignment(int alignment)
		{
			this.alignment = alignment;
		}
		
		public virtual void  setBendOnly(bool value)
		{
			bendOnly = value;
		}
		public virtual void  setIsEditable(bool value)
		{
			editable = value;
		}
		
		public virtual double calculateUnfoldLenth(double kFactor, double thickness)
		{
			double unfoldLength = 0.0;
			// Arc length along the neutral axis, (k*t + r)*angle. For k 0.5, t 2, r 3 and angle
			// pi/2 this gives (1 + 3)*1.5708, about 6.283.
			unfoldLength = (kFactor * thickness + getRadius()) * getAngle().getRadians();
			
			return unfoldLength;
		}
		
		public virtual double calculateKFactor(double unfoldLength, double thickness)
		{
			double kFactor = 0.0;
			double temp = 0.0;
			
			// Inverse of calculateUnfoldLenth: dividing by the angle gives the neutral radius,
			// from which r is subtracted before dividing by t. With 6.283, angle pi/2, r 3 and t 2
			// this returns 0.5. A zero angle or zero thickness yields an infinite or NaN result.
			temp = unfoldLength / getAngle().getRadians();
			kFactor = (temp - getRadius()) / thickness;
			
			return kFactor;
		}
		
		public virtual double computeBendOffset(double thickness)
		{
			double computedOffset = 0.0;
			
			// Outside.
			if (this.alignment == 0)
			{
				double x;
				double y;
				x = System.Math.Tan(System.Math.PI - this.angle);
				y = System.Math.Tan(this.angle / 2.0);
				// Outside offset is (r + t)*tan(angle/2). For r 3, t 2 and angle pi/2 this is 5*1
				// = 5.
				computedOffset = (this.radius + thickness) * y;
			}
			// Line.
			else if (this.alignment == 3)
			{
				double x;
				double y;
				x = System.Math.Tan(System.Math.PI - this.angle);
				y = System.Math.Tan(this.angle / 2.0);
				// Line alignment subtracts t/tan(pi - angle) from the outside offset. At angle
				// pi/3, tan(2pi/3) is about -1.732, so with r 3 and t 2 the result is 2.887 +
				// 1.155, about 4.04.
				computedOffset = (this.radius + thickness) * y - thickness / x;
			}
			// Inside.
			else if (this.alignment == 1)
			{
				double x;
				x = System.Math.Tan(this.angle / 2.0);
				// Inside offset uses only the bend radius, r*tan(angle/2). That is 3 for r 3 at
				// angle pi/2.
				computedOffset = this.radius * x;
			}
			
			// Alignment codes other than 0, 1 and 3 fall through with 0.
			return computedOffset;
		}
		
		public virtual double computeEffectiveLength(double thickness)
		{
			double effectiveLength = 0.0;
			double value = this.getLength().doubleValue();

            //if the leg length is 0 or less, return 0 as the effective length;
            if (value <= 0d)
            {
                return 0d;
            }

            // Distance to intersection.
            if (this.lengthType == 1)
            {
                double x;
                x = System.Math.Tan(this.angle / 2.0);
                // Subtracts the outside setback (r + t)*tan(angle/2). Leg 10, r 3, t 2 and angle
                // pi/2 give 10 - 5 = 5. The result goes negative when the setback exceeds the leg.
                effectiveLength = value - (this.radius + thickness) * x;
            }
            // Distance to tangency.
            else if (this.lengthType == 0)
            {
                double x;
                x = System.Math.Tan(this.angle / 2.0);
                // Subtracts only r*tan(angle/2), so the same example gives 10 - 3 = 7.
                effectiveLength = value - this.radius * x;
            }
            // Distance to corner.
            else
            {
                effectiveLength = value;
            }
			return effectiveLength;
		}
		
		/// <summary>
		/// There is no duplicate check, so attaching the same flange twice lists it twice.
		/// </summary>
		public virtual void  attachFlange(FlangeInfoHolder flange)
		{
			if (this.attachedFlanges == null)
			{
				attachedFlanges = new com.fenvovio.jgl.Array();
			}
			attachedFlanges.add(flange);
		}
		
		/// <summary>
		/// Returns null, not an empty sequence, when nothing was ever attached. The non-recursive
		/// form returns a shallow copy of the direct-children list.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getAttachedFlanges(bool recursive)
		{
			if (this.attachedFlanges == null)
				return null;
			else if (!recursive)
				return (com.fenvovio.jgl.Sequence) this.attachedFlanges.MemberwiseClone();
			else
			{
				// Pre-order walk: each child is added, then its whole subtree is appended after it
				// before the next sibling is visited.
				com.fenvovio.jgl.Sequence results = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.ForwardIterator it = this.attachedFlanges.start();
				while (!it.atEnd())
				{
					FlangeInfoHolder flange = (FlangeInfoHolder)it.nextElement();
					results.add(flange);
					com.fenvovio.jgl.Sequence children = flange.getAttachedFlanges(true);
					if (children != null)
					{
						com.fenvovio.jgl.algorithms.Copying.copy(children, results);
					}
				}
				return results;
			}
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override System.String ToString()
		{
			return base.ToString();
		}
	}
}
