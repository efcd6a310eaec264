namespace com.renvonix.engineering
{
	
	/// <summary> Title:        ConstraintSymbol
	/// 
	/// </summary>
	[System.Serializable]
	public partial class ConstraintSymbol : System.ICloneable
	{
		private System.Object primitive;
		private int nodeIndex;
		private com.renvonix.constraint.IConstraint constraint;
		private com.renvonix.constraint.IConstraint keyConstraint;
		/// <summary>
		/// Stored as given; no range is checked here.
		/// </summary>
		private double placementParameter;
		private int placementZone;
		private bool flipNormal;
		private int constraintType;
		/// <summary>
		/// The argument order differs from the field order: keyConstraint comes before constraint,
		/// and flipNormal before placementZone, so callers must match this signature exactly.
		/// </summary>
		public ConstraintSymbol(System.Object primitive, int nodeIndex, com.renvonix.constraint.IConstraint keyConstraint, com.renvonix.constraint.IConstraint constraint, double placementParameter, bool flipNormal, int placementZone, int constraintType)
		{
			this.primitive = primitive;
			this.nodeIndex = nodeIndex;
			this.constraint = constraint;
			this.keyConstraint = keyConstraint;
			this.placementParameter = placementParameter;
			this.placementZone = placementZone;
			this.flipNormal = flipNormal;
			this.constraintType = constraintType;
		}
		public virtual com.renvonix.constraint.IConstraint getConstraint()
		{
			com.renvonix.constraint.IConstraint value = this.constraint;
			return value;
		}
		public virtual int getConstraintType()
		{
			int value = constraintType;
			return value;
		}
		public virtual bool getIsNormalFlipped()
		{
			bool value = flipNormal;
			return value;
		}
		public virtual com.renvonix.constraint.IConstraint getKeyConstraint()
		{
			com.renvonix.constraint.IConstraint value = keyConstraint;
			return value;
		}
		public virtual int getNodeIndex()
		{
			int value = nodeIndex;
			return value;
		}
		public virtual double getPlacementParameter()
		{
			double value = placementParameter;
			return value;
		}
		public virtual int getPlacementZone()
		{
			int value = placementZone;
			return value;
		}
		public virtual System.Object getPrimitive()
		{
			System.Object value = primitive;
			return value;
		}
		
		/* bridge */
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(((object)(this)));
			System.Object clone = base.MemberwiseClone();
			return clone;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}
