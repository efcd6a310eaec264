/*
 * Gives a drawing component its own block definition and two owned lists of holders, one for
 * annotations and one for redlines. Holders come in through a single entry point that checks their
 * runtime type and sends them to the matching list, which also makes this component their owner.
 * Removal clears that ownership again. Lookup, copy and extent methods walk these lists. terminate
 * releases the lists and the block definition, so it must be the last call made on the component.
 */
using System;
using java.lang;
using java.util;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.drawing.server;
using com.fenvovio.jgl;
using com.ms.com;

namespace com.renvonix.drawing.server
{
	
	public abstract class DraftingComponent : NamedDrawingComponent, IDraftingComponent, IBlockDefinitionOwner
	{
		public abstract IDrawingSheet getSheet();
		public abstract double getDesignUnitAdjustedScale();
		public abstract com.renvonix.geometry.ExtentUV getExtents();
		public abstract com.renvonix.geometry.ExtentUV getExtents(bool useTolerance);
		public abstract double getScale();
		public abstract double getScaleDenominator();
		public abstract double getScaleNumerator();
		public abstract com.renvonix.geometry.ExtentUV getTightExtents();
		private BlockDefinition blockDefinition;
		
		private com.fenvovio.jgl.DList annotations;
		private com.fenvovio.jgl.DList redlines;
		public DraftingComponent(DrawingWorkspace workspace) : base(workspace)
		{
			// The block definition comes from a newly created block workspace, and ownership is
			// set only after both lists exist.
			blockDefinition = com.renvonix.engineering.server.BlockWorkspace.newBlockWorkspace().getOwnedBlockLocal();
			annotations = new com.fenvovio.jgl.DList();
			redlines = new com.fenvovio.jgl.DList();
			blockDefinition.setOwner(this);
		}
		public virtual IBlockDefinition getBlockDefinition()
		{
			return blockDefinition;
		}
		
		public virtual void  addAbstractAnnotationHolder(AbstractAnnotationHolder holder)
		{
			// A holder that is neither an annotation nor a redline holder is ignored without
			// error.
			if (holder is AnnotationHolder)
			{
				addAnnotationHolder((AnnotationHolder) holder);
			}
			else if (holder is RedlineHolder)
			{
				addRedlineHolder((RedlineHolder) holder);
			}
		}
		
		/// <summary>
		/// Annotation and redline holders are removed from their list and disowned here.
		/// </summary>
		public virtual void  removeAbstractAnnotationHolder(AbstractAnnotationHolder holder)
		{
			if (holder is AnnotationHolder)
			{
				// The owner is cleared only for the two recognised holder types; any other holder
				// is left untouched.
				annotations.remove(holder);
				holder.setOwner(null);
			}
			else if (holder is RedlineHolder)
			{
				redlines.remove(holder);
				holder.setOwner(null);
			}
		}
		
		public virtual AnnotationHolder getAnnotationHolder(Annotation annotation)
		{
			// Linear scan that returns the first holder whose annotation equals the argument, or
			// null if none does. Because object.Equals treats two nulls as equal, a null argument
			// matches a holder that has no annotation.
			ForwardIterator iterator = annotations.start();
			while (!iterator.atEnd())
			{
				AnnotationHolder holder = (AnnotationHolder)iterator.nextElement();
				if (object.Equals(holder.getAnnotation(), annotation))
				{
					return holder;
				}
			}
			return null;
		}
		
		public virtual Sequence getAnnotationHolders()
		{
			// Callers get a separate DList instance made by MemberwiseClone, not the field itself.
			return (Sequence) annotations.MemberwiseClone();
		}
		
		/// <summary>
		/// Appends to the caller's collection without clearing it first.
		/// </summary>
		public virtual void  getAllAnnotationHolders(Sequence targetCollection)
		{
			ForwardIterator it = annotations.start();
			while (it.hasMoreElements())
			{
				AnnotationHolder subject = (AnnotationHolder) it.get();
				targetCollection.add(subject);
				it.advance();
			}
		}
		
		public virtual void  getAllDimensions(Sequence targetCollection)
		{
			Sequence dims = getBlockDefinition().getDimensions();
			ForwardIterator it = dims.start();
			while (it.hasMoreElements())
			{
				// Each element of the block definition's dimensions is cast, so an element that is
				// not an IBlockDimension throws InvalidCastException.
				targetCollection.add((IBlockDimension) it.get());
				it.advance();
			}
		}
		
		public virtual BlockDefinition getBlockDefinitionLocal()
		{
			return this.blockDefinition;
		}
		
		public virtual Sequence getRedlineHolders()
		{
			return (Sequence) redlines.MemberwiseClone();
		}
		
		public virtual Restorer removeAnnotation(IAnnotationHolder annotation)
		{
			// Unlike removeAbstractAnnotationHolder, this leaves the holder's owner unchanged and
			// only hands back a restorer built over the annotation list.
			return new DListRemovalRestorer(annotations, annotation);
		}
		
		public virtual Restorer removeRedline(IRedlineHolder redline)
		{
			return new DListRemovalRestorer(redlines, redline);
		}
		
		public virtual void  terminate()
		{
			annotations = null;
			redlines = null;
			// The block definition is nulled after it is terminated, so a second terminate call
			// skips it.
			if (blockDefinition != null)
			{
				blockDefinition.terminate();
				blockDefinition = null;
			}
			setWorkspace(null);
		}
		
		virtual public ExtentUV getAbstractAnnotationExtents()
		{
			// The result starts empty and grows by union, so empty lists or holders with nothing
			// attached give EMPTY_UV.
			ExtentUV retval = ExtentUV.EMPTY_UV;
			
			ForwardIterator annosIter = annotations.start();
			while (!annosIter.atEnd())
			{
				AnnotationHolder atn = (AnnotationHolder)annosIter.nextElement();
				Annotation annotation = atn.getAnnotation();
				if (annotation != null)
				{
					retval = retval.union(annotation.getExtents());
				}
			}
			
			ForwardIterator redlinesIter = redlines.start();
			while (!redlinesIter.atEnd())
			{
				RedlineHolder red = (RedlineHolder)redlinesIter.nextElement();
				Redline redline = red.getRedline();
				if (redline != null)
				{
					// Redlines add their extents in millimetres without the leader, while
					// annotations add their plain getExtents.
					retval = retval.union(redline.getExtentsInMillimetersWithoutLeader());
				}
			}
			
			return retval;
		}
		
		private void  addAnnotationHolder(AnnotationHolder annotationHolder)
		{
			annotations.add(annotationHolder);
			annotationHolder.setOwner(this);
		}
		
		private void  addRedlineHolder(RedlineHolder holder)
		{
			redlines.add(holder);
			holder.setOwner(this);
		}
	}
}
