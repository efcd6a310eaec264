namespace com.renvonix.design.rose
{
	
	/// <summary> <p>Title: Block Pattern Conversion</p>
	/// <p>Description: Converting Block Pattern Objects to STEP AIM Objects</p>
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/rose/IReferenceDependent;")]
	public class BlockPatternLineShapePatternSponsor:com.renvonix.rose.ConversionSponsor, IReferenceDependent
	{
		/// <summary>
		/// An exported index of 0 marks the pattern point holder, and -1 marks any other holder.
		/// </summary>
		private static int LINE_SHAPE_PATTERN_REFERENCE = 0;
		
		/// <summary>
		/// Binds LineShapePattern to the STEP entity type "LineShapePattern".
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public BlockPatternLineShapePatternSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.LineShapePattern)), "LineShapePattern")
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
			// The holder must be owned by a LineShapePattern, or this cast throws.
			com.renvonix.engineering.LineShapePattern thisLineShape = (com.renvonix.engineering.LineShapePattern) holder.getOwner();
			int dependentIndex = - 1;
			// Compared by reference: only the exact pattern point holder object matches.
			if (holder == thisLineShape.getPatternPointHolder())
			{
				dependentIndex = LINE_SHAPE_PATTERN_REFERENCE;
			}
			// Always written, even when it is -1, so import can always read "dependentIndex".
			referenceDependent.putInteger(dependentIndex, "dependentIndex");
		}
		
		/// <summary>  add a dependant to the reference depending on the type of object that owns the dependency
		/// </summary>
		public virtual void  addDependenceToReference(System.Object dependent, com.renvonix.rose.RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureUV @ref)
		{
			// The dependent must be the LineShapePattern rebuilt on import, or this cast throws.
			com.renvonix.engineering.LineShapePattern thisLineShape = (com.renvonix.engineering.LineShapePattern) dependent;
			int dependentIndex = referenceDependent.getInteger("dependentIndex");
			// Only the pattern point holder index re-links a dependency. A stored -1 is skipped.
			if (dependentIndex == LINE_SHAPE_PATTERN_REFERENCE)
			{
				// The reference must be a ReferencePointUV for this index, or the cast throws.
				com.renvonix.constraint.server.ReferencePointUV refPoint = (com.renvonix.constraint.server.ReferencePointUV) @ref;
				refPoint.addDependentPoint(thisLineShape.getPatternPointHolder());
			}
		}
		
		/* Actual LineShapePattern Entity referenced when exporting from internal format */
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			// The field names written here must match those read in importObject.
			com.renvonix.engineering.LineShapePattern lp = (com.renvonix.engineering.LineShapePattern) source;
			entity.putObject(getExportObject(lp.getShape()), "principalShape");
			entity.putDouble(lp.getPitch(), "pitch");
			entity.putObject(getExportObject(lp.getAngle()), "patternAngle");
			entity.putInteger(lp.getNumShapes(), "shapeCount");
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
			double pitch = entity.getDouble("pitch");
			com.renvonix.geometry.AngleUV patternAngle = (com.renvonix.geometry.AngleUV) getImportObject(entity.getObject("patternAngle"));
			int shapeCount = entity.getInteger("shapeCount");
			// Argument order is shape, pitch, angle, count, matching the export order.
			return new com.renvonix.engineering.LineShapePattern(principalShape, pitch, patternAngle, shapeCount);
		}
	}
}
