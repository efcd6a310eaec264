using System;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.design.ops;
using com.renvonix.design;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.engineering.server;

namespace com.renvonix.design.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/design/IDesignSurface;com/renvonix/engineering/server/IVisibleServer;")]
	public partial class DesignSurface : NamedDesignInhabitant, IDesignSurface, IVisibleServer
	{
		/// <summary>
		/// These fields are not serialized, so after deserialization they hold default values
		/// rather than the constructor's values.
		/// </summary>
		[NonSerialized]
		private HashMap configSufaceBodyMap;

		[NonSerialized]
		private bool legacyVisibility;

		[NonSerialized]
		private int color;

		[NonSerialized]
		private int reflectivity;

		[NonSerialized]
		private int stateID;

		[NonSerialized]
		private int autographOption;

		[NonSerialized]
		private bool restoreAutographTables;

		private System.String name;
		private EntityStringWrapper entityStringWrapper;
		private TransformXYZ transform;
		/// <summary> Main constructor, accepts a workspace to serve as a data
		/// container, an <code>EntityStringWrapper</code>, and a
		/// <code>TransformXYZ</code>.  The <code>TransformXYZ</code> is stored
		/// locally.
		/// 
		/// </summary>
		public DesignSurface(DesignWorkspace workspace, EntityStringWrapper entityStringWrapper, TransformXYZ transform) : base(workspace)
		{
			
			configSufaceBodyMap = new HashMap();
			// The autograph option starts at 2, and restoring the tables starts switched off.
			autographOption = 2;
			restoreAutographTables = false;
			
			this.entityStringWrapper = entityStringWrapper;
			this.transform = transform;
			// Legacy visibility starts true. The state id stays -1 until setStateID assigns one.
			this.legacyVisibility = true;
			this.stateID = - 1;
			
		}

		/// <summary> A surface can only be deleted if nothing uses it.
		/// 
		/// </summary>
		public virtual bool canDelete()
		{
			bool result = true;
			// A surface can be deleted exactly when hasDependencies reports that nothing uses it.
			result = hasDependencies() != true;
			return result;
		}

		/// <summary> Returns the name of the surface for the design.
		/// 
		/// </summary>
		public override System.String getName()
		{
			return name;
		}

		/// <summary> Forwards the named change onto the design state that owns it,
		/// then stores the name locally.
		/// 
		/// </summary>
		/// <param name="name">The new name.
		/// </param>
		public override void setName(System.String name)
		{
			// The owning design state is renamed first, when one exists, so it stays in step with
			// the local name.
			Design d = this.getWorkspace().getOwnedDesignLocal();
			IDesignState ds = d.findDesignSurfaceState(this);
			if (ds != null)
			{
				((DesignState) ds).setName(name);
			}
			setNameInternal(name);
		}

		/// <summary> Returns whether the surface is visible for the current active
		/// configuration.
		/// 
		/// </summary>
		public virtual bool isVisible()
		{
			bool result = true;
			Design activeDesign = (Design) this.getOwner().getOwnedDesign();
			// Visibility comes from the active configuration's hidden list, not from
			// legacyVisibility. The two can differ.
			result = activeDesign.getActiveConfiguration().isObjectHidden(this) != true;
			return result;
		}

		public virtual bool getLegacyVisibility()
		{
			bool result = true;
			result = legacyVisibility;
			return result;
		}

		/// <summary> Forwards the visibility change onto the operation that owns it,
		/// then stores the visibility locally.
		/// 
		/// </summary>
		/// <param name="isVisible">The new visibility.
		/// </param>
		public virtual void setVisible(bool isVisible)
		{
			Design d = this.getWorkspace().getOwnedDesignLocal();
			IDesignState ds = d.findDesignSurfaceState(this);
			if (ds != null)
			{
				// The change goes to the operation behind the design state. Only legacyVisibility
				// is updated locally.
				DesignOperation o = (DesignOperation) ds.getOperation();
				o.setVisible(isVisible);
			}
			setVisibleInternal(isVisible);
		}

		/// <summary> Determines whether any operation uses this surface.
		/// 
		/// </summary>
		public virtual bool hasDependencies()
		{
			bool result = true;
			result = this.getWorkspace().getOwnedDesignLocal().isInUse(this);
			return result;
		}

		public virtual bool isEditable()
		{
			bool result = true;
			result = true;
			return result;
		}

		/// <summary> Gets the surface's stateID.
		/// 
		/// </summary>
		public virtual int getStateID()
		{
			int result = 0;
			result = stateID;
			return result;
		}

		/// <summary> Returns the underlying topological surface for the configuration.
		/// 
		/// </summary>
		/// <param name="configID">The configuration.
		/// </param>
		public virtual ISolidBody getSurfaceBody(java.lang.Integer configID)
		{
			// Uses the overload with false for its flag.
			return getSurfaceBody(configID, false);
		}

		/// <summary> Retrieves the transform of the surface.
		/// 
		/// </summary>
		/// <summary>
		/// The surface body of a configuration is restored from the stored SAB data with the
		/// surface's transform, state ID and autograph options, and kept per configuration;
		/// rebuild restores it again.
		/// </summary>
		public virtual ISolidBody getSurfaceBody(java.lang.Integer configID, bool rebuild)
		{
			ISolidBody body = (ISolidBody) configSufaceBodyMap.get(configID);
			if (body == null || rebuild)
			{
				body = entityStringWrapper.getSurfaceWithTransform(getWorkspace().getTopologyContext(), transform, stateID, restoreAutographTables, autographOption);
				if (body != null && configID != null)
				{
					configSufaceBodyMap.put(configID, body);
				}
			}
			return body;
		}

		public virtual TransformXYZ getTransform()
		{
			return transform;
		}

		/// <summary> Returns the color for the design surface.
		/// 
		/// </summary>
		public virtual int getColor()
		{
			int result = 0;
			result = color;
			return result;
		}

		/// <summary> Returns the reflectivity for the design surface.
		/// 
		/// </summary>
		public virtual int getReflectivity()
		{
			int result = 0;
			result = reflectivity;
			return result;
		}

		/// <summary> Sets the name of the surface.
		/// 
		/// </summary>
		/// <param name="name">The new name.
		/// </param>
		public virtual void setNameInternal(System.String name)
		{
			this.name = name;
		}

		/// <summary> Sets the visibility of the surface.
		/// 
		/// </summary>
		/// <param name="isVisible">The new visibility.
		/// </param>
		public virtual void setVisibleInternal(bool isVisible)
		{
			this.legacyVisibility = isVisible;
		}

		/// <summary> Returns the <code>EntityStringWrapper</code> that identifies the
		/// surface.
		/// 
		/// </summary>
		public virtual IEntityStringWrapper getEntityWrapperObject()
		{
			return entityStringWrapper;
		}

		/// <summary> Sets the transform for the surface.
		/// 
		/// </summary>
		/// <param name="transform">The new transform.
		/// </param>
		public virtual void setTransform(TransformXYZ transform)
		{
			this.transform = transform;
		}

		/// <summary> Sets the stateID for the surface.
		/// 
		/// </summary>
		/// <param name="stateID">The new stateID.
		/// </param>
		public virtual void setStateID(int stateID)
		{
			this.stateID = stateID;
		}

		/// <summary> Sets the color for the design surface.
		/// 
		/// </summary>
		/// <param name="color">The new color.
		/// </param>
		public virtual void setColor(int color)
		{
			this.color = color;
		}

		/// <summary> Sets the reflectivity for the design surface.
		/// 
		/// </summary>
		/// <param name="reflectivity">The new reflectivity.
		/// </param>
		public virtual void setReflectivity(int reflectivity)
		{
			this.reflectivity = reflectivity;
		}

		/// <summary> Indicates whether this surface and the object passed in have the
		/// same surface body map and the same transform.
		/// 
		/// </summary>
		/// <param name="obj">The object to compare with.
		/// </param>
		public override bool Equals(System.Object obj)
		{
			bool result = false;
			if (!(obj is DesignSurface))
			{
				result = false;
			}
			else
			{
				DesignSurface comp = (DesignSurface) obj;
				// Name, color and visibility take no part in equality. Only the body map and the
				// transform are compared.
				bool sameFeature = this.configSufaceBodyMap.equals(comp.configSufaceBodyMap);
				bool sameTransform = false;
				// Two null transforms count as equal. A null transform and a non-null one do not.
				if (transform != null && comp.transform != null)
				{
					sameTransform = transform.Equals(comp.transform);
				}
				else
				{
					sameTransform = transform == null && comp.transform == null;
				}
				result = sameFeature && sameTransform;
			}
			return result;
		}

		/// <summary> Sets the flag for restoring the autograph tables.
		/// 
		/// </summary>
		/// <param name="targetVal">The new flag value.
		/// </param>
		public virtual void setRestoreAutographTables(bool targetVal)
		{
			this.restoreAutographTables = targetVal;
		}

		/// <summary> Sets the autograph option.
		/// 
		/// </summary>
		/// <param name="option">The new option.
		/// </param>
		public virtual void setAutographOption(int option)
		{
			this.autographOption = option;
		}
	}
}
