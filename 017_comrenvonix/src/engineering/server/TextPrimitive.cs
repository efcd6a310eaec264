/*
 * Wraps a text figure as a block primitive whose angle, line spacing and character height come
 * from three parameters. It claims ownership of each parameter that has no owner yet.
 * resetCachedData copies those parameter values and the location point into the TextFigureUV, and
 * the figure reflects parameter edits only after it runs. getAuxilaryPoints derives the rotated
 * corners and centre of the display extent, and getReferenceFiguresData offsets them by the
 * location to find matching reference points. Parameter change and removal notices go to the block
 * definition's owner, which setDefinition must supply first; remove releases the parameters and
 * returns a restorer that gives ownership back.
 */
using System;
using java.util;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;
using HashMap = com.fenvovio.jgl.HashMap;

namespace com.renvonix.engineering.server
{
	 
	public class TextPrimitive : BlockPrimitive, ITextPrimitive, com.renvonix.parametrics.IParameterOwner, IMultipleRefPointUser, IComplexFigurePrimitive, com.renvonix.utils.ICopyable
	{
		private TextFigureUV textFigure;
		/// <summary>
		/// Owned by this primitive. Its point is both the translation applied in resetCachedData
		/// and the offset added to auxiliary points.
		/// </summary>
		private OwnedPointHolderUV textLocationPoint;
		private DoubleParameter lineSpacingParam;
		private DoubleParameter charHeightParam;
		private AngleParameter textAngleParam;
		/// <summary>
		/// Not serialized, so it is null after deserialization until setDefinition runs.
		/// onParameterChanging and onParameterRemoved dereference it without a check.
		/// </summary>
		[NonSerialized]
		private BlockDefinition definition;
		
		/// <summary>
		/// The interface arguments are cast to the concrete AngleParameter and DoubleParameter
		/// types, so other implementations throw InvalidCastException. A parameter that already has
		/// an owner keeps it.
		/// </summary>
		public TextPrimitive(TextFigureUV targetTextFigure, com.renvonix.parametrics.IAngleParameter targetTextAngle, com.renvonix.parametrics.IDoubleParameter targetLineSpacing, com.renvonix.parametrics.IDoubleParameter targetCharHeight, EntityHeaderProperties headerProperties):base(targetTextFigure, headerProperties)
		{
			this.textFigure = targetTextFigure;
			this.textLocationPoint = new OwnedPointHolderUV(this);
			this.textAngleParam = (AngleParameter) targetTextAngle;
			this.lineSpacingParam = (DoubleParameter) targetLineSpacing;
			this.charHeightParam = (DoubleParameter) targetCharHeight;
			if (textAngleParam.getOwner() == null)
				textAngleParam.setOwner(this);
			if (lineSpacingParam.getOwner() == null)
				lineSpacingParam.setOwner(this);
			if (charHeightParam.getOwner() == null)
				charHeightParam.setOwner(this);
		}
		/// <summary>
		/// Copies the figure and header properties but passes the same three parameter objects.
		/// Because those parameters already have an owner, the copy's constructor leaves their
		/// current owner in place.
		/// </summary>
		override public IBlockPrimitive getTransformedCopy(TransformUV transform)
		{
			TextFigureUV newTextFigure = new TextFigureUV(textFigure);
			EntityHeaderProperties newHeaderProperties = getHeaderProperties().copy();
			return new TextPrimitive(newTextFigure, textAngleParam, lineSpacingParam, charHeightParam, newHeaderProperties);
		}
		public virtual bool canCutorCopy()
		{
			bool canCutorCopy_Renamed_Field;
			canCutorCopy_Renamed_Field = false;
			return canCutorCopy_Renamed_Field;
		}
		public virtual IAngleParameter getTextAngleParam()
		{
			IAngleParameter getTextAngleParam_Renamed_Field;
			getTextAngleParam_Renamed_Field = textAngleParam;
			return getTextAngleParam_Renamed_Field;
		}
		public virtual IDoubleParameter getCharHeightParam()
		{
			IDoubleParameter getCharHeightParam_Renamed_Field;
			getCharHeightParam_Renamed_Field = charHeightParam;
			return getCharHeightParam_Renamed_Field;
		}
		public virtual IDoubleParameter getLineSpacingParam()
		{
			IDoubleParameter getLineSpacingParam_Renamed_Field;
			getLineSpacingParam_Renamed_Field = lineSpacingParam;
			return getLineSpacingParam_Renamed_Field;
		}
		public virtual TextFigureUV getTextFigure()
		{
			TextFigureUV getTextFigure_Renamed_Field;
			getTextFigure_Renamed_Field = textFigure;
			return getTextFigure_Renamed_Field;
		}
		/// <summary>
		/// Passes -1 as the loop ID seed, where getToolbodyFiguresWithLoopIds passes the caller's
		/// seed. The primitive's ID, as a string, tags the glyph figures.
		/// </summary>
		public virtual void  getToolbodyFigures(Array toolbodyFigures)
		{
			System.String textIDString = System.Convert.ToString(getID());
			textFigure.getPositionedGlyphFigures(toolbodyFigures, textIDString, - 1);
		}
		public virtual void  getToolbodyFiguresWithLoopIds(Array toolbodyFigureLoopIdPairs, int loopIdSeed)
		{
			System.String textIDString = System.Convert.ToString(getID());
			textFigure.getPositionedGlyphFigures(toolbodyFigureLoopIdPairs, textIDString, loopIdSeed);
		}
		public virtual FigureUV getDisplayFigure()
		{
			FigureUV getDisplayFigure_Renamed_Field;
			getDisplayFigure_Renamed_Field = textFigure.getDisplayFigure();
			return getDisplayFigure_Renamed_Field;
		}
		public virtual PointUV getTextLocationPoint()
		{
			PointUV getTextLocationPoint_Renamed_Field;
			getTextLocationPoint_Renamed_Field = textLocationPoint.getPoint();
			return getTextLocationPoint_Renamed_Field;
		}
		public virtual IPointHolderUV getLocationPointHolder()
		{
			IPointHolderUV getLocationPointHolder_Renamed_Field;
			getLocationPointHolder_Renamed_Field = textLocationPoint;
			return getLocationPointHolder_Renamed_Field;
		}
		/// <summary>
		/// Each key is Pair(0, idx). The corners take indexes 0 to n-1, and the centre takes n,
		/// because idx equals corners.Length after the loop. With four corners the keys are (0,0)
		/// to (0,3) for the corners and (0,4) for the centre. The rotation uses only the text angle
		/// and adds no translation.
		/// </summary>
		public virtual HashMap getAuxilaryPoints()
		{
			HashMap getAuxilaryPoints_Renamed_Field;
			ExtentUV extent = textFigure.getDisplayFigureExtent();
			PointUV[] corners = extent.getCorners();
			PointUV center = extent.getCenter();
			AngleUV angle = textFigure.getTextAngle();
			TransformUV r = TransformUV.newRotation(angle);
			
			HashMap auxPoints = new HashMap();
			int idx;
			for (idx = 0; idx < corners.Length; idx++)
			{
				PointUV corner = r.transform(corners[idx]);
				auxPoints.add(new Pair(new java.lang.Integer(0), new java.lang.Integer(idx)), corner);
			}
			
			center = r.transform(center);
			auxPoints.add(new Pair(new java.lang.Integer(0), new java.lang.Integer(idx)), center);
			
			getAuxilaryPoints_Renamed_Field = auxPoints;
			return getAuxilaryPoints_Renamed_Field;
		}
		/// <summary>
		/// The figure transform is a pure translation to the location point; the angle is set
		/// separately through setTextAngle.
		/// </summary>
		public virtual void  resetCachedData()
		{
			textFigure.setTextAngle(textAngleParam.getAngle());
			textFigure.setLineSpacing(lineSpacingParam.getDoubleValue());
			textFigure.setCharacterHeight(charHeightParam.getDoubleValue());
			textFigure.setFigureTransform(TransformUV.newTranslation(textLocationPoint.getPoint()));
		}
		/// <summary>
		/// If the definition's owner is a parameter owner, the notice goes to it. Otherwise it goes
		/// to the configuration context of the design that owns the parameter's table, and the
		/// result is null when that table has no design. The parameter must be a concrete
		/// Parameter, or the cast throws.
		/// </summary>
		public virtual com.renvonix.utils.Restorer onParameterChanging(com.renvonix.parametrics.IParameter parameter, System.Object newValue)
		{
			com.renvonix.utils.Restorer result;
			IBlockDefinitionOwner blockDefinitionOwner = definition.getOwner();
			if (blockDefinitionOwner is IParameterOwner)
				result = ((IParameterOwner) blockDefinitionOwner).onParameterChanging(parameter, newValue);
			else
			{
				ParameterTable parameterTable = ((Parameter)parameter).getTable();
				if (parameterTable.getOwningDesign() != null)
					result = parameterTable.getOwningDesign().getConfigurationContext().onParameterChanging(parameter, newValue);
				else
					result = null;
			}
			return result;
		}
		/// <summary>
		/// Unlike onParameterChanging, there is no fallback to the design: a definition owner that
		/// is not a parameter owner yields null.
		/// </summary>
		public virtual com.renvonix.utils.Restorer onParameterRemoved(com.renvonix.parametrics.IParameter parameter)
		{
			com.renvonix.utils.Restorer result;
			IBlockDefinitionOwner blockDefinitionOwner = definition.getOwner();
			if (blockDefinitionOwner is IParameterOwner)
				result = ((IParameterOwner) blockDefinitionOwner).onParameterRemoved(parameter);
			else
				result = null;
			return result;
		}
		/// <summary>
		/// Builds a new array on each call, in the fixed order angle, line spacing, character
		/// height.
		/// </summary>
		public virtual Enumeration getParameters()
		{
			Array parameterArray = new Array();
			parameterArray.pushBack(textAngleParam);
			parameterArray.pushBack(lineSpacingParam);
			parameterArray.pushBack(charHeightParam);
			return parameterArray.elements();
		}
		/// <summary>
		/// The primary reference figure goes under PRIMARY_REF_FIGURE with its fixed flag. It is
		/// removed from the secondary list, so auxiliary points are matched only against the other
		/// reference figures.
		/// </summary>
		override public HashMap getReferenceFiguresData()
		{
			HashMap refFigures = new HashMap();
			IReferenceFigureUV primaryRefFigure = getPrimaryReferenceFigure();
			refFigures.add(IPrimitive.PRIMARY_REF_FIGURE, new Pair(primaryRefFigure, new java.lang.Boolean(primaryRefFigure.isFixed())));
			Sequence secondaryRefFigures = getReferenceFigures();
			secondaryRefFigures.remove(primaryRefFigure);
			HashMap auxPoints = getAuxilaryPoints();
			HashMapIterator iter = auxPoints.begin();
			while (!iter.atEnd())
			{
				Pair refPointKey = (Pair) iter.key();
				PointUV auxPoint = (PointUV) iter.value();
				// Auxiliary points are computed without the location, so the location point is
				// added here to place each one in the primitive's local frame.
				PointUV refPointLocal = textLocationPoint.getPoint().add(auxPoint);
				IReferenceFigureUV refPt = getReferencePointLocal(refPointLocal, secondaryRefFigures);
				refFigures.add(refPointKey, new Pair(refPt, new java.lang.Boolean(refPt.isFixed())));
				iter.advance();
			}
			return refFigures;
		}
		public virtual void  setDefinition(IBlockDefinition definition)
		{
			this.definition = (BlockDefinition) definition;
		}
		public virtual Restorer remove()
		{
			// Defaults to releasing parameter ownership.
			return remove(true);
		}
		
		
		/// <summary>
		/// With false, ownership is left untouched. Either way the returned restorer holds this
		/// primitive as both holder and owner.
		/// </summary>
		public virtual Restorer remove(bool isRemovingParamterOwner)
		{
			if (isRemovingParamterOwner)
			{
				if (textAngleParam.getOwner() != null)
					textAngleParam.setOwner(null);
				if (lineSpacingParam.getOwner() != null)
					lineSpacingParam.setOwner(null);
				if (charHeightParam.getOwner() != null)
					charHeightParam.setOwner(null);
			}
			TextPrimitive textPrimitive = this;
			return new TextPrimitiveRestorer(this, textPrimitive);
		}
		/// <summary>
		/// Copies the values from the target primitive into this primitive's own parameter objects.
		/// Any of them missing from the session's parameter list is then re-registered. The target
		/// must be a TextPrimitive and the session a BlockDefinitionSession, or the casts throw.
		/// </summary>
		public virtual void  restoreParameters(IBlockParameterOwningPrimitive targetPrimitive, IBlockDefinitionSession targetSession)
		{
			if (targetPrimitive == null)
				return ;
			TextPrimitive sourcePrimitive = (TextPrimitive)targetPrimitive;
			BlockDefinitionSession blockDefinitionSession = (BlockDefinitionSession) targetSession;
			Sequence masterParameters = blockDefinitionSession.getParameterSession().getParameters();
			
			textAngleParam.setValue(sourcePrimitive.textAngleParam.getAngle());
			if (!masterParameters.contains(textAngleParam))
			{
                blockDefinitionSession.getParameterSession().restoreParameter(textAngleParam);
			}
			lineSpacingParam.setValue(sourcePrimitive.lineSpacingParam.getDouble());
			if (!masterParameters.contains(lineSpacingParam))
			{
                blockDefinitionSession.getParameterSession().restoreParameter(lineSpacingParam);
			}
			charHeightParam.setValue(sourcePrimitive.charHeightParam.getDouble());
			if (!masterParameters.contains(charHeightParam))
			{
                blockDefinitionSession.getParameterSession().restoreParameter(charHeightParam);
			}
			// Runs last so the figure picks up all three restored values at once.
			resetCachedData();
		}
		
		/// <summary>
		/// Reattaches the three parameters to restoredOwner when restore is called.
		/// </summary>
		public class TextPrimitiveRestorer : com.renvonix.utils.Restorer
		{
			private TextPrimitive parametersHolder;
			public readonly TextPrimitive restoredOwner;
			
			public TextPrimitiveRestorer(TextPrimitive parametersHolder, TextPrimitive restoredOwner)
			{
				this.parametersHolder = parametersHolder;
				this.restoredOwner = restoredOwner;
			}
			
			/// <summary>
			/// Sets the owner on all three parameters without checking their current owner, even
			/// after remove(false) left ownership unchanged.
			/// </summary>
			public override void  restore()
			{
				parametersHolder.textAngleParam.setOwner(restoredOwner);
				parametersHolder.lineSpacingParam.setOwner(restoredOwner);
				parametersHolder.charHeightParam.setOwner(restoredOwner);
			}
		}
	}
}
