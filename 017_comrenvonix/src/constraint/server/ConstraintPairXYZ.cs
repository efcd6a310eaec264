/*
 * The base for XYZ constraints between two figures. Subclasses supply constrain, check, matches,
 * and the alignment, half-space, orientation, angle-axis and distance accessors. The help-data
 * members default to no-ops: getHelpData returns null, and fixing or unfixing returns false. The
 * two-argument setHelpData always forwards to the four-argument one. A static helper formats an
 * object as its short class name plus identity hash, and debugDump prints that.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.geometry;


namespace com.renvonix.constraint.server
{
	[JavaInterfaces("1;com/renvonix/constraint/IConstraintPairXYZ;")]	
	public abstract class ConstraintPairXYZ:ConstraintXYZ, IConstraintPairXYZ 

	{
		public abstract void constrain(IReferenceFigureXYZ figureA, IReferenceFigureXYZ figureB);
		
		public abstract void setAlignment(bool aligned);
		
		public abstract void setFirstHalfspace(int halfspace);
		
		public abstract void setSecondHalfspace(int halfspace);
		
		public abstract void setOrientation(int orientation);

        //setDistance() is defined in other classes because the params are different
        
		public abstract void setUnspecified();
		
		public abstract int check(IReferenceFigureXYZ p0, IReferenceFigureXYZ p1);

		public abstract com.renvonix.geometry.AngleUV getAngle();
		
		public abstract IReferenceFigureXYZ getAngleAxis();

		public abstract double getDistance();

		public abstract int getFirstHalfspace();
		
		public abstract int getOrientation();

		public abstract int getSecondHalfspace();
		
		public abstract bool isAligned();
		
		public abstract bool isAntiAligned();
		
		public abstract bool isUnspecified();
		
		public abstract override bool matches(IReferenceFigureXYZ p0, IReferenceFigureXYZ p1);

		public abstract override bool matches(IReferenceFigureXYZ p0);

		public abstract void setAngleAxis(IReferenceFigureXYZ p0);

		/// <summary>
		/// The default reports that nothing was fixed. unfixHelpParameter mirrors it by returning
		/// false.
		/// </summary>
		public virtual bool fixHelpParameter(IReferenceFigureXYZ refFigure)
		{
			bool result = false;
			return result;
		}

		public virtual object getHelpData(IReferenceFigureXYZ figure)
		{
			return null;
		}
		
		public virtual void setHelpPoints(IReferenceFigureXYZ figure, PointXYZ helper)
		{
			return ;
		}
		
		[JavaFlags(17)]
		public void setHelpData(IReferenceFigureXYZ refFigure, Object helpData)
		{
			// Passes null for the second figure and its data. Because this method is not virtual,
			// behaviour changes only by overriding the four-argument form, which returns
			// immediately by default.
			this.setHelpData(refFigure, helpData, null, null);
		}
		
		public virtual void setHelpData(IReferenceFigureXYZ refFigure1, Object helpData1, IReferenceFigureXYZ refFigure2, Object helpData2)
		{
			return ;
		}
		
		public virtual bool unfixHelpParameter(IReferenceFigureXYZ refFigure)
		{
			bool result = false;
			return result;
		}
		
		public static String getShortClassNameAndHash(Object obj)
		{
			String className;
			int lastDot;
			String shortName;
			String result;
			// A null argument yields the text null rather than throwing.
			if (obj == null)
			{
				result = "null";
			}
			else
			{
				className = ObjectImpl.getClass(obj).getName();
				// For a class named a.b.Foo, lastDot is 3 and the substring from 4 to the end is
				// Foo. A name with no dot gives lastDot -1, so the substring starts at 0 and keeps
				// the whole name.
				lastDot = StringImpl.lastIndexOf(className, ".");
				shortName = StringImpl.substring(className, lastDot + 1, StringImpl.length(className));
				// identityHashCode ignores any overridden hash code, giving output such as Foo :
				// 12345.
				result = new java.lang.StringBuffer().append(shortName).append(" : ").append(java.lang.System.identityHashCode(obj)).ToString();
			}
			return result;
		}
		
		public virtual void  debugDump(String offsetPrefix)
		{
			// Writes offsetPrefix, followed by this object's short class name and identity hash,
			// as one line on standard output.
			java.lang.System.@out.println(new java.lang.StringBuffer().append(offsetPrefix).append(ConstraintPairXYZ.getShortClassNameAndHash(this)).ToString());
		}

        public ConstraintPairXYZ()
		{
		}
	}
}
