/*
 * Places a shared block definition into a drawing as an instance with its own position, x and y
 * scale, rotation, header properties, ID and tagged field instances. getInstanceTransform turns
 * these settings into one transform. getFigure, the extent methods, isExplodable and the nested
 * tagged field collection all apply it. getAllTaggedFieldInstances gathers this instance's tagged
 * fields plus, recursively, those of every block instance inside its definition, caching them with
 * an index-aligned list of transforms. Adding or replacing tagged fields clears that cache, and
 * the fixed flag only blocks position changes.
 */
using com.renvonix.geometry;
using com.renvonix.net.collaboration;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.engineering.server
{

	[System.Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IBlockInstance;")]
	public class BlockInstance:ReplicatableObject, IBlockInstance
	{
		private com.renvonix.geometry.AngleUV rotationAngle;
		private BlockDefinition definition;
		/// <summary>
		/// When true, setPositionPoint and therefore applyTansform leave the position unchanged;
		/// the scale and rotation setters ignore this flag.
		/// </summary>
		private bool isFixed;
		private double xScale;
		private double yScale;
		/// <summary>
		/// Holds 0 until setID is called, since no constructor sets it.
		/// </summary>
		private int ID;
		private EntityHeaderProperties headerProperties;
		private com.renvonix.geometry.PointUV positionPoint;
		/// <summary>
		/// Tagged field instances attached directly to this instance; each one has had
		/// setBlockInstance(this) called on it.
		/// </summary>
		private Sequence taggedFieldInstances;
		/// <summary>
		/// Parallel to allTaggedFieldInstances: the entry at index i is the transform for the field
		/// at index i, and it is the identity for this instance's own fields.
		/// </summary>
		private Sequence transformsForTaggedFieldInstances;
		/// <summary>
		/// Cache of own plus nested tagged fields; empty means not yet computed, so an instance
		/// with no tagged fields anywhere recomputes it on every call.
		/// </summary>
		private Sequence allTaggedFieldInstances;

		/// <summary>Constructs a new BlockInstance under the assumption that it has not rotation factor (i.e. has a rotation angle of 0) and that it
		/// has no scale factors (i.e. x and y scale are both one)
		/// 
		/// </summary>
		/// <param name="definition">the definition create an instance of
		/// </param>
		/// <param name="positionPoint">the snap point of this instance
		/// </param>
		public BlockInstance(BlockDefinition definition, com.renvonix.geometry.PointUV positionPoint, Sequence taggedFieldInstances, EntityHeaderProperties headerProperties):this(definition, positionPoint, 1, 1, com.renvonix.geometry.AngleUV.ZERO, taggedFieldInstances, headerProperties)
		{
		}

		/// <summary> Constructs a new BlockInstance under the assumption that it has no TaggedFieldDefinition instances
		/// 
		/// </summary>
		/// <param name="definition">the definition create an instance of
		/// </param>
		/// <param name="positionPoint">the snap point of this instance
		/// </param>
		/// <param name="xScale">the radial x scalar
		/// </param>
		/// <param name="yScale">the radial y scalar
		/// </param>
		/// <param name="rotationAngle">the rotation angle
		/// </param>
		/// <param name="headerProperties">the entity header properties of this block
		/// </param>
		public BlockInstance(BlockDefinition definition, com.renvonix.geometry.PointUV positionPoint, double xScale, double yScale, com.renvonix.geometry.AngleUV rotationAngle, EntityHeaderProperties headerProperties):this(definition, positionPoint, xScale, yScale, rotationAngle, null, headerProperties)
		{
		}

		/// <summary> Constructs a new BlockInstance from an existing BlockDefinition, as well as an optional set of TaggedFieldDefinition instances
		/// 
		/// </summary>
		/// <param name="definition">the definition create an instance of
		/// </param>
		/// <param name="positionPoint">the snap point of this instance
		/// </param>
		/// <param name="xScale">the radial x scalar
		/// </param>
		/// <param name="yScale">the radial y scalar
		/// </param>
		/// <param name="rotationAngle">the rotation angle
		/// </param>
		/// <param name="taggedFieldInstances">an optional set of the TaggedFieldDefinition instances
		/// </param>
		/// <param name="headerProperties">the entity header properties of this block
		/// </param>
		public BlockInstance(BlockDefinition definition, com.renvonix.geometry.PointUV positionPoint, double xScale, double yScale, com.renvonix.geometry.AngleUV rotationAngle, Sequence taggedFieldInstances, EntityHeaderProperties headerProperties):base()
		{
			// Defaults are set first and then replaced by the arguments; only a null
			// taggedFieldInstances keeps its empty default list.
			this.rotationAngle = com.renvonix.geometry.AngleUV.ZERO;
			isFixed = false;
			this.xScale = 1;
			this.yScale = 1;
			this.taggedFieldInstances = new Array();
			transformsForTaggedFieldInstances = new Array();
			allTaggedFieldInstances = new Array();

			this.definition = definition;
			this.headerProperties = headerProperties;
			this.positionPoint = positionPoint;
			this.rotationAngle = rotationAngle;
			this.xScale = xScale;
			this.yScale = yScale;

			if (taggedFieldInstances != null)
			{
				// The passed sequence becomes the field itself instead of being added to the empty
				// Array, so both references see later changes. The loop relies on nextElement
				// advancing the iterator, and it links every element back to this instance.
				this.taggedFieldInstances = taggedFieldInstances;
				ForwardIterator ftf = taggedFieldInstances.start();
				while (!ftf.atEnd())
				{
					((TaggedFieldInstance) ftf.nextElement()).setBlockInstance(this);
				}
			}
		}

		
		/*
		* see IBlockInstance.getFigure
		*/
		virtual public FigureUV getFigure()
		{
			// Returns null when there is no definition or the definition has no figure; otherwise
			// the transform is applied to the result of copy() rather than to the definition's
			// figure.
			FigureUV figureUV = definition == null?null:definition.getFigure();
			if (figureUV != null)
			{
				figureUV = figureUV.copy();
				figureUV.applyTransform(getInstanceTransform());
			}
			return figureUV;
		}
		
		/*
		* see IBlockInstance.applyScale
		*/
		virtual public void  applyScale(double scaleFactor)
		{
			// Scales both axes by the same factor relative to their current values; for example,
			// xScale 2 and yScale 0.5 with factor 3 become 6 and 1.5.
			xScale *= scaleFactor;
			yScale *= scaleFactor;
		}
		
		/*
		* see IBlockInstance.applyTransform
		*/
		virtual public void  applyTansform(com.renvonix.geometry.TransformUV transform)
		{
			// Only the position point is mapped through the transform, leaving rotation and scale
			// unchanged; a fixed instance ignores the new point because setPositionPoint checks
			// isFixed.
			setPositionPoint(transform.transform(positionPoint));
		}
		
		/*
		* see IBlockInstance.getTaggedFieldInstances
		*/
		virtual public Sequence getTaggedFieldInstances()
		{
			// Returns a MemberwiseClone of the own-field list rather than the field, and it
			// excludes fields from nested blocks.
			return (Sequence) taggedFieldInstances.MemberwiseClone();
		}
		
		/*
		* see IBlockInstance.getAllTaggedFieldInstances
		*/
		virtual public Sequence getAllTaggedFieldInstances()
		{
			// A non-empty cache is reused. Only setTaggedFieldInstances and addTaggedFieldInstance
			// clear it, so changing position, scale or rotation afterwards leaves previously
			// computed nested transforms as they were.
			if (!(allTaggedFieldInstances).isEmpty())
			{
				return (Sequence) allTaggedFieldInstances.MemberwiseClone();
			}
			
			BlockInstance thisBlockInstance = this;
			
			// ok, lets compute it
			Copying.copy(taggedFieldInstances, allTaggedFieldInstances);
			
			// lets initialize the transforms to identity
			ForwardIterator fti = allTaggedFieldInstances.start();
			// One identity transform is added per own field so the two lists stay index-aligned
			// before nested fields are appended.
			while (!fti.atEnd())
			{
				transformsForTaggedFieldInstances.add(com.renvonix.geometry.TransformUV.IDENTITY_TRANSFORM);
				fti.advance();
			}
			// Nested block instances of the definition are visited in order, and each one's full
			// list, which recurses into its own definition, is appended after the own fields.
			// Example: one own field and a child holding two fields give three fields and
			// transforms [identity, t1.multiply(T), t2.multiply(T)], where T is this instance's
			// transform.
			BlockDefinition bd = getDefinitionLocal();
			if (bd != null)
			{
				ForwardIterator fbd = bd.getInstances().start();
				while (!fbd.atEnd())
				{
					thisBlockInstance.collectSubTaggedFieldInstancesAndTransforms((BlockInstance) fbd.nextElement());
				}
			}
			return (Sequence) allTaggedFieldInstances.MemberwiseClone();
		}
		
		/*
		* see IBlockInstance.getTransformsForTaggedFieldInstances
		*/
		virtual public Sequence getTransformsForTaggedFieldInstances()
		{
			// When the cache is empty, getAllTaggedFieldInstances fills the transform list and its
			// returned clone becomes the new cache. The transform list itself is returned without
			// cloning, so callers share it.
			if ((allTaggedFieldInstances).isEmpty())
			{
				allTaggedFieldInstances = getAllTaggedFieldInstances();
			}
			return transformsForTaggedFieldInstances;
		}
		
		/*
		* see IBlockInstance.getID
		*/
		virtual public int getID()
		{
			return this.ID;
		}
		
		/*
		* see IBlockInstance.getInstanceTransform
		*/
		virtual public com.renvonix.geometry.TransformUV getInstanceTransform()
		{
			// Read in array order, the steps move the definition's snap point to the origin, scale
			// by xScale and yScale, rotate, move back by the snap point, then shift by position
			// minus snap. Together the last two steps move by the position point, so the snap
			// point lands on positionPoint. Example: snap (2, 0), position (5, 5), scale 1 and
			// angle 0 send (2, 0) to (0, 0), back to (2, 0), then to (5, 5).
			com.renvonix.geometry.TransformUV[] transformList = new com.renvonix.geometry.TransformUV[5];
			transformList[0] = com.renvonix.geometry.TransformUV.newTranslation(- definition.getSnapPoint().u, - definition.getSnapPoint().v);
			transformList[1] = com.renvonix.geometry.TransformUV.newScale(xScale, yScale);
			transformList[2] = com.renvonix.geometry.TransformUV.newRotation(rotationAngle);
			transformList[3] = com.renvonix.geometry.TransformUV.newTranslation(definition.getSnapPoint().u, definition.getSnapPoint().v);
			transformList[4] = com.renvonix.geometry.TransformUV.newTranslation(positionPoint.u - definition.getSnapPoint().u, positionPoint.v - definition.getSnapPoint().v);
			return com.renvonix.geometry.TransformUV.newConcatenation(transformList);
		}
		
		/*
		* see IBlockInstance.getDefinition
		*/
		virtual public IBlockDefinition getDefinition()
		{
			return definition;
		}
		
		virtual public BlockDefinition getDefinitionLocal()
		{
			return definition;
		}
		
		virtual public com.renvonix.geometry.ExtentUV getExtents()
		{
			// Starts from a new ExtentUV and unions the transformed figure's extents, so with no
			// figure the new ExtentUV is returned unchanged. getFigure runs twice, building two
			// transformed copies.
			com.renvonix.geometry.ExtentUV bounds = new com.renvonix.geometry.ExtentUV();
			if (getFigure() != null)
			{
				bounds = bounds.union(getFigure().getExtents());
			}
			return bounds;
		}
		
		virtual public com.renvonix.geometry.ExtentUV getExtentsForTaggedFieldInstances()
		{
			// Starts from EMPTY_UV and, for every own and nested tagged field, unions its
			// definition's getExtents(1) mapped through getInstanceTransform, the same transform
			// for every field.
			com.renvonix.geometry.ExtentUV taggedFieldExtents = com.renvonix.geometry.ExtentUV.EMPTY_UV;
			ForwardIterator feti = getAllTaggedFieldInstances().start();
			while (feti.hasMoreElements())
			{
				TaggedFieldInstance tfi = (TaggedFieldInstance) feti.nextElement();
				TaggedFieldDefinition tfd = (TaggedFieldDefinition) tfi.getTaggedFieldDefinition();
				com.renvonix.geometry.ExtentUV tfb = getInstanceTransform().transform(tfd.getExtents(1));
				taggedFieldExtents = taggedFieldExtents.union(tfb);
			}
			return taggedFieldExtents;
		}
		
		/*
		* see IBlockInstance.getHeaderProperties
		*/
		virtual public EntityHeaderProperties getHeaderProperties()
		{
			return headerProperties;
		}
		
		/*
		* see IBlockInstance.getIsFixed
		*/
		virtual public bool getIsFixed()
		{
			return isFixed;
		}
		
		/*
		* see IBlockInstance.getLineStyle
		*/
		virtual public com.renvonix.geometry.LineStyle getLineStyle(EntityLayerManager layerManager)
		{
			// Resolving the style is left to the header properties with the given layer manager.
			return headerProperties.getLineStyle(layerManager);
		}
		
	    /*
		* see IBlockInstance.getPositionPoint
		*/
		virtual public com.renvonix.geometry.PointUV getPositionPoint()
		{
			return positionPoint;
		}
		
		/*
		* see IBlockInstance.getPrimitives
		*/
		virtual public Sequence getPrimitives()
		{
			// Returns the definition's display primitives without applying this instance's
			// transform.
			return definition.getDisplayPrimitives();
		}
		
		/*
		* see IBlockInstance.getScaleX
		*/
		virtual public double getxScale()
		{
			return xScale;
		}
		
		/*
		* see IBlockInstance.getScaleY
		*/
		virtual public double getyScale()
		{
			return yScale;
		}
		
		/*
		* see IBlockInstance.getRotationAngle
		*/
		virtual public com.renvonix.geometry.AngleUV getRotationAngle()
		{
			return rotationAngle;
		}
		
		/*
		* see IBlockInstance.hasTaggedFieldInstances
		*/
		virtual public bool hasTaggedFieldInstances()
		{
			// Counts nested fields too, and fills the cache as a side effect.
			return !getAllTaggedFieldInstances().isEmpty();
		}
		
		
		/*
		* see IBlockInstance.isExplodable
		*/
		virtual public bool isExplodable()
		{
			// For each block instance inside the definition, the child's transform and this one
			// are concatenated, and d is the dot product of rows (m00, m01) and (m10, m11). Any
			// |d| above 1e-6 makes the result false, so a definition without instances is always
			// explodable. Example: m00 = 1, m01 = 0, m10 = 0.5, m11 = 1 give d = 0.5, hence false;
			// a pure rotation has perpendicular rows and d = 0.
			java.util.Enumeration blockInstancesE = getDefinition().getInstances().elements();
			bool retVal = true;
			com.renvonix.geometry.TransformUV[] transforms = new com.renvonix.geometry.TransformUV[2];
			transforms[1] = getInstanceTransform();
			while (blockInstancesE.hasMoreElements())
			{
				BlockInstance child = (BlockInstance) blockInstancesE.nextElement();
				transforms[0] = child.getInstanceTransform();
				com.renvonix.geometry.TransformUV transform = com.renvonix.geometry.TransformUV.newConcatenation(transforms);
				double d = transform.m00 * transform.m10 + transform.m01 * transform.m11;
				if (System.Math.Abs(d) > (1E-06))
				{
					retVal = false;
					break;					
				}
			}
			return retVal;
		}
		
		/*
		* see IBlockInstance.setTaggedFieldInstances
		*/
		virtual public void  setTaggedFieldInstances(Sequence newTaggedFieldInstances)
		{
			// All three lists are cleared first, so the nested cache is rebuilt on the next
			// getAllTaggedFieldInstances call. The new elements are then added to the existing
			// list, each linked to this instance.
			taggedFieldInstances.clear();
			allTaggedFieldInstances.clear();
			transformsForTaggedFieldInstances.clear();
			ForwardIterator fti = newTaggedFieldInstances.start();
			while (!fti.atEnd())
			{
				TaggedFieldInstance tfi = (TaggedFieldInstance) fti.nextElement();
				tfi.setBlockInstance(this);
				taggedFieldInstances.add(tfi);
			}
		}
		
		/*
		* see IBlockInstance.addTaggedFieldInstance
		*/
		virtual public void  addTaggedFieldInstance(TaggedFieldInstance fieldInstance)
		{	
			fieldInstance.setBlockInstance(this);
			taggedFieldInstances.add(fieldInstance);
			// Clearing both caches stops the next getAllTaggedFieldInstances from returning a list
			// that lacks the new field.
			allTaggedFieldInstances.clear();
			transformsForTaggedFieldInstances.clear();
		}
		
		/*
		* see IBlockInstance.setID
		*/
		virtual public void  setID(int ID)
		{
			this.ID = ID;
		}
		
		/*
		* see IBlockInstance.setHeaderProperties
		*/
		virtual public void  setHeaderProperties(EntityHeaderProperties headerProperties)
		{
			this.headerProperties = headerProperties;
		}
		
		/*
		* see IBlockInstance.setPositionPoint
		*/
		virtual public void  setPositionPoint(com.renvonix.geometry.PointUV positionPoint)
		{
			// A fixed instance keeps its position, and the call is silently ignored.
			if (!isFixed)
			{
				this.positionPoint = positionPoint;
			}
		}
		
		/*
		* see IBlockInstance.setIsFixed
		*/
		virtual public void  setIsFixed(bool isFixed)
		{
			this.isFixed = isFixed;
		}
		
		/*
		* see IBlockInstance.setRotationAngle
		*/
		virtual public void  setRotationAngle(com.renvonix.geometry.AngleUV rotationAngle)
		{
			this.rotationAngle = rotationAngle;
		}
		
		/*
		* see IBlockInstance.setScaleX
		*/
		virtual public void  setXScale(double xScale)
		{
			this.xScale = xScale;
		}
		
		/*
		* see IBlockInstance.setScaleY
		*/
		virtual public void  setYScale(double yScale)
		{
			this.yScale = yScale;
		}
		
		virtual public void  terminate()
		{
			// Only the definition is terminated; the tagged fields and this instance's own
			// settings are left as they are.
			if (definition != null)
				definition.terminate();
		}
		
		/*
		* see IBlockInstance.updateDefinition
		*/
		virtual public bool updateDefinition(BlockDefinition definition)
		{
			// True when the same definition object is passed; otherwise the result comes from the
			// current definition's updateDefinition.
			return this.definition == definition || this.definition.updateDefinition(definition);
		}
		
		private void collectSubTaggedFieldInstancesAndTransforms(BlockInstance subBlockInstance)
		{
			// Both iterators advance one element per pass, but the loop stops on the transform
			// list, so the two lists must be the same length. Each nested transform is multiplied
			// by this instance's transform before it is appended.
			ForwardIterator ftf = subBlockInstance.getAllTaggedFieldInstances().start();
			ForwardIterator ftr = subBlockInstance.getTransformsForTaggedFieldInstances().start();

			while (!ftr.atEnd())
			{
				allTaggedFieldInstances.add((TaggedFieldInstance) ftf.nextElement());
				com.renvonix.geometry.TransformUV tranform = (com.renvonix.geometry.TransformUV) ftr.nextElement();
				tranform = tranform.multiply(getInstanceTransform());
				transformsForTaggedFieldInstances.add(tranform);
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(0x408005)]
		public override object MemberwiseClone()
		{
			// The value from ObjectImpl.clone is not kept; the returned copy comes from the base
			// class's MemberwiseClone.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override System.String ToString()
		{
			// The text comes from ObjectImpl.jloToString, not from any field of this instance.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
