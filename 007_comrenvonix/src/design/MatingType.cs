using System;
using com.ms.vjsharp.cor;
namespace com.renvonix.design
{
	
	/// <summary>
	/// MatingType defines the mate operation to connect two components together.
	/// There are a number of different mate types, and each type has an array of options.
	/// These options are information that is used to constrain components during
	/// the mate operation.  Most of the options are boolean options, although both
	/// Distance and Angle mating types have numeric types.
	/// <p>
	/// Popular examples used here descibe concentric relationships and mate actions:
	/// <UL>
	/// <p>
	/// <LI>ALIGNED, ALIGNED</LI> -  An example of a concentric mate with no additional restrictions.
	/// <p>
	/// <LI>ALIGNED, PLANAR, ALIGN_FACE_CENTERS</LI> - An example of a concentric mate of
	///     a cylinder and a hole.  This has the largest number of restrictions for concentric.
	/// <p>
	/// <LI>MatingType.DISTANCE, 0, false/LI> - Used when a distance mate is set to 0, so that the
	///     mate type represents no distance.
	/// </p>
	/// The mate is flippable if you can select the FLIP arrows that accompany the mate for each
	/// entity selected.
	/// </UL>
	/// </summary>
	[JavaInterfaces("1;com/renvonix/design/IRenvonixMatingsConstants;")]
	public abstract class MatingType : IRenvonixMatingsConstants
	{
		public MatingType()
		{
		}
		/// <summary>
		/// Omitting the tangent flag stores -1. The two-argument form also defaults DCM alignment
		/// to true.
		/// </summary>
		public MatingType(System.Int32 type, double value, bool dcmAligned) : this(type, value, - 1, dcmAligned)
		{
		}
		public MatingType(System.Int32 type, double value) : this(type, value, - 1, true)
		{
		}
		
		public MatingType(System.Int32 type, double value, System.Int32 tangentFlag, bool DCMAligned)
		{
			
            this.type = type;
			this.value = value;
			this.tangentFlag = tangentFlag;
			this.DCMDimensionAlign = DCMAligned;
		}
		
		[JavaFlags(4)]
		
        public System.Int32 type;
		[JavaFlags(4)]
		
        public double value;
		[JavaFlags(4)]
		
        public System.Int32 tangentFlag;
		[JavaFlags(4)]
		
        public bool DCMDimensionAlign;
		virtual public System.Int32 getType()
		{
			return type;
		}
		virtual public void  setType(System.Int32 newType, System.Int32 tangentFlag)
		{
			type = newType;
			this.tangentFlag = tangentFlag;
		}
		virtual public void  setOffset(double newOffset)
		{
			value = newOffset;
		}
		virtual public void  setTangentFlag(System.Int32 newTangentFlag)
		{
			tangentFlag = newTangentFlag;
		}
		/// <summary>
		/// Only types 4, 1 and 16 count as having an offset, and only when the value is strictly
		/// positive, so a zero distance reports no offset.
		/// </summary>
		virtual public bool hasOffset()
		{
			return (value > 0) && ((type == 4) || (type == 1) || (type == 16));
		}
		/// <summary>
		/// Only type 8 counts as having an angle, and only with a positive value.
		/// </summary>
		virtual public bool hasAngle()
		{
			bool hasAngle = false;
			if ((value > 0) && (type == 8))
				hasAngle = true;
			return hasAngle;
		}
		/// <summary>
		/// The angle and the offset share one field; which one it means depends on the type.
		/// </summary>
		virtual public double getAngle()
		{
			return value;
		}
		virtual public double getOffset()
		{
			return value;
		}
		virtual public System.Int32 getTangentFlag()
		{
			return tangentFlag;
		}
		public virtual bool getDCMDimensionAlign()
		{
			return this.DCMDimensionAlign;
		}
		
		[JavaFlags(4)]
		
        public System.String hint;
		virtual public System.String getHint()
		{
			return this.hint;
		}
		virtual public void  setHint(System.String newHint)
		{
			this.hint = newHint;
		}
		/// <summary>
		/// The base version ignores both arguments and clears the hint to an empty string.
		/// </summary>
		virtual public void  updateHint(System.Object first, System.Object second)
		{
			setHint("");
		}

		/// <summary>
		/// Flip this mating type if possible keeping the location constant (Allow for movement of
		/// the first or second or both depending upon the mating type.</summary>
        /// <param name="first">GeometryDefinition | Component - first component/geometry in the mate, can be null.</param>
        /// <param name="second">GeometryDefinition | Component - second component/geometry in the mate, can be null.</param>
		public abstract MatingType flip(System.Object first, System.Object second);

        /// <summary>
        /// Returns whether this mating type is flippable
        /// </summary>
        /// <param name="first">GeometryDefinition | Component - first component/geometry in the mate, can be null.</param>
        /// <param name="second">GeometryDefinition | Component - second component/geometry in the mate, can be null.</param>
		public abstract bool flippable(System.Object first, System.Object second);
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			System.Object clone;
			clone = base.MemberwiseClone();
			return clone;
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			
			System.String result;
			result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return result;
		}
	}
}
