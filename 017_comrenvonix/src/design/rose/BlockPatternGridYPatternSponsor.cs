namespace com.renvonix.design.rose
{
	/// <summary> <p>Title: Block Pattern Conversion</p>
	/// <p>Description: Converting Block Pattern Objects to STEP AIM Objects</p>
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/rose/IReferenceDependent;")]
	public class BlockPatternGridYPatternSponsor:com.renvonix.rose.ConversionSponsor, IReferenceDependent
	{
		/// <summary>
		/// An exported index of 0 marks the pattern point holder, and -1 marks any other holder.
		/// </summary>
		private static int GRIDY_SHAPE_PATTERN_REFERENCE = 0;
		
		/// <summary>
		/// Binds GridYShapePattern to the STEP entity type "GridYShapePattern".
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public BlockPatternGridYPatternSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.GridYShapePattern)), "GridYShapePattern")
		{
		}
		
		/// <summary> find the dependent index for the holder, the index returned indicates
		/// the relationship that the holder has to the dependent object
		/// so that when it is imported, the dependent can be correctly mated
		/// to its source relationship without knowing the specific type
		/// of dependency.
		/// </summary>
		public virtual void  exportDependentIndex(com.renvonix.geometry.OwnedValue holder, com.renvonix.rose.RoseObject referenceDependent)
		{
			// The holder must be owned by a GridYShapePattern, or this cast throws.
			com.renvonix.engineering.GridYShapePattern thisGridYShape = (com.renvonix.engineering.GridYShapePattern) holder.getOwner();
			int dependentIndex = - 1;
			// Compared by reference: only the exact pattern point holder object matches.
			if (holder == thisGridYShape.getPatternPointHolder())
			{
				dependentIndex = GRIDY_SHAPE_PATTERN_REFERENCE;
			}
			// Always written, even when it is -1, so import can always read "dependentIndex".
			referenceDependent.putInteger(dependentIndex, "dependentIndex");
		}
		
		/// <summary>  add a dependant to the reference depending on the type of object that owns the dependency
		/// </summary>
		public virtual void  addDependenceToReference(System.Object dependent, com.renvonix.rose.RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureUV @ref)
		{
			// The dependent must be the GridYShapePattern rebuilt on import, or this cast throws.
			com.renvonix.engineering.GridYShapePattern thisGridYShape = (com.renvonix.engineering.GridYShapePattern) dependent;
			int dependentIndex = referenceDependent.getInteger("dependentIndex");
			// Only the pattern point holder index re-links a dependency. A stored -1 is skipped.
			if (dependentIndex == GRIDY_SHAPE_PATTERN_REFERENCE)
			{
				// The reference must be a ReferencePointUV for this index, or the cast throws.
				com.renvonix.constraint.server.ReferencePointUV refPoint = (com.renvonix.constraint.server.ReferencePointUV) @ref;
				refPoint.addDependentPoint(thisGridYShape.getPatternPointHolder());
			}
		}
		
		/* Actual GridYShapePattern Entity referenced when exporting from internal format */
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			// Uses the same field names as the GridX sponsor. The entity type name alone tells the
			// two grids apart.
			com.renvonix.engineering.GridYShapePattern gridY = (com.renvonix.engineering.GridYShapePattern) source;
			entity.putObject(getExportObject(gridY.getShape()), "principalShape");
			entity.putObject(getExportObject(gridY.getAngle()), "patternAngle");
			entity.putDouble(gridY.getPitchX(), "pitchX");
			entity.putDouble(gridY.getPitchY(), "pitchY");
			entity.putInteger(gridY.getNumShapesX(), "shapeCountX");
			entity.putInteger(gridY.getNumShapesY(), "shapeCountY");
		}
		
		/// <summary> 
		/// <p> import the object from the underlying database and convert
		/// it into the equivalent internal object
		/// </p>
		/// </summary>
		/// <param name="entity">object stored in the underlying database
		/// </param>
		/// <returns> object instantated in internal data structures
		/// </returns>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			com.renvonix.engineering.Standard2DShape principalShape = (com.renvonix.engineering.Standard2DShape) getImportObject(entity.getObject("principalShape"));
			com.renvonix.geometry.AngleUV patternAngle = (com.renvonix.geometry.AngleUV) getImportObject(entity.getObject("patternAngle"));
			double pitchX = entity.getDouble("pitchX");
			double pitchY = entity.getDouble("pitchY");
			int shapeCountX = entity.getInteger("shapeCountX");
			int shapeCountY = entity.getInteger("shapeCountY");
			// Argument order is shape, both pitches, angle, then both counts, which differs from
			// the export order.
			return new com.renvonix.engineering.GridYShapePattern(principalShape, pitchX, pitchY, patternAngle, shapeCountX, shapeCountY);
		}
	}
}
