namespace com.renvonix.design.server
{
	/// <summary>An equivelent class of <see cref="com.renvonix.design.DesignSlave">DesignSlave</see>, 
	/// but accessible to the <b>Renvonix Design</b> server.</summary>
	/// <remarks>In this class' state are all the information needed to describe: Axis, Plane, and "Change State" of a 
	/// <see cref="com.renvonix.design.DesignSlave">DesignSlave</see>.</remarks>
	public class DesignSlave : DesignComponent, IDesignSlave, com.renvonix.topology.IGeometrySource, com.renvonix.geometry.IRemoteAxisProducerXYZ, com.renvonix.geometry.IRemotePlaneProducerXYZ
	{
		/// <summary>
		/// Stays null for instances produced by copyTransform and mirror, which pass null to the
		/// constructor.
		/// </summary>
		private com.renvonix.utils.Guid guid;
		
		private com.renvonix.geometry.AxisXYZ axis;
		private com.renvonix.geometry.PlaneXYZ plane;
		
		/// <summary>
		/// Each instance starts with its own cache owned by itself; setCache can swap in a cache
		/// whose owner is reset by the next update.
		/// </summary>
		private DesignSlaveCache targetCache;
		
		//slave view model variable
		private bool changed;
		
		/// <summary>
		/// Null until setMaster or updateSlave supplies one; every accessor that forwards to it
		/// falls back to a local value while it is null.
		/// </summary>
		private IDesignMaster master;
		
		public DesignSlave(Design design, com.renvonix.utils.Guid guid) : base(design.getWorkspace())
		{
			this.guid = guid;
			this.targetCache = new DesignSlaveCache(this);
		}
		
		///<inheritdoc/>
		public virtual com.renvonix.geometry.AxisXYZ getAxis()
		{
			//NOTE: we do not need to do getMaster().getAxis().getTransform() because this was already done 
			// in the update(...) method.
			return axis;
		}
		
		///<inheritdoc/>
		public virtual com.renvonix.geometry.PlaneXYZ getPlane()
		{
			//NOTE: we do not need to do getMaster().getAxis().getTransform() because this was already done 
			// in the update(...) method.
			return plane;
		}
		
		///<summary>Deletes geometry cache instances held by either this instance and the <code>IDesignMaster</code>.</summary>
		public virtual void  cleanUp()
		{
			// The cache held in targetCache is not cleared here; only the master's cleanup runs,
			// and with no master this does nothing.
			if (getMaster() != null)
			{
				getMaster().cleanUp();
			}
		}
		
		/// <inheritdoc/>
		public virtual DesignSlaveCache getCache()
		{
			return targetCache;
		}
		
		///<inheritdoc/>
		public virtual void  setCache(DesignSlaveCache newCache)
		{
			this.targetCache = newCache;
		}
		
		/// <inheritdoc/>
		public virtual void  enforceConstraint(object currentProxy, com.renvonix.net.IRemote inputObject, bool createFlag)
		{
			// With no master bound the constraint is silently ignored rather than reported.
			if (master != null)
			{
				master.enforceConstraint(currentProxy, inputObject, createFlag);
			}
		}
		
		///<summary>Returns the <code>DesignMaster</code> who defines the geometry data of this slave spec.</summary>
		public virtual IDesignMaster getMaster()
		{
			return master;
		}
		
		///<inheritdoc/>
		public virtual com.renvonix.geometry.PlaneXYZ getNormalPlane()
		{
			return getPlane();
		}
		
		///<inheritdoc/>
		public virtual com.renvonix.geometry.AxisXYZ getSymmetryAxis()
		{
			return getAxis();
		}
		
		///<inheritdoc/>
		public virtual com.renvonix.geometry.AxisXYZ getSymmetryAxis(bool refine)
		{
			return getSymmetryAxis();
		}
		
		///<inheritdoc/>
		public virtual bool hasNormalPlane()
		{
			return this.plane != null;
		}
		
		///<inheritdoc/>
		public virtual bool hasSymmetryAxis()
		{
			return this.axis != null;
		}
		
		///<inheritdoc/>
		public virtual double getRadiusRatio()
		{
			// No radius data is cached, so the slave reports a neutral non-round shape: ratio 1,
			// radius 0, centre at origin and no cone or toroid.
			return 1.0;
		}
		
		///<inheritdoc/>
		public virtual double getMajorRadius()
		{
			return 0.0;
		}
		
		///<inheritdoc/>
		public virtual bool isSpherical()
		{
			return false;
		}
		
		///<inheritdoc/>
		public virtual com.renvonix.geometry.PointXYZ getCenter()
		{
			return com.renvonix.geometry.PointXYZ.ORIGIN_XYZ;
		}
		
		///<inheritdoc/>
		public virtual com.renvonix.geometry.ConeXYZ getCone()
		{
			return null;
		}
		
		///<inheritdoc/>
		public virtual com.renvonix.geometry.ToroidXYZ getToroid()
		{
			return null;
		}
		
		///<inheritdoc/>
		public virtual bool isCircular()
		{
			return false;
		}
		
		///<inheritdoc/>
		public virtual bool isConical()
		{
			return false;
		}
		
		///<inheritdoc/>
		public virtual bool isCylindrical()
		{
			return false;
		}
		
		///<inheritdoc/>
		public virtual bool isToroidal()
		{
			return false;
		}
		
		///<summary>Copy this instance and transform the enclosed geometry to a new coordinate system.</summary>
		/// <param name="transform">The rigid transformation to be applied to member data.</param>
		/// <returns>A new instance of <code>DesignSlave</code> with state representing this instance transformed.</returns>
		/// <seealso cref="com.renvonix.geometry.TransformXYZ"></seealso>
		/// <seealso cref="#mirror"></seealso>
		public virtual DesignSlave copyTransform(com.renvonix.geometry.TransformXYZ transform)
		{
			DesignSlave rval;
			// An identity transform returns this same instance, not a copy, so callers must not
			// mutate the result expecting the original to stay unchanged.
			if (transform.isIdentity())
			{
				rval = this;
			}
			else
			{
				// The copy gets a fresh self-owned cache with no extent, no master and a null
				// guid; only axis and plane carry over.
				rval = new DesignSlave(this.getWorkspace().getOwnedDesignLocal(), null);
				if (this.axis != null)
				{
					rval.axis = transform.transform(this.axis);
				}
				if (this.plane != null)
				{
					rval.plane = transform.transform(this.plane);
				}
			}
			return rval;
		}
		
		///<summary>Copy this instance mirrored about a plane.</summary>
		/// <param name="mirrorPlane"></param>
		/// <returns></returns>
		/// <seealso cref="com.renvonix.geometry.PlaneXYZ">PlaneXYZ</seealso>
		/// <seealso cref="#copyTransform"></seealso>
		public virtual DesignSlave mirror(com.renvonix.geometry.PlaneXYZ mirrorPlane)
		{
			DesignSlave rval = new DesignSlave(this.getWorkspace().getOwnedDesignLocal(), null);
			if (this.axis != null)
			{
				// The axis goes through the plane's mirror transform while the plane uses its own
				// mirror method; both must reflect about the same plane for the pair to stay
				// consistent.
				rval.axis = mirrorPlane.mirrorAbout().transform(this.axis);
			}
			if (this.plane != null)
			{
				rval.plane = this.plane.mirror(mirrorPlane);
			}
			return rval;
		}
		
		///<inheritdoc/>
		public virtual com.renvonix.utils.Guid getGuid()
		{
			return guid;
		}
		
		///<inheritdoc/>
		public virtual IDesignMember getMember()
		{
			// Rebinding runs first so that a master replaced by a copy-design operation is picked
			// up before it is read.
			checkBinding();
			return master == null ? null : master.getMember();
		}
		
		///<inheritdoc/>
		public virtual IMember getMember(bool returnAny)
		{
			checkBinding();
			return master == null ? null : master.getMember(returnAny);
		}
		
		///<inheritdoc/>
		public virtual com.renvonix.net.IRemote getTarget()
		{
			checkBinding();
			// With no master the slave stands in as its own target, unlike getMember which returns
			// null.
			return master == null ? this : master.getTarget();
		}
		
		///<inheritdoc/>
		public virtual com.renvonix.geometry.TransformXYZ getTransform()
		{
			checkBinding();
			// Identity is returned with no master so callers can always apply the result without a
			// null check.
			return master == null ? com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM : master.getTransform();
		}
		
		///<summary>True if the <code>getTarget()</code> results from the last update specified geometry data different from 
		/// the related <b>Renvonix Design</b> server object.</summary>
		public virtual bool hasChanged()
		{
			return changed;
		}
		
		///<summary>Sets the value which marks this instance as having geometry data different from 
		/// the related <b>Renvonix Design</b> server object or not.</summary>
		/// <param name="targetVal">True if this instance should be marked as having geometry data different from 
		/// the related <b>Renvonix Design</b> server object.</param>
		public virtual void  setHasChanged(bool targetVal)
		{
			this.changed = targetVal;
		}
		
		///<summary>Set state of this instance's axis object.</summary>
		/// <param name="axis"></param>
		/// <seealso cref="com.renvonix.geometry.AxisXYZ">AxisXYZ</seealso>
		public virtual void  setAxis(com.renvonix.geometry.AxisXYZ axis)
		{
			this.axis = axis;
		}
		
		///<summary>Set state of this instance's related <code>IDesignMaster</code>.  All geometry data will be lost 
		/// from the previously defined <code>IDesignMaster</code>.</summary>
		public virtual void  setMaster(IDesignMaster inputMaster)
		{
			this.master = inputMaster;
		}
		
		///<summary>Set state of this instance's plane object.</summary>
		/// <param name="plane"></param>
		/// <seealso cref="com.renvonix.geometry.PlaneXYZ">PlaneXYZ</seealso>
		public virtual void  setPlane(com.renvonix.geometry.PlaneXYZ plane)
		{
			this.plane = plane;
		}
		
		///<inheritdoc/>
		public override System.String ToString()
		{
			// Each link in the chain may be null; the label degrades to a bare name, an autograph,
			// or "External" with an empty prefix.
			IDesignMember member = master == null ? null : master.getMember();
			IDesignPart part = member == null ? null : member.getPart();
			System.String prefix = part == null ? "" : part.getName() + ":";
			com.renvonix.net.IRemote target = master == null ? null : master.getTarget();
			return target is com.renvonix.utils.INameHolder ? prefix + ((com.renvonix.utils.INameHolder)target).getName() : (target is com.renvonix.topology.ITopologyObject ? prefix + ((com.renvonix.topology.ITopologyObject)target).getAutograph() : prefix + "External");
		}
		
		///<inheritdoc/>
		public virtual void  updateCache()
		{
			if (master != null)
			{
				com.renvonix.geometry.TransformXYZ transform = master.getTransform();
				// A null transform aborts the whole refresh, leaving axis, plane and extent at
				// their previous values.
				if (null == transform)
				{
					// The singleton is fetched before logging, presumably so the static log call
					// has a context to write to.
					com.renvonix.utils.ApplicationContext.getSingleton();
					com.renvonix.utils.ApplicationContext.log("updateCache:Got NULL DesignMaster transform");
					return ;
				}
				com.renvonix.net.IRemote target = master.getTarget();
				// The check is on the remote producer interface but the cast is to the local one;
				// a target implementing only the former makes the cast throw.
				if (target is com.renvonix.geometry.IRemoteAxisProducerXYZ)
				{
					com.renvonix.geometry.AxisXYZ theAxis;
					theAxis = ((com.renvonix.geometry.IAxisProducerXYZ) target).getAxis();
					// A null axis from the target keeps the old cached axis instead of clearing
					// it.
					if (theAxis != null)
						axis = transform.transform(theAxis);
				}
				if (target is com.renvonix.geometry.IRemotePlaneProducerXYZ)
				{
					com.renvonix.geometry.PlaneXYZ thePlane;
					thePlane = ((com.renvonix.geometry.IPlaneProducerXYZ) target).getPlane();
					if (thePlane != null)
						plane = transform.transform(thePlane);
				}
				// update the cache
				getCache().setOwner(this);
				if (target is com.renvonix.topology.ITopologyObject)
				{
					getCache().update(target);
				}
			}
		}
		
		/// <summary>
		/// Update the DesignSlave and fill in all data contained in this instance.</summary>
		/// <param name="updateCache">If true, implicitly fills in all info by asking the DesignMaster for axis, 
		/// plane, cache (if geometry), and all nessesary data to fill them in from the client.  Pass false is this data is 
		/// not needed by the caller.</param>
		public virtual void  updateSlave(IDesignMaster master, bool updateCache, DesignConfiguration.DesignSlaveInfoBag slaveInfoBag)
		{
			// Cleared first so that an early return for a null master or null transform reports no
			// change.
			this.changed = false;
			if (master == null)
			{
				return ;
			}
			// The master is stored before the transform check, so it stays bound even when the
			// refresh is abandoned.
			this.master = master;
			com.renvonix.geometry.TransformXYZ transform = master.getTransform();
			if (null == transform)
				return ;
			com.renvonix.net.IRemote target = master.getTarget();
			
			com.renvonix.geometry.AxisXYZ theAxis;
			if (target is com.renvonix.geometry.IRemoteAxisProducerXYZ)
			{
				theAxis = ((com.renvonix.geometry.IAxisProducerXYZ) target).getAxis();
				if (theAxis != null)
				{
					theAxis = transform.transform(theAxis);
					com.renvonix.geometry.AxisXYZ oldAxis = null;
					// A supplied info bag replaces the cached values as the baseline, letting a
					// caller compare against state held elsewhere.
					if (slaveInfoBag == null)
					{
						oldAxis = axis;
					}
					else
					{
						oldAxis = slaveInfoBag.axis;
					}
					if (oldAxis != null)
					{
						// This seems like we would want to use the equals() function
						// but axis direction seem to point the oppisite direction.
						// normalize the vectors and compare the deltas
						if (!theAxis.direction.normalize().Equals(oldAxis.direction.normalize()) || !theAxis.origin.Equals(oldAxis.origin))
						{
							this.changed = true;
							// With updateCache false the change is only detected, and the stored
							// axis keeps its old value.
							if (updateCache)
							{
								this.axis = theAxis;
							}
						}
					}
					else
					{
						// A first axis with no baseline always counts as a change.
						this.changed = true;
						if (updateCache)
						{
							this.axis = theAxis;
						}
					}
				}
			}
			
			com.renvonix.geometry.PlaneXYZ thePlane;
			if (target is com.renvonix.geometry.IRemotePlaneProducerXYZ)
			{
				thePlane = ((com.renvonix.geometry.IPlaneProducerXYZ) target).getPlane();
				if (thePlane != null)
				{
					thePlane = transform.transform(thePlane);
					com.renvonix.geometry.PlaneXYZ oldPlane = null;
					if (slaveInfoBag == null)
					{
						oldPlane = plane;
					}
					else
					{
						oldPlane = slaveInfoBag.plane;
					}
					if (oldPlane != null)
					{
						// Unlike the axis, the plane uses plain Equals with no normalising.
						if (!thePlane.Equals(oldPlane))
						{
							this.changed = true;
							if (updateCache)
							{
								this.plane = thePlane;
							}
						}
					}
					else
					{
						this.changed = true;
						if (updateCache)
						{
							this.plane = thePlane;
						}
					}
				}
			}
			
			// update the cache
			getCache().setOwner(this);
			if (target is com.renvonix.topology.ITopologyObject)
			{
				// A false compare also covers a target with no extents or a cache without an
				// owner, so these cases always set changed.
				if (!getCache().compare(target, slaveInfoBag))
				{
					if (updateCache)
					{
						getCache().update(target);
					}
					this.changed = true;
				}
			}
		}
		
		//
		// PRIVATE
		//
		
		private void  checkBinding()
		{
			Design designContext;
			// The lookup runs on every getter call that rebinds, so getters can alter which master
			// is bound.
			designContext = getWorkspace().getOwnedDesignLocal();
			// Force evaluation of copy design net effect.  The master which owns this member might be modified
			// on this call (i.e., the member of the master could be replaced through copy design operation).
			// And in that case, although the caller should have re-fetched the member and implicitly the
			// master, is not. So, we help him here.
    		designContext.bindSlave(this);
		}
	}
}
