namespace com.renvonix.design.rose
{

	/// <summary> <p>Title: Block Pattern Conversion</p>
	/// <p>Description: Converting Block Pattern Objects to STEP AIM Objects</p>
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/rose/IReferenceDependent;")]
	public class BlockPatternCircleShapePatternSponsor:com.renvonix.rose.ConversionSponsor, IReferenceDependent
	{
		/// <summary>
		/// An exported index of 0 marks the pattern point holder, and -1 marks any other holder.
		/// </summary>
		private static int CIRCLE_SHAPE_PATTERN_REFERENCE = 0;

		/// <summary>
		/// Binds CircleShapePattern to the STEP entity type named "CircleShapePattern". Export and
		/// import key off this pairing.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public BlockPatternCircleShapePatternSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.CircleShapePattern)), "CircleShapePattern")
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
			// The holder must be owned by a CircleShapePattern, or this cast throws.
			com.renvonix.engineering.CircleShapePattern thisCircleShape = (com.renvonix.engineering.CircleShapePattern) holder.getOwner();
			// -1 is written when the holder is not the pattern point holder.
			// addDependenceToReference then ignores the record on import.
			int dependentIndex = - 1;
			// Compared by reference: only the exact holder object returned by the pattern matches.
			if (holder == thisCircleShape.getPatternPointHolder())
			{
				dependentIndex = CIRCLE_SHAPE_PATTERN_REFERENCE;
			}
			// Always written, even when it is -1, so import can always read "dependentIndex".
			referenceDependent.putInteger(dependentIndex, "dependentIndex");
		}
		
		/// <summary>  add a dependant to the reference depending on the type of object that owns the dependency
		/// </summary>
		public virtual void  addDependenceToReference(System.Object dependent, com.renvonix.rose.RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureUV @ref)
		{
			// The dependent must be the CircleShapePattern rebuilt on import, or this cast throws.
			com.renvonix.engineering.CircleShapePattern thisCircleShape = (com.renvonix.engineering.CircleShapePattern) dependent;
			int dependentIndex = referenceDependent.getInteger("dependentIndex");
			// Only the index written for the pattern point holder re-links a dependency; a stored
			// -1 is skipped.
			if (dependentIndex == CIRCLE_SHAPE_PATTERN_REFERENCE)
			{
				// The reference must be a ReferencePointUV for this index, or the cast throws.
				com.renvonix.constraint.server.ReferencePointUV refPoint = (com.renvonix.constraint.server.ReferencePointUV) @ref;
				// Makes the rebuilt pattern point follow the reference point again, as it did
				// before export.
				refPoint.addDependentPoint(thisCircleShape.getPatternPointHolder());
			}
		}
		
		/* Actual Circle Shape Entity referenced when exporting from internal format to STEP AIM */
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			// Field names written here must match the names read in importObject.
			com.renvonix.engineering.CircleShapePattern cp = (com.renvonix.engineering.CircleShapePattern) source;
			// The shape is exported as its own entity through its own sponsor and stored by
			// reference.
			entity.putObject(getExportObject(cp.getShape()), "principalShape");
			entity.putObject(getExportObject(cp.getStartAngle()), "patternAngle");
			entity.putInteger(cp.getNumShapes(), "shapeCount");
			entity.putDouble(cp.getRadius(), "radius");
			entity.putBoolean(cp.getAngleVector(), "applyAngleVector");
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
			int shapeCount = entity.getInteger("shapeCount");
			double radius = entity.getDouble("radius");
			bool applyAngleVector = entity.getBoolean("applyAngleVector");
			// Argument order differs from the export order: radius comes before the angle.
			return new com.renvonix.engineering.CircleShapePattern(principalShape, radius, patternAngle, shapeCount, applyAngleVector);
		}
	}
}
