namespace com.renvonix.design.rose
{
	
	/// <summary> <p>Title: Block Pattern Conversion</p>
	/// <p>Description: Converting Block Pattern Objects to STEP AIM Objects</p>
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/rose/IReferenceDependent;")]
	public class BlockPatternGridXPatternSponsor:com.renvonix.rose.ConversionSponsor, IReferenceDependent
	{
		/// <summary>
		/// An exported index of 0 marks the pattern point holder, and -1 marks any other holder.
		/// </summary>
		private static int GRIDX_SHAPE_PATTERN_REFERENCE = 0;
		
		/// <summary>
		/// Binds GridXShapePattern to the STEP entity type "GridXShapePattern".
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public BlockPatternGridXPatternSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.GridXShapePattern)), "GridXShapePattern")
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
			// The holder must be owned by a GridXShapePattern, or this cast throws.
			com.renvonix.engineering.GridXShapePattern thisGridXShape = (com.renvonix.engineering.GridXShapePattern) holder.getOwner();
			int dependentIndex = - 1;
			// Compared by reference: only the exact pattern point holder object matches.
			if (holder == thisGridXShape.getPatternPointHolder())
			{
				dependentIndex = GRIDX_SHAPE_PATTERN_REFERENCE;
			}
			// Always written, even when it is -1, so import can always read "dependentIndex".
			referenceDependent.putInteger(dependentIndex, "dependentIndex");
		}
		
		/// <summary>  add a dependant to the reference depending on the type of object that owns the dependency
		/// </summary>
		public virtual void  addDependenceToReference(System.Object dependent, com.renvonix.rose.RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureUV @ref)
		{
			// The dependent must be the GridXShapePattern rebuilt on import, or this cast throws.
			com.renvonix.engineering.GridXShapePattern thisGridXShape = (com.renvonix.engineering.GridXShapePattern) dependent;
			int dependentIndex = referenceDependent.getInteger("dependentIndex");
			// Only the pattern point holder index re-links a dependency. A stored -1 is skipped.
			if (dependentIndex == GRIDX_SHAPE_PATTERN_REFERENCE)
			{
				// The reference must be a ReferencePointUV for this index, or the cast throws.
				com.renvonix.constraint.server.ReferencePointUV refPoint = (com.renvonix.constraint.server.ReferencePointUV) @ref;
				refPoint.addDependentPoint(thisGridXShape.getPatternPointHolder());
			}
		}
		
		/* Actual GridXShapePattern Entity referenced when exporting from internal format */
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			// Pitch and count are stored per axis. Import reads the same six field names.
			com.renvonix.engineering.GridXShapePattern gridX = (com.renvonix.engineering.GridXShapePattern) source;
			entity.putObject(getExportObject(gridX.getShape()), "principalShape");
			entity.putObject(getExportObject(gridX.getAngle()), "patternAngle");
			entity.putDouble(gridX.getPitchX(), "pitchX");
			entity.putDouble(gridX.getPitchY(), "pitchY");
			entity.putInteger(gridX.getNumShapesX(), "shapeCountX");
			entity.putInteger(gridX.getNumShapesY(), "shapeCountY");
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
			return new com.renvonix.engineering.GridXShapePattern(principalShape, pitchX, pitchY, patternAngle, shapeCountX, shapeCountY);
		}
	}
}
