/*
 * Represents a block primitive made of a repeated 2D shape pattern. The base figure comes from the
 * pattern, and a map of named parameters drives both the pattern and its shape. The constructor
 * clones the given parameter map and becomes the owner of each parameter that has no owner yet.
 * remove detaches the parameters and returns a restorer that reattaches them to this instance.
 * Parameter change and removal notices go to the owner of the block definition set through
 * setDefinition; change notices can also go to the configuration context of the parameter table's
 * design. restoreParameters writes a target pattern's current geometry into the named parameters,
 * then calls resetCachedData to push the map back into the pattern and rebuild the figure.
 */
using System;

/// <summary> Class BlockPatternPrimitive</summary>
namespace com.renvonix.engineering.server
{
	/// <summary> Class BlockPatternPrimitive</summary>
    [com.ms.vjsharp.cor.JavaInterfaces("4;com/renvonix/engineering/IBlockPatternPrimitive;com/renvonix/parametrics/IParameterOwner;com/renvonix/engineering/IMultipleRefPointUser;com/renvonix/utils/ICopyable;")]
	public class BlockPatternPrimitive:BlockPrimitive, IBlockPatternPrimitive, com.renvonix.parametrics.IParameterOwner, IMultipleRefPointUser, com.renvonix.utils.ICopyable
	{
		/// <summary>
		/// Source of this primitive's base figure; resetCachedData rebuilds the figure from it
		/// after parameter values change.
		/// </summary>
		private Standard2DShapePattern pattern;
		/// <summary>
		/// Maps parameter name strings such as "LINE_PATTERN_PITCH" to Parameter objects; it holds
		/// the clone made by setParameter, not the caller's map itself.
		/// </summary>
		private com.fenvovio.jgl.HashMap blockPrimitiveParameters;
		/// <summary>
		/// Shared loop variable for setParameter, remove and the restorer; after any of those loops
		/// it still holds the last parameter visited.
		/// </summary>
		private com.renvonix.parametrics.server.Parameter blockPrimtiveParameter;
		/// <summary>
		/// Not serialized, so after deserialization it stays null until setDefinition runs again;
		/// onParameterChanging and onParameterRemoved dereference it without a check.
		/// </summary>
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private BlockDefinition definition;
		
		/// <summary>
		/// The base figure is read from the pattern before the field is set. setParameter then
		/// clones the map and takes ownership, so parameters must not be null.
		/// </summary>
		public BlockPatternPrimitive(Standard2DShapePattern pattern, com.fenvovio.jgl.HashMap parameters, EntityHeaderProperties headerProperties):base(pattern.getFigure(), headerProperties)
		{
			this.pattern = pattern;
			setParameter(parameters);
		}
		/// <summary>
		/// Pattern primitives always report that they cannot be cut or copied.
		/// </summary>
		public virtual bool canCutorCopy()
		{
			return false;
		}
		public virtual Standard2DShapePattern getPattern()
		{
			return pattern;
		}
		public virtual com.fenvovio.jgl.HashMap getParametersMap()
		{
			return blockPrimitiveParameters;
		}
		/// <summary>
		/// Returns a new map from each pattern-shape key to that shape's origin, relative to the
		/// pattern point; getReferenceFiguresData adds the pattern point to get absolute positions.
		/// </summary>
		public virtual com.fenvovio.jgl.HashMap getAuxilaryPoints()
		{
			com.fenvovio.jgl.HashMap temp_HashMap = new com.fenvovio.jgl.HashMap();
			com.fenvovio.jgl.HashMapIterator itrShapes = getPattern().getPatternShapes().begin();
			while (!itrShapes.atEnd())
			{
				com.fenvovio.jgl.Pair patternPoint = (com.fenvovio.jgl.Pair) itrShapes.key();
				Standard2DShape shape = (Standard2DShape) itrShapes.value();
				temp_HashMap.add(patternPoint, shape.getShapeOrigin());
				itrShapes.advance();
			}
			return temp_HashMap;
		}
		public virtual com.renvonix.geometry.IPointHolderUV getLocationPointHolder()
		{
			return pattern.getPatternPointHolder();
		}
		/// <summary>
		/// Returns null rather than an empty enumeration when no map is set, so callers must check
		/// before iterating.
		/// </summary>
		public virtual java.util.Enumeration getParameters()
		{
			java.util.Enumeration temp_enumeration;
			if (blockPrimitiveParameters != null)
			{
				temp_enumeration = blockPrimitiveParameters.elements();
			}
			else
			{
				temp_enumeration = null;
			}
			return temp_enumeration;
		}
		/// <summary>
		/// Puts the primary reference figure under PRIMARY_REF_FIGURE, paired with its fixed flag.
		/// Then it looks up the reference figure at each shape's absolute position and stores it
		/// under that shape's key.
		/// </summary>
		public override com.fenvovio.jgl.HashMap getReferenceFiguresData()
		{
			com.fenvovio.jgl.HashMap temp_dataHashMap = new com.fenvovio.jgl.HashMap();
			com.renvonix.geometry.PointUV patternPoint = pattern.getPatternPointHolder().getPoint();
			com.renvonix.constraint.IReferenceFigureUV primaryRefFigure = getPrimaryReferenceFigure();
			temp_dataHashMap.add(IPrimitive.PRIMARY_REF_FIGURE, new com.fenvovio.jgl.Pair(primaryRefFigure, new java.lang.Boolean(primaryRefFigure.isFixed())));
			com.fenvovio.jgl.Sequence otherRefFigures = getReferenceFigures();
			// Takes the primary figure out of the candidates, so no shape lookup can match it
			// again.
			otherRefFigures.remove(primaryRefFigure);
			com.fenvovio.jgl.HashMapIterator itrShapes = pattern.getPatternShapes().begin();
			while (!itrShapes.atEnd())
			{
				com.fenvovio.jgl.Pair shapeRef = (com.fenvovio.jgl.Pair) itrShapes.key();
				Standard2DShape shape = (Standard2DShape) itrShapes.value();
				// Shape origins are relative to the pattern point. For example, origin (5,0) with
				// pattern point (10,10) is looked up at (15,10).
				com.renvonix.geometry.PointUV patternShapePoint = shape.getShapeOrigin().add(patternPoint);
				com.renvonix.constraint.IReferenceFigureUV refFigure = getReferencePointLocal(patternShapePoint, otherRefFigures);
				temp_dataHashMap.add(shapeRef, new com.fenvovio.jgl.Pair(refFigure, new java.lang.Boolean(refFigure.isFixed())));
				itrShapes.advance();
			}
			return temp_dataHashMap;
		}
		/// <summary>
		/// Clones the pattern, header properties and parameter map into a new primitive. If cloning
		/// throws CloneNotSupportedException, the exception is logged and null is returned, so
		/// callers must handle null.
		/// </summary>
		public override IBlockPrimitive getTransformedCopy(com.renvonix.geometry.TransformUV transform)
		{
			try
			{
				Standard2DShapePattern patternCopy = (Standard2DShapePattern) pattern.MemberwiseClone();
				EntityHeaderProperties headerPropertiesCopy = getHeaderProperties().copy();
				// The new primitive's constructor clones this map again; any parameter that
				// already has an owner keeps that owner rather than moving to the copy.
				com.fenvovio.jgl.HashMap parametersCopy = (com.fenvovio.jgl.HashMap) blockPrimitiveParameters.MemberwiseClone();
				return new BlockPatternPrimitive(patternCopy, parametersCopy, headerPropertiesCopy);
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				com.renvonix.utils.ApplicationContext.logException(e);
			}
			return null;
		}
		/// <summary>
		/// Must run after parameter values change. It pushes the map into the pattern and its
		/// shape, then re-reads the figure so the base class holds the updated geometry.
		/// </summary>
		public virtual void  resetCachedData()
		{
			pattern.setIndexedParameters(blockPrimitiveParameters);
			pattern.getShape().setIndexedParameters(blockPrimitiveParameters);
			base.setFigure(pattern.getFigure());
		}
		public virtual void  setDefinition(IBlockDefinition definition)
		{
			this.definition = (BlockDefinition) definition;
		}
		/// <summary>
		/// The definition owner handles the change when it is a parameter owner. Otherwise the
		/// parameter's table decides: the configuration context of the table's design handles it,
		/// or null is returned when there is no design.
		/// </summary>
		public virtual com.renvonix.utils.Restorer onParameterChanging(com.renvonix.parametrics.IParameter parameter, System.Object newValue)
		{
			IBlockDefinitionOwner definitionObject = definition.getOwner();
			com.renvonix.utils.Restorer temp_Restorer;
			if (definitionObject is com.renvonix.parametrics.IParameterOwner)
			{
				temp_Restorer = ((com.renvonix.parametrics.IParameterOwner) definitionObject).onParameterChanging(parameter, newValue);
			}
			else
			{
				// Assumes the parameter is the server Parameter type; any other implementation
				// fails this cast.
				com.renvonix.parametrics.server.ParameterTable paramTable = ((com.renvonix.parametrics.server.Parameter) parameter).getTable();
				if (paramTable.getOwningDesign() != null)
				{
					temp_Restorer = paramTable.getOwningDesign().getConfigurationContext().onParameterChanging(parameter, newValue);
				}
				else
				{
					temp_Restorer = null;
				}
			}
			return temp_Restorer;
		}
		/// <summary>
		/// Only forwards to the definition owner; if that owner is not a parameter owner, nothing
		/// is notified and null is returned.
		/// </summary>
		public virtual com.renvonix.utils.Restorer onParameterRemoved(com.renvonix.parametrics.IParameter parameter)
		{
			IBlockDefinitionOwner definitionObject = definition.getOwner();
			com.renvonix.utils.Restorer temp_Restorer;
			if (definitionObject is com.renvonix.parametrics.IParameterOwner)
			{
				temp_Restorer = ((com.renvonix.parametrics.IParameterOwner) definitionObject).onParameterRemoved(parameter);
			}
			else
			{
				temp_Restorer = null;
			}
			return temp_Restorer;
		}
		public virtual com.renvonix.utils.Restorer remove()
		{
			return remove(true);
		}
		/// <summary>
		/// When the flag is set, clears the owner of each parameter that has one. A restorer is
		/// returned in every case; its restore sets the owner of each non-null parameter back to
		/// this instance.
		/// </summary>
		public virtual com.renvonix.utils.Restorer remove(bool isRemovingParamterOwner)
		{
			if (isRemovingParamterOwner && blockPrimitiveParameters != null)
			{
				com.fenvovio.jgl.HashMapIterator itr = blockPrimitiveParameters.begin();
				com.fenvovio.jgl.HashMapIterator endItr = blockPrimitiveParameters.end();
				// Walks from begin to end by comparing iterators, so an empty map skips the loop.
				while (!itr.Equals(endItr))
				{
					blockPrimtiveParameter = (com.renvonix.parametrics.server.Parameter) itr.value();
					if (blockPrimtiveParameter != null && blockPrimtiveParameter.getOwner() != null)
					{
						blockPrimtiveParameter.setOwner(null);
					}
					itr.advance();
				}
			}
			// The restorer's enclosing instance and old owner are the same object, this primitive.
			BlockPatternPrimitive oldBlckPattPriRef = this;
			return new BlockPatternPrimitive.ParameterOwnerRestorer(this, oldBlckPattPriRef);
		}
		public virtual void  setParameter(com.fenvovio.jgl.HashMap parameters)
		{
			blockPrimitiveParameters = (com.fenvovio.jgl.HashMap) parameters.MemberwiseClone();
			java.util.Enumeration enumBP = blockPrimitiveParameters.elements();
			while (enumBP.hasMoreElements())
			{
				blockPrimtiveParameter = (com.renvonix.parametrics.server.Parameter) enumBP.nextElement();
				// Only parameters without an owner are claimed; null entries and parameters owned
				// elsewhere are left as they are.
				if (blockPrimtiveParameter != null && blockPrimtiveParameter.getOwner() == null)
				{
					blockPrimtiveParameter.setOwner(this);
				}
			}
		}
		/// <summary>
		/// A null target is a no-op. The target must be a BlockPatternPrimitive and the session a
		/// BlockDefinitionSession, or the casts fail. Values are read from the target's pattern and
		/// shape, written into parameters found by name in this primitive's own map, then handed to
		/// the session.
		/// </summary>
		public virtual void  restoreParameters(IBlockParameterOwningPrimitive targetPrimitive, IBlockDefinitionSession targetSession)
		{
			if (targetPrimitive == null)
				return ;
			BlockPatternPrimitive targetPattern = (BlockPatternPrimitive) targetPrimitive;
			BlockDefinitionSession targetDefSession = (BlockDefinitionSession) targetSession;
			// This local hides the field, so all type checks below use the target's pattern, not
			// this primitive's.
			Standard2DShapePattern pattern = targetPattern.getPattern();
			Standard2DShape shape = pattern.getShape();
			com.fenvovio.jgl.Sequence parameters = targetDefSession.getParameterSession().getParameters();
			com.fenvovio.jgl.Sequence parametersForRestoring = new com.fenvovio.jgl.Array();
			// Each parameter name must be present in the map, because the lookup result is used
			// without a null check.
			if (pattern is LineShapePattern)
			{
				com.renvonix.parametrics.server.Parameter patternPitch = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("LINE_PATTERN_PITCH");
				patternPitch.setValue(new java.lang.Double(((LineShapePattern) pattern).getPitch()));
                parametersForRestoring.add(patternPitch);
			}
			else if (pattern is ArcShapePattern)
			{
				com.renvonix.parametrics.server.Parameter patternRadius = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("ARC_PATTERN_RADIUS");
				patternRadius.setValue(new java.lang.Double(((ArcShapePattern) pattern).getRadius()));
                parametersForRestoring.add(patternRadius);
				
				com.renvonix.parametrics.server.Parameter pitchAngle = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("ARC_PATTERN_PITCH_ANGLE");
				// Unlike the other values, the pitch angle is passed to setValue directly, without
				// a Double wrapper.
				pitchAngle.setValue(((ArcShapePattern) pattern).getPitchAngle());
                parametersForRestoring.add(pitchAngle);
			}
			else if (pattern is CircleShapePattern)
			{
				com.renvonix.parametrics.server.Parameter patternRadius = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("CIRCLE_PATTERN_RADIUS");
				patternRadius.setValue(new java.lang.Double(((CircleShapePattern) pattern).getRadius()));
                parametersForRestoring.add(patternRadius);
			}
			else if (pattern is GridShapePattern)
			{
				com.renvonix.parametrics.server.Parameter patternPitchXPitch = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("GRID_PATTERN_PITCH_X");
				patternPitchXPitch.setValue(new java.lang.Double(((GridShapePattern) pattern).getPitchX()));
                parametersForRestoring.add(patternPitchXPitch);
				
				com.renvonix.parametrics.server.Parameter patternPitchYPitch = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("GRID_PATTERN_PITCH_Y");
				patternPitchYPitch.setValue(new java.lang.Double(((GridShapePattern) pattern).getPitchY()));
                parametersForRestoring.add(patternPitchYPitch);
				
				com.renvonix.parametrics.server.Parameter patternNumShapesX = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("GRID_PATTERN_NUMSHAPES_X");
				patternNumShapesX.setValue(new java.lang.Integer(((GridShapePattern) pattern).getNumShapesX()));
                parametersForRestoring.add(patternNumShapesX);
				
				com.renvonix.parametrics.server.Parameter patternNumShapesY = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("GRID_PATTERN_NUMSHAPES_Y");
				patternNumShapesY.setValue(new java.lang.Integer(((GridShapePattern) pattern).getNumShapesY()));
                parametersForRestoring.add(patternNumShapesY);
			}
			// Every pattern except a single shape gets an angle. Every pattern except a grid also
			// gets a shape count, since grids store separate X and Y counts above. For example, an
			// arc pattern collects radius, pitch angle, angle and count.
			if (!(pattern is SingleShapePattern))
			{
				com.renvonix.parametrics.server.Parameter patternAngle = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("STANDARD_PATTERN_ANGLE");
				patternAngle.setValue(pattern.getAngle());
                parametersForRestoring.add(patternAngle);
				if (!(pattern is GridShapePattern))
				{
					com.renvonix.parametrics.server.Parameter patternNumShapes = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("STANDARD_PATTERN_NUMSHAPES");
					patternNumShapes.setValue(new java.lang.Integer(pattern.getNumShapes()));
                    parametersForRestoring.add(patternNumShapes);
				}
			}
			// The shape branch adds its sizes. RoundShape has only a diameter; every other listed
			// shape also writes STANDARD_SHAPE_ANGLE.
			if (shape is RoundShape)
			{
				com.renvonix.parametrics.server.Parameter roundshapeDiameter = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("ROUND_SHAPE_DIAMETER");
				roundshapeDiameter.setValue(new java.lang.Double(((RoundShape) shape).getDiameter()));
                parametersForRestoring.add(roundshapeDiameter);
			}
			else if (shape is SquareShape)
			{
				com.renvonix.parametrics.server.Parameter squareshapeSide = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("SQUARE_SHAPE_SIDE");
				squareshapeSide.setValue(new java.lang.Double(((SquareShape) shape).getSide()));
                parametersForRestoring.add(squareshapeSide);
				
				com.renvonix.parametrics.server.Parameter standardshapeAngle = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("STANDARD_SHAPE_ANGLE");
				standardshapeAngle.setValue(((SquareShape)shape).getAngle());
                parametersForRestoring.add(standardshapeAngle);
			}
			else if (shape is RectangleShape)
			{
				com.renvonix.parametrics.server.Parameter rectangleshapeLength = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("RECTANGLE_SHAPE_LENGTH");
				rectangleshapeLength.setValue(new java.lang.Double(((RectangleShape) shape).getLength()));
                parametersForRestoring.add(rectangleshapeLength);
				
				com.renvonix.parametrics.server.Parameter rectangleshapeWidth = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("RECTANGLE_SHAPE_WIDTH");
				rectangleshapeWidth.setValue(new java.lang.Double(((RectangleShape) shape).getWidth()));
                parametersForRestoring.add(rectangleshapeWidth);
				
				com.renvonix.parametrics.server.Parameter standardshapeAngle = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("STANDARD_SHAPE_ANGLE");
				standardshapeAngle.setValue(((RectangleShape)shape).getAngle());
                parametersForRestoring.add(standardshapeAngle);
			}
			else if (shape is RectangleWithRCornerShape)
			{
				com.renvonix.parametrics.server.Parameter rectanglercornershapeLength = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("RECTANGLE_RCORNER_SHAPE_LENGTH");
				rectanglercornershapeLength.setValue(new java.lang.Double(((RectangleWithRCornerShape) shape).getLength()));
                parametersForRestoring.add(rectanglercornershapeLength);
				
				com.renvonix.parametrics.server.Parameter rectanglercornershapeWidth = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("RECTANGLE_RCORNER_SHAPE_WIDTH");
				rectanglercornershapeWidth.setValue(new java.lang.Double(((RectangleWithRCornerShape) shape).getWidth()));
                parametersForRestoring.add(rectanglercornershapeWidth);
				
				com.renvonix.parametrics.server.Parameter rectanglercornershapeRadius = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("RECTANGLE_RCORNER_SHAPE_RADIUS");
				rectanglercornershapeRadius.setValue(new java.lang.Double(((RectangleWithRCornerShape) shape).getRadius()));
                parametersForRestoring.add(rectanglercornershapeRadius);
				
				com.renvonix.parametrics.server.Parameter standardshapeAngle = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("STANDARD_SHAPE_ANGLE");
				standardshapeAngle.setValue(((RectangleWithRCornerShape)shape).getAngle());
                parametersForRestoring.add(standardshapeAngle);
			}
			else if (shape is ObRoundShape)
			{
				com.renvonix.parametrics.server.Parameter obroundshapeLength = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("OBROUND_SHAPE_LENGTH");
				obroundshapeLength.setValue(new java.lang.Double(((ObRoundShape) shape).getLength()));
                parametersForRestoring.add(obroundshapeLength);
				
				com.renvonix.parametrics.server.Parameter obroundshapeWidth = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("OBROUND_SHAPE_WIDTH");
				obroundshapeWidth.setValue(new java.lang.Double(((ObRoundShape) shape).getWidth()));
                parametersForRestoring.add(obroundshapeWidth);
				
				com.renvonix.parametrics.server.Parameter standardshapeAngle = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("STANDARD_SHAPE_ANGLE");
				standardshapeAngle.setValue(((ObRoundShape)shape).getAngle());
                parametersForRestoring.add(standardshapeAngle);
			}
			else if (shape is SingleDShape)
			{
				com.renvonix.parametrics.server.Parameter singleDshapeLength = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("SINGLED_SHAPE_LENGTH");
				singleDshapeLength.setValue(new java.lang.Double(((SingleDShape) shape).getLength()));
                parametersForRestoring.add(singleDshapeLength);
				
				com.renvonix.parametrics.server.Parameter singleDshapeWidth = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("SINGLED_SHAPE_WIDTH");
				singleDshapeWidth.setValue(new java.lang.Double(((SingleDShape) shape).getWidth()));
                parametersForRestoring.add(singleDshapeWidth);
				
				com.renvonix.parametrics.server.Parameter standardshapeAngle = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("STANDARD_SHAPE_ANGLE");
				standardshapeAngle.setValue(((SingleDShape)shape).getAngle());
                parametersForRestoring.add(standardshapeAngle);
			}
			else if (shape is DoubleDShape)
			{
				com.renvonix.parametrics.server.Parameter doubleDshapeLength = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("DOUBLED_SHAPE_LENGTH");
				doubleDshapeLength.setValue(new java.lang.Double(((DoubleDShape) shape).getLength()));
                parametersForRestoring.add(doubleDshapeLength);
				
				com.renvonix.parametrics.server.Parameter doubleDshapeWidth = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("DOUBLED_SHAPE_WIDTH");
				doubleDshapeWidth.setValue(new java.lang.Double(((DoubleDShape) shape).getWidth()));
                parametersForRestoring.add(doubleDshapeWidth);
				
				com.renvonix.parametrics.server.Parameter standardshapeAngle = (com.renvonix.parametrics.server.Parameter) blockPrimitiveParameters.get("STANDARD_SHAPE_ANGLE");
				standardshapeAngle.setValue(((DoubleDShape)shape).getAngle());
                parametersForRestoring.add(standardshapeAngle);
			}
			// Only parameters not already in the session's list are restored, so no parameter is
			// added twice.
			java.util.Enumeration patternParamToRestore = parametersForRestoring.elements();
			while (patternParamToRestore.hasMoreElements())
			{
				com.renvonix.parametrics.server.Parameter param = (com.renvonix.parametrics.server.Parameter) patternParamToRestore.nextElement();
				if (!parameters.contains(param))
				{
                    targetDefSession.getParameterSession().restoreParameter(param);
				}
			}
			// Pushes the new values into the pattern and figure once all of them are written; the
			// local list is then emptied.
			resetCachedData();
            parametersForRestoring.clear();
		}
		/// <summary>
		/// Undoes remove. restore walks the enclosing primitive's parameter map as it is at restore
		/// time and sets the owner of each non-null parameter to oldOwner.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class ParameterOwnerRestorer:com.renvonix.utils.Restorer
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.engineering.server.BlockPatternPrimitive outerInstance;
            [com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.server.BlockPatternPrimitive oldOwner;
			public override void  restore()
			{
				com.fenvovio.jgl.HashMapIterator itr = outerInstance.blockPrimitiveParameters.begin();
				com.fenvovio.jgl.HashMapIterator endItr = outerInstance.blockPrimitiveParameters.end();
				while (!itr.Equals(endItr))
				{
					outerInstance.blockPrimtiveParameter = (com.renvonix.parametrics.server.Parameter) itr.value();
					if (outerInstance.blockPrimtiveParameter != null)
					{
						outerInstance.blockPrimtiveParameter.setOwner(oldOwner);
					}
					itr.advance();
				}
			}
			public ParameterOwnerRestorer(com.renvonix.engineering.server.BlockPatternPrimitive enclInstance, com.renvonix.engineering.server.BlockPatternPrimitive oldOwner):base()
			{
				outerInstance = enclInstance;
				if (enclInstance == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(enclInstance);
				}
				this.oldOwner = oldOwner;
			}
            
            
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
			public override System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
