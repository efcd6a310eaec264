/*
 * The base for UV constraints between two figures. Subclasses implement constrain, check and both
 * matches forms. The help-data and help-parameter members have defaults: getHelpData returns null,
 * and fixing or unfixing returns false.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.geometry;
using com.renvonix.utils;


namespace com.renvonix.constraint.server
{
	[JavaInterfaces("1;com/renvonix/constraint/IConstraintPairUV;")]	
	public abstract class ConstraintPairUV:ConstraintUV, IConstraintPairUV 

	{
		public abstract void  constrain(ReferenceFigureUV geometryA, ReferenceFigureUV geometryB);
		
		public abstract int  check(IReferenceFigureUV p0, IReferenceFigureUV p1);

		public abstract override bool  matches(IReferenceFigureUV p0, IReferenceFigureUV p1);

		public abstract override bool  matches(IReferenceFigureUV p0);

		public virtual bool  fixHelpParameter(IReferenceFigureUV refFigure)
		{
			bool result = false;
			return result;
		}
		
		public virtual object  getHelpData(IReferenceFigureUV figure)
		{
			return null;
		}
		
		[JavaFlags(17)]
		public void  setHelpData(ReferenceFigureUV refFigure, Object helpData)
		{
			// A non-virtual shortcut that passes nulls for the second figure and its data.
			// Subclasses change help-data handling by overriding the four-argument form, whose
			// default body does nothing.
			this.setHelpData(refFigure, helpData, null, null);
		}
		
		public virtual void  setHelpData(ReferenceFigureUV refFigure1, Object helpData1, ReferenceFigureUV refFigure2, Object helpData2)
		{
		}
		
		public virtual bool  unfixHelpParameter(IReferenceFigureUV refFigure)
		{
			bool result = false;
			return result;
		}

        public ConstraintPairUV()
		{
		}
	}
}
