/*
 * Holds one annotation and the drafting component that owns it, and answers each alignment query
 * by passing it to the held annotation. The annotation comes from the constructor or
 * setAbstractAnnotation and may be null. Every query checks for that case: the extent query then
 * gives null, and the point and value queries give a new empty Array, so callers can iterate
 * without their own check.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.drawing;
using com.renvonix.drawing.server;

namespace com.renvonix.engineering.server
{
	
	[JavaInterfaces("2;com/renvonix/engineering/IAbstractAnnotationHolder;com/renvonix/engineering/IAlignmentTarget;")]
	public abstract class AbstractAnnotationHolder : com.renvonix.net.collaboration.ReplicatableObject, IAbstractAnnotationHolder, IAlignmentTarget
	{
		private AbstractAnnotation	    abstractAnnotation;
		/// <summary>
		/// Marked NonSerialized, so a serialized holder loses its owner, and the field stays null
		/// after deserialization until setOwner runs again; getOwner and getLocalOwner both read
		/// this field.
		/// </summary>
		[JavaFlags(130)][NonSerialized()]private com.renvonix.drawing.server.DraftingComponent owner;

		public AbstractAnnotationHolder(AbstractAnnotation	abstractAnnotation)  : base()
		{
			this.abstractAnnotation = abstractAnnotation;
			return ;
		} //AbstractAnnotationHolder

		public virtual com.renvonix.engineering.AbstractAnnotation getAbstractAnnotation()
		{
			return this.abstractAnnotation;
		} //getAbstractAnnotation

		public virtual com.renvonix.drawing.server.DraftingComponent getLocalOwner()
		{
			return this.owner;
		} //getLocalOwner

		/// <summary>
		/// Returns the same object as getLocalOwner, typed by the drawing interface instead of the
		/// server class.
		/// </summary>
		public virtual com.renvonix.drawing.IDraftingComponent getOwner()
		{
			return this.owner;
		} //getOwner

		public virtual void setAbstractAnnotation(com.renvonix.engineering.AbstractAnnotation	abstractAnnotation)
		{
			this.abstractAnnotation = abstractAnnotation;
			return ;
		} //setAbstractAnnotation

		public virtual void setOwner(com.renvonix.drawing.server.DraftingComponent	owner)
		{
			this.owner = owner;
			return ;
		} //setOwner

		public virtual com.renvonix.geometry.ExtentUV getAlignExtentUV()
		{
			// The (object) cast makes this a plain reference comparison, so any == operator
			// defined for AbstractAnnotation is not used.
			if ((object)this.abstractAnnotation != null)
			{
				return this.abstractAnnotation.getAlignExtentUV();
			} //if
			// Unlike the list queries below, a missing annotation gives null here, so callers of
			// the extent must check for it.
			return null;
		} //getAlignExtentUV

		public virtual com.fenvovio.jgl.Array getBoundaryPoints()
		{
			if ((object)this.abstractAnnotation != null)
			{
				return this.abstractAnnotation.getBoundaryPoints();
			} //if
			// A fresh Array on each call, so a caller that adds to the returned list does not
			// change what later calls return.
			return new com.fenvovio.jgl.Array();
		} //getBoundaryPoints

		public virtual com.fenvovio.jgl.Sequence getVerticalBoundaryValues()
		{
			if ((object)this.abstractAnnotation != null)
			{
				return this.abstractAnnotation.getVerticalBoundaryValues();
			} //if
			return new com.fenvovio.jgl.Array();
		} //getVerticalBoundaryValues

		public virtual com.fenvovio.jgl.Sequence getHorizontalBoundaryValues()
		{
			if ((object)this.abstractAnnotation != null)
			{
				return this.abstractAnnotation.getHorizontalBoundaryValues();
			} //if
			return new com.fenvovio.jgl.Array();
		} //getHorizontalBoundaryValues

		public virtual com.fenvovio.jgl.Array getCenterPoints()
		{
			if ((object)this.abstractAnnotation != null)
			{
				return this.abstractAnnotation.getCenterPoints();
			} //if
			return new com.fenvovio.jgl.Array();
		} //getCenterPoints

		public virtual com.fenvovio.jgl.Sequence getVerticalCenterValues()
		{
			if ((object)this.abstractAnnotation != null)
			{
				return this.abstractAnnotation.getVerticalCenterValues();
			} //if
			return new com.fenvovio.jgl.Array();
		} //getVerticalCenterValues

		public virtual com.fenvovio.jgl.Sequence getHorizontalCenterValues()
		{
			if ((object)this.abstractAnnotation != null)
			{
				return this.abstractAnnotation.getHorizontalCenterValues();
			} //if
			return new com.fenvovio.jgl.Array();
		} //getHorizontalCenterValues

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(4227077)]public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// The value from ObjectImpl.clone is discarded; the copy returned comes from
			// base.MemberwiseClone, cast back to this type.
			return (com.renvonix.engineering.server.AbstractAnnotationHolder)base.MemberwiseClone();
		} //clone

		[JavaFlags(4227073)]public override string ToString()
		{
			// AnnotationHolder overrides this to print its annotation instead.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		} //toString

	} //AbstractAnnotationHolder
}
