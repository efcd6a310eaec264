/*
 * Records where and how one constraint symbol is drawn: the primitive and node index it attaches
 * to, the constraint and its key constraint, a placement parameter and zone, whether its normal is
 * flipped, and a type code. All values are set in the constructor and read through getters, and
 * cloning yields a shallow copy.
 */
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
		private double placementParameter;
		private int placementZone;
		private bool flipNormal;
		private int constraintType;
		/// <summary>
		/// Argument order differs from the field order: keyConstraint comes before constraint and
		/// flipNormal before placementZone, so callers must pass them in this order or the values
		/// are swapped.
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
			return this.constraint;
		}
		public virtual int getConstraintType()
		{
			return constraintType;
		}
		public virtual bool getIsNormalFlipped()
		{
			return flipNormal;
		}
		public virtual com.renvonix.constraint.IConstraint getKeyConstraint()
		{
			return keyConstraint;
		}
		public virtual int getNodeIndex()
		{
			return nodeIndex;
		}
		public virtual double getPlacementParameter()
		{
			return placementParameter;
		}
		public virtual int getPlacementZone()
		{
			return placementZone;
		}
		public virtual System.Object getPrimitive()
		{
			return primitive;
		}
		
		/* bridge */
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Goes through MemberwiseClone, so the clone shares the same primitive and constraint
		/// objects as the original.
		/// </summary>
		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}
