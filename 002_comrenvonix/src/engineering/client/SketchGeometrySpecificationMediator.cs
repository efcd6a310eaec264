/*
 * Edits one piece of sketch reference geometry: it watches the current selection, rebuilds a
 * geometry info holder from it, and commits the result to the sketch session. SelectionFilter
 * keeps only block primitives and reference figures, and noteChanges turns that filtered selection
 * into entities and a fresh holder from the subclass factory. For an existing geometry,
 * setCurrentGeometry sends its producer through the router to a connector that adds the producer's
 * inputs back into entities and the context selection. commitPendingChanges builds a producer from
 * the holder and either adds new reference geometry or modifies currentGeometry. onActivate starts
 * observing the selection and onDeactivate stops it and resets every field to its starting value.
 */
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;
namespace com.renvonix.engineering.client
{
	public abstract class SketchGeometrySpecificationMediator : BlockDefinitionMediator
	{
		/// <summary>
		/// Lets through only candidates that are IBlockPrimitive or IReferenceFigureUV and returns
		/// null for all others.
		/// </summary>
		public class SelectionFilter : SelectionRebroadcaster
		{
			private SketchGeometrySpecificationMediator mediator;

			public override object rebroadcastObject(object candidate)
			{
				return (!(candidate is IBlockPrimitive) && !(candidate is IReferenceFigureUV)) ? null : candidate;
			}

			public SelectionFilter(SketchGeometrySpecificationMediator mediator, Notable notable)
				: base(notable)
			{
				this.mediator = mediator;
			}
		}

		/// <summary>
		/// Each connector is registered in the constructor under one producer interface; execute
		/// casts instance to that interface, ignores argument, and feeds the producer's inputs to
		/// addEntityToSelection.
		/// </summary>
		public class OneLineAxisConnector : IRouteConnector
		{
			private SketchGeometrySpecificationMediator mediator;

			public virtual void execute(object instance, object argument)
			{
				IOneLineSketchAxisProducer oneLineSketchAxisProducer = (IOneLineSketchAxisProducer)instance;
				this.mediator.addEntityToSelection(oneLineSketchAxisProducer.getPrimitive());
			}

			public OneLineAxisConnector(SketchGeometrySpecificationMediator mediator)
			{
				this.mediator = mediator;
			}
		}

		public class TwoPointAxisConnector : IRouteConnector
		{
			private SketchGeometrySpecificationMediator mediator;

			public virtual void execute(object instance, object argument)
			{
				ITwoPointSketchAxisProducer twoPointSketchAxisProducer = (ITwoPointSketchAxisProducer)instance;
				// Points are added in order, first point then second, so entities keeps that order
				// when both have targets.
				this.mediator.addEntityToSelection(twoPointSketchAxisProducer.getReferencePoint1());
				this.mediator.addEntityToSelection(twoPointSketchAxisProducer.getReferencePoint2());
			}

			public TwoPointAxisConnector(SketchGeometrySpecificationMediator mediator)
			{
				this.mediator = mediator;
			}
		}

		public class PointNormalAxisConnector : IRouteConnector
		{
			private SketchGeometrySpecificationMediator mediator;

			public virtual void execute(object instance, object argument)
			{
				IPointNormalSketchAxisProducer pointNormalSketchAxisProducer = (IPointNormalSketchAxisProducer)instance;
				this.mediator.addEntityToSelection(pointNormalSketchAxisProducer.getReferencePoint());
			}

			public PointNormalAxisConnector(SketchGeometrySpecificationMediator mediator)
			{
				this.mediator = mediator;
			}
		}

		public class PointSketchPointConnector : IRouteConnector
		{
			private SketchGeometrySpecificationMediator mediator;

			public virtual void execute(object instance, object argument)
			{
				IPointSketchPointProducer pointSketchPointProducer = (IPointSketchPointProducer)instance;
				this.mediator.addEntityToSelection(pointSketchPointProducer.getReferencePoint());
			}

			public PointSketchPointConnector(SketchGeometrySpecificationMediator mediator)
			{
				this.mediator = mediator;
			}
		}

		public class TwoFigurePointConnector : IRouteConnector
		{
			private SketchGeometrySpecificationMediator mediator;

			public virtual void execute(object instance, object argument)
			{
				ITwoFigureSketchPointProducer twoFigureSketchPointProducer = (ITwoFigureSketchPointProducer)instance;
				// Same ordering as the two-point connector: first primitive, then second.
				this.mediator.addEntityToSelection(twoFigureSketchPointProducer.getPrimitive1());
				this.mediator.addEntityToSelection(twoFigureSketchPointProducer.getPrimitive2());
			}

			public TwoFigurePointConnector(SketchGeometrySpecificationMediator mediator)
			{
				this.mediator = mediator;
			}
		}

		/// <summary>
		/// Offset distance, 0.0 when inactive; it is read back from one-line axis producers in
		/// setLocalParameters.
		/// </summary>
		private double offset;

		private Router router;

		/// <summary>
		/// Selection targets for the current specification; noteChanges and setCurrentGeometry
		/// replace the sequence rather than emptying it, so a reference taken earlier from
		/// getSelectedItems may be outdated.
		/// </summary>
		private Sequence entities;

		/// <summary>
		/// Null means the next commit adds new reference geometry; non-null means it modifies this
		/// one.
		/// </summary>
		private IDesignAssociatedGeometry currentGeometry;

		/// <summary>
		/// Starts as a NullGeometryInfoHolder so canCommit and getGeometryProducer have an object
		/// to ask before anything is selected.
		/// </summary>
		private GeometryInfoHolder geometryInfoHolder;

		private SelectionRebroadcaster rebroadcaster;

		/// <summary>
		/// Supplies the factory that noteChanges uses to build a new holder, which receives this
		/// mediator.
		/// </summary>
		public abstract GeometryInfoHolderFactory getGeometryInfoHolderFactory();

		public SketchGeometrySpecificationMediator(BlockDefinitionContext context)
			: base(context)
		{
			this.offset = 0.0;
			this.router = new Router();
			this.entities = new Array();
			this.geometryInfoHolder = new NullGeometryInfoHolder();
			// The mediator passes itself both as owner and as the Notable for the filter.
			this.rebroadcaster = new SelectionFilter(this, this);
			// Registers five connectors, each keyed by the class of the producer interface it
			// casts to.
			Router router = this.router;
			Class key = Class.FromType(typeof(IOneLineSketchAxisProducer));
			IRouteConnector connector = new OneLineAxisConnector(this);
			router.registerConnector(key, connector);
			Router router2 = this.router;
			Class key2 = Class.FromType(typeof(ITwoPointSketchAxisProducer));
			IRouteConnector connector2 = new TwoPointAxisConnector(this);
			router2.registerConnector(key2, connector2);
			Router router3 = this.router;
			Class key3 = Class.FromType(typeof(IPointNormalSketchAxisProducer));
			IRouteConnector connector3 = new PointNormalAxisConnector(this);
			router3.registerConnector(key3, connector3);
			Router router4 = this.router;
			Class key4 = Class.FromType(typeof(IPointSketchPointProducer));
			IRouteConnector connector4 = new PointSketchPointConnector(this);
			router4.registerConnector(key4, connector4);
			Router router5 = this.router;
			Class key5 = Class.FromType(typeof(ITwoFigureSketchPointProducer));
			IRouteConnector connector5 = new TwoFigurePointConnector(this);
			router5.registerConnector(key5, connector5);
		}

		public override bool canCommit()
		{
			return this.geometryInfoHolder.canCommit();
		}

		/// <summary>
		/// Returns null when the holder refuses to commit; otherwise commits first, so a new
		/// specification returns the geometry just created by commitPendingChanges.
		/// </summary>
		public virtual IDesignAssociatedGeometry commitGeometry()
		{
			IDesignAssociatedGeometry result;
			if (this.canCommit())
			{
				this.commitPendingChanges();
				result = this.currentGeometry;
			}
			else
			{
				result = null;
			}
			return result;
		}

		public override void clearSelectedItems()
		{
			this.entities.clear();
			this.getContext().clearSelection();
		}

		public virtual IDesignAssociatedGeometry getCurrentGeometry()
		{
			return this.currentGeometry;
		}

		public virtual GeometryInfoHolder getGeometryInfoHolder()
		{
			return this.geometryInfoHolder;
		}

		public virtual Sequence getSelectedItems()
		{
			return this.entities;
		}

		public virtual IDesignSketch getSketch()
		{
			return this.getSketchSession().getDesignSketch();
		}

		public virtual PlaneXYZ getSketchPlane()
		{
			return this.getSketchSession().getActualPlane();
		}

		public virtual double getOffset()
		{
			return this.offset;
		}

		/// <summary>
		/// Rebuilds entities and the holder only when the argument is the filter's selection or
		/// null; other notifications go straight to the base. setOffset passes null, so an offset
		/// change also rebuilds the holder from the filtered selection.
		/// </summary>
		public override void noteChanges(object argument)
		{
			if (this.rebroadcaster.getRebroadcastSelection().Equals(argument) || argument == null)
			{
				this.entities = this.rebroadcaster.getRebroadcastSelection().getSelectedElements();
				this.geometryInfoHolder = this.getGeometryInfoHolderFactory().newGeometryInfoHolder(this);
			}
			base.noteChanges(argument);
		}

		/// <summary>
		/// currentGeometry must be non-null because its producer is read right away. entities is
		/// reset, the router adds the producer's inputs to it, the context selection is replaced
		/// with that list, and the offset is then read back.
		/// </summary>
		public virtual void setCurrentGeometry(IDesignAssociatedGeometry currentGeometry)
		{
			this.currentGeometry = currentGeometry;
			this.entities = new Array();
			this.router.execute(currentGeometry.getGeometryProducer());
			Sequence loadedEntities = this.entities;
			this.getContext().clearSelection();
			this.getContext().selectAll(loadedEntities, true);
			this.setLocalParameters();
		}

		public virtual void setOffset(double offset)
		{
			this.offset = offset;
			this.noteChanges(null);
		}

		/// <summary>
		/// The producer is derived from the holder on each call. The cast comes before the branch,
		/// so it must implement ISketchGeometryProducer in the modify path too.
		/// </summary>
		public override void commitPendingChanges()
		{
			ISketchGeometryProducer sketchGeometryProducer = (ISketchGeometryProducer)this.getGeometryProducer();
			if (this.currentGeometry == null)
			{
				IDesignSketchSessionReplicated designSketchSessionReplicated = this.getSketchSession();
				// The geometry returned by the session is kept, so a later commit modifies it
				// instead of adding another.
				this.currentGeometry = designSketchSessionReplicated.addReferenceGeometry(sketchGeometryProducer);
			}
			else
			{
                this.getSketchSession().modifyReferenceGeometry(this.currentGeometry, this.getGeometryProducer());
			}
		}

		/// <summary>
		/// Observing starts only after base activation.
		/// </summary>
		public override void onActivate()
		{
			base.onActivate();
			this.getContext().addCurrentSelectionObserver(this.rebroadcaster);
		}

		/// <summary>
		/// Stops observing before clearing the filter's selection, then puts every field back to
		/// its constructor value so the next activation starts empty.
		/// </summary>
		public override void onDeactivate()
		{
			this.getContext().removeCurrentSelectionObserver(this.rebroadcaster);
			this.rebroadcaster.getRebroadcastSelection().clear();
			this.entities.clear();
			this.geometryInfoHolder = new NullGeometryInfoHolder();
			this.currentGeometry = null;
			this.offset = 0.0;
			base.onDeactivate();
		}

		public virtual void setGeometryInfoHolder(GeometryInfoHolder geometryInfoHolder)
		{
			this.geometryInfoHolder = geometryInfoHolder;
		}

		/// <summary>
		/// Only one-line axis producers carry an offset; for other producers, or with no current
		/// geometry, the offset is left as it is.
		/// </summary>
		public virtual void setLocalParameters()
		{
			if (this.currentGeometry != null)
			{
				IGeometryProducer geometryProducer = this.currentGeometry.getGeometryProducer();
				if (geometryProducer is IOneLineSketchAxisProducer)
				{
					IOneLineSketchAxisProducer oneLineSketchAxisProducer = (IOneLineSketchAxisProducer)geometryProducer;
					// setOffset assigns the same value again and calls noteChanges(null), which
					// rebuilds the holder.
					this.setOffset(this.offset = oneLineSketchAxisProducer.getOffsetDistance());
				}
			}
		}

		/// <summary>
		/// Entities with no target in the context are skipped, so entities can hold fewer items
		/// than the producer has inputs.
		/// </summary>
		private void addEntityToSelection(object entity)
		{
			object target = this.getContext().findTarget(entity);
			if (target != null)
			{
				this.entities.add(target);
			}
		}

		private IDesignSession getDesignSession()
		{
			return this.getSketchSession().getDesignSession();
		}

		private IGeometryProducer getGeometryProducer()
		{
			return this.getDesignSession().getGeometryProducer(this.geometryInfoHolder);
		}

		/// <summary>
		/// The session must be an IDesignSketchSession or the cast throws.
		/// </summary>
		private IDesignSketchSession getSketchSession()
		{
			return (IDesignSketchSession)this.getSession();
		}
	}
}
