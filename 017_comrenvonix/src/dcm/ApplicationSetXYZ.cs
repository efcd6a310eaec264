using System;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;
using com.fenvovio.jgl.algorithms;
using java.util;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.constraint.server;

namespace com.renvonix.dcm
{
	/// <summary>
	/// Overview:
	///		A PartXYZ is comprised of figures including local coordinate systems and geometries.  The PartXYZ
	///	maintains a set (ApplicationSetXYZ) from which the Part builds geometry or interacts with external
	///	referencing APIs.
	///
	///		The DimensionSet maintains referencing semantics for geometry in the system and thier respective
	///	positions in the tree structure.    The set contains geometry that may be referenced outside the
	///	set AND inside the set.
	///
	///		What are we trying to do?  We need transforms to propagate to all listeners of geometry in the
	///	system. A dimension will never transform a figure it references by itself (transform is ignored) as
	///	this would be useless.  Several breakpoints exist for this, consider moving the set temporarily
	///	while transforming geometry in the set.  What should dimensions transform if this happens?  None
	///	of the figures are referenced directly, they only referenced by the Part.  The dimensions would
	///	perform as if none of it's geometry were changing - not what we want.  Another problem shows what	
	///	geometry transformations we need to provide.  Consider a coordinate system being moved during
	///	dimensiong (dimensions must reference some of it's figures at this time).  The coordinate system will
	///	be transformed, the dimensions must respond accordingly or bad things happen.  Consider also that
	///	the the transformation of the referenced coordinate system will transform other coordinate systems it
	///	depends on and each depending coordinate system must propagate it's transform to it's dependents.
	///	this is a tricky situation (not talking about the IApplicationTransformListenerXYZ here).
	///
	///		The ApplicationSetXYZ guarantee's that transforms will be applied to all geometry in the set, when
	///	a transform happens then all of the dependents are transformed.
	/// </summary>
	[JavaInterfaces("2;com/renvonix/constraint/IReferenceSetXYZ;com/renvonix/dcm/IApplicationSetXYZ;")]
	public sealed class ApplicationSetXYZ : ApplicationGeometryXYZ, IReferenceSetXYZ, IApplicationSetXYZ
	{
		/// <summary>
		/// A 3D set that tracks member geometry for the solver and a list of dependents that
		/// receive its transforms.
		/// </summary>
		public ApplicationSetXYZ(com.renvonix.dcm.DimensionSystemAdapterXYZ context) : base(context, 10)
		{}

		public void addDependentTransform(com.renvonix.geometry.ITransformHolderXYZ dependent)
		{
			if (dependents == null)
			{
				// OrderedSet keeps dependents unique, so adding one twice registers it once.
				dependents = new OrderedSet();
			}
			dependents.add(dependent);
		}

		public Sequence getDependentTransforms()
		{
			Sequence result;

			result = new Array();
			if (dependents != null)
			{
				// Returns a new Array, so changes to the result do not touch the dependents.
				Copying.copy(dependents, result);
			}
			return result;
		}

		public Sequence getIncludedFigures()
		{
			Sequence included;

			// A copy is returned so removal during iteration is possible.
			included = this.primitiveFigures != null ? (Sequence) this.primitiveFigures.MemberwiseClone() : new Array();
			return included;
		}

		public void include(IReferenceFigureXYZ figure)
		{
			ApplicationGeometryXYZ geom;

			// Every figure passed in must be an ApplicationGeometryXYZ, or the cast throws.
			geom = (ApplicationGeometryXYZ) figure;
			// A figure already present is ignored, which keeps reference counts balanced.
			if ((primitiveFigures != null) && primitiveFigures.contains(geom))
			{
				return;
			}

			// The set and the figure each gain a reference before the solver moves the geometry
			// into the set.
			this.addReference();
			geom.addReference();

			// Tell the system to inforcement the moving of geometry from figure to set.
			getOwner().getSystem().moveToSet(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(geom), COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(this));
			this.primitiveInclude(geom);
		}

		public void include(Sequence geometries)
		{
			ForwardIterator iter = geometries.start();

			while (!iter.atEnd())
			{
				// get then advance is used; mixing in nextElement here would skip elements.
				this.include((IReferenceFigureXYZ)iter.get());
				iter.advance();
			}
		}

		public void remove(IReferenceFigureXYZ figure)
		{
			// Any exception, including null primitiveFigures before the first include, is
			// swallowed, so remove on an empty set does nothing.
			try
			{
				ApplicationGeometryXYZ geom;

				geom = (ApplicationGeometryXYZ) figure;
				if (primitiveFigures.contains(geom) == false)
				{
					return;
				}

				this.getOwner().getSystem().moveToSet(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(geom), null);
				geom.removeReference();
				this.removeReference();
				this.primitiveFigures.remove(geom);
			}
			catch (Exception e)
			{
			}
		}
		
		/// <summary>
		/// Iterates a copy so primitiveFigures can shrink in the loop; unlike remove, it has no
		/// exception guard.
		/// </summary>
		public void removeAll()
		{
			Sequence incl;

			incl = getIncludedFigures();
			ForwardIterator iter = incl.start();
			while (!iter.atEnd())
			{
				ApplicationGeometryXYZ geom = (ApplicationGeometryXYZ) iter.get();

				getOwner().getSystem().moveToSet(COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(geom), null);
				geom.removeReference();
				this.removeReference();
				this.primitiveFigures.remove(geom);

				iter.advance();
			}
		}

		public void primitiveInclude(ApplicationGeometryXYZ figure)
		{
			if (this.primitiveFigures == null)
			{
				this.primitiveFigures = new Array();
			}

			this.primitiveFigures.add(figure);
		}

		[JavaFlags(0)]
		public override void reApply(com.renvonix.dcm.DimensionSystemAdapterXYZ context)
		{
			base.reApply(context);
			if (this.primitiveFigures != null)
			{
				// We discard the current set of include figures and reinclude them to setup references correctly.
				Sequence figs = primitiveFigures;

				// Nulling first lets include re-add each figure instead of treating it as already
				// present.
				primitiveFigures = null;	// This nulls the old set so we do not have to reallocate in include().

				ForwardIterator iter = figs.start();
				while (!iter.atEnd())
				{
					// Each re-include adds references again for the set and the figure.
					this.include((IReferenceFigureXYZ) iter.nextElement());
				}
			}
		}

		[JavaFlags(4)]
		public override void implementTransform(TransformXYZ transform)
		{
			// With no dependents registered, a transform has no effect.
			if (dependents == null)
			{
				return;
			}

			Enumeration iter = dependents.elements();

			while (iter.hasMoreElements())
			{
				// Each dependent is cast to ITransformListenerXYZ, so a registered holder that
				// does not implement it throws here.
				ITransformListenerXYZ figure = (ITransformListenerXYZ) iter.nextElement();
				figure.applyTransform(transform);
			}
		}

		[JavaFlags(4)]
		public override void updateDependents()
		{
		}

		private Sequence primitiveFigures;
		private OrderedSet dependents;
	}
}
