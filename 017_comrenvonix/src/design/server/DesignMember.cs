/*
 * Represents one member of an inclusion in an assembly. Most queries (part, solid body, colors,
 * configuration availability, locked transforms) are answered by calling back into its
 * DesignInclusion with itself as the argument, giving null or false when there is no inclusion. It
 * keeps its own override body, section body, visibility flag and legacy colors. For an unlocked
 * member it also holds an independent transform, a reference set and a constraint list:
 * prepareToUnlockMember creates them, applyTransform composes moves into the transform, and
 * prepareToLockMember removes them. A sub-member Guid links members down through nested
 * assemblies.
 */
namespace com.renvonix.design.server
{
	using System;
	[com.ms.vjsharp.cor.JavaInterfaces("3;com/renvonix/design/IDesignMember;com/renvonix/geometry/ITransformHolderXYZ;com/renvonix/engineering/server/IVisibleServer;")]public class DesignMember : Member, IDesignMember, com.renvonix.geometry.ITransformHolderXYZ, com.renvonix.engineering.server.IVisibleServer
	{
		/// <summary>
		/// Guid of the matching member among the included assembly's inclusions; getSubMember
		/// resolves it and isSuppressed follows it down the nesting.
		/// </summary>
		private com.renvonix.utils.Guid subMemberGuid;
		private com.renvonix.topology.ISolidBody @override;
		/// <summary>
		/// The section body and its history handle are not serialized; clearSectionBody needs the
		/// handle to delete the body from the topology context.
		/// </summary>
		[NonSerialized][com.ms.vjsharp.cor.JavaFlags(130)]private com.renvonix.topology.ISolidBody sectionBody;
		[NonSerialized][com.ms.vjsharp.cor.JavaFlags(130)]private int sectionBodyHistoryHandle;
		/// <summary>
		/// Legacy color values stored by setLegacyColorProperties; a zero means unset when
		/// propegateLegacyColorProperties writes them into the active configuration.
		/// </summary>
		private int legacyColor;
		private int legacyEdgeColor;
		private int legacyReflectivity;
		/// <summary>
		/// Visibility flag read by isVisible and written by both setVisible and setVisibility; new
		/// members start visible.
		/// </summary>
		private bool apx;
		/// <summary>
		/// When non-null this takes priority over the inclusion's transform in getTransform().
		/// </summary>
		private com.renvonix.geometry.TransformXYZ independentTransform;
		private com.renvonix.constraint.IReferenceSetXYZ referenceSet;
		/// <summary>
		/// Not serialized, and null until prepareToUnlockMember creates it; addMemberConstraint
		/// does nothing while it is null.
		/// </summary>
		[NonSerialized][com.ms.vjsharp.cor.JavaFlags(130)]private com.fenvovio.jgl.Sequence memberConstraints;
		public DesignMember() : this(null, new com.fenvovio.jgl.DList(), null)
		{
		}
		public DesignMember(com.renvonix.utils.Guid guid) : this(null, new com.fenvovio.jgl.DList(), guid)
		{
		}
		public DesignMember(DesignInclusion inclusion) : this(inclusion, new com.fenvovio.jgl.DList(), null)
		{
		}
		public DesignMember(DesignInclusion inclusion, int index, com.fenvovio.jgl.Sequence path) : this(inclusion, path, null)
		{
			// The index is pushed onto the front of the path that the base constructor stored.
			this.path.pushFront(new java.lang.Integer(index));
		}
		private DesignMember(DesignInclusion inclusion, com.fenvovio.jgl.Sequence path, com.renvonix.utils.Guid guid) : base(inclusion, path, guid)
		{
			independentTransform = null;
			referenceSet = null;
			memberConstraints = null;
			apx = true;
		}
		public virtual com.renvonix.geometry.TransformXYZ getIndependentTransform()
		{
			com.renvonix.geometry.TransformXYZ result;
			result = independentTransform;
			return result;
		}
		/// <summary>
		/// Used by the lock and unlock steps to compare against the independent transform or to
		/// seed it.
		/// </summary>
		private com.renvonix.geometry.TransformXYZ getLockedTransform()
		{
			DesignMember self;
			com.renvonix.geometry.TransformXYZ result;
			self = this;
			com.renvonix.geometry.TransformXYZ transform = self.getLockedOrIndependentTransform(null, true);
			result = transform;
			return result;
		}
		private com.renvonix.geometry.TransformXYZ getLockedOrIndependentTransform(java.lang.Integer configID, bool lockedOnly)
		{
			com.renvonix.geometry.TransformXYZ result;
			result = (this.getInclusion() == null)?null:inclusion.getMemberLockedOrIndependentTransform(this, configID, lockedOnly);
			return result;
		}
		public virtual com.renvonix.geometry.TransformXYZ getLocalTransform()
		{
			DesignMember self;
			com.renvonix.geometry.TransformXYZ result;
			self = this;
			if (self.getInclusion() == null)
			{
				result = null;
			}
			else
			{
				com.renvonix.geometry.TransformXYZ transform = self.inclusion.getMemberLocalTransform(self, null);
				result = transform;
			}
			return result;
		}
		public virtual com.renvonix.topology.ISolidBody getOverride()
		{
			com.renvonix.topology.ISolidBody result;
			result = @override;
			return result;
		}
		public virtual IDesignPart getPart()
		{
			IDesignPart result;
			IDesignPart dPart = getPart(null, null, null);
			result = dPart;
			return result;
		}
		public virtual IDesignPart getPart(java.lang.Integer assemblyConfigurationID, com.fenvovio.jgl.Sequence configurationHolder)
		{
			IDesignPart result;
			IDesignPart dPart = getPart(assemblyConfigurationID, configurationHolder, null);
			result = dPart;
			return result;
		}
		/// <summary>
		/// All getPart overloads end here, with null for each missing argument;
		/// getPartColorProperties reads the first element of configurationHolder as the
		/// configuration ID the inclusion used.
		/// </summary>
		public virtual IDesignPart getPart(java.lang.Integer assemblyConfigurationID, com.fenvovio.jgl.Sequence configurationHolder, IDesign terminalDesign)
		{
			DesignInclusion self;
			IDesignPart result;
			self = (DesignInclusion)this.getInclusion();
			if (self == null)
			{
				result = null;
			}
			else
			{
				IDesignPart idPart = self.getPartForMember(assemblyConfigurationID, this, configurationHolder, terminalDesign);
				result = idPart;
			}
			return result;
		}
		public virtual com.renvonix.topology.ISolidBody getSectionBody()
		{
			com.renvonix.topology.ISolidBody result;
			result = sectionBody;
			return result;
		}
		public virtual com.renvonix.topology.ISolidBody getSolidBody()
		{
			com.renvonix.topology.ISolidBody result;
			com.renvonix.topology.ISolidBody body = getSolidBody(null, null);
			result = body;
			return result;
		}
		/// <summary>
		/// Returns null without an inclusion; otherwise the inclusion supplies the body for this
		/// member, terminal design and assembly configuration.
		/// </summary>
		public virtual com.renvonix.topology.ISolidBody getSolidBody(IDesign terminalDesign, java.lang.Integer assemblyConfigID)
		{
			DesignInclusion self;
			com.renvonix.topology.ISolidBody result;
			self = (DesignInclusion)this.getInclusion();
			if (self == null)
			{
				result = null;
			}
			else
			{
				com.renvonix.topology.ISolidBody iSolidBody = self.getSolidBodyForMember(this, terminalDesign, assemblyConfigID);
				result = iSolidBody;
			}
			return result;
		}
		/// <summary>
		/// Each color getter passes its own property code to getMemberColorProperty: 1 for face
		/// color, 2 for edge color and 4 for reflectivity. A null configuration ID leaves the
		/// choice of configuration to the inclusion.
		/// </summary>
		public virtual java.lang.Integer getMemberColor()
		{
			java.lang.Integer result;
			java.lang.Integer color = getMemberColorProperty(null, 1);
			result = color;
			return result;
		}
		public virtual java.lang.Integer getMemberColor(java.lang.Integer targetConfigID)
		{
			java.lang.Integer result;
			java.lang.Integer color = getMemberColorProperty(targetConfigID, 1);
			result = color;
			return result;
		}
		public virtual java.lang.Integer getMemberEdgeColor()
		{
			java.lang.Integer result;
			java.lang.Integer color = getMemberColorProperty(null, 2);
			result = color;
			return result;
		}
		public virtual java.lang.Integer getMemberEdgeColor(java.lang.Integer targetConfigID)
		{
			java.lang.Integer result;
			java.lang.Integer color = getMemberColorProperty(targetConfigID, 2);
			result = color;
			return result;
		}
		public virtual java.lang.Integer getMemberReflectivity()
		{
			java.lang.Integer result;
			java.lang.Integer color = getMemberColorProperty(null, 4);
			result = color;
			return result;
		}
		public virtual java.lang.Integer getMemberReflectivity(java.lang.Integer targetConfigID)
		{
			java.lang.Integer result;
			java.lang.Integer color = getMemberColorProperty(targetConfigID, 4);
			result = color;
			return result;
		}
		public virtual bool getMemberHideFeatureColors(java.lang.Integer assemblyConfigurationID)
		{
			bool result;
			DesignConfiguration assyConfig = null;
			// A null ID means the assembly's active configuration, and that configuration's bit
			// for this member is the answer; unlike the color getters, this needs a non-null
			// inclusion.
			if (assemblyConfigurationID == null)
			{
				assyConfig = (DesignConfiguration) inclusion.getAssembly().getActiveConfiguration();
			}
			else
			{
				assyConfig = (DesignConfiguration) inclusion.getAssembly().getConfigurationById(assemblyConfigurationID);
			}
			bool b = assyConfig.isHideFeatureColorsBitSet(this);
			result = b;
			return result;
		}
		public virtual bool getMemberUsePartColor(java.lang.Integer assemblyConfigurationID)
		{
			bool result;
			DesignConfiguration assyConfig = null;
			if (assemblyConfigurationID == null)
			{
				assyConfig = (DesignConfiguration) inclusion.getAssembly().getActiveConfiguration();
			}
			else
			{
				assyConfig = (DesignConfiguration) inclusion.getAssembly().getConfigurationById(assemblyConfigurationID);
			}
			bool b = assyConfig.isUsePartColorBitSet(this);
			result = b;
			return result;
		}
		public virtual int[] getPartColorProperties(java.lang.Integer assemblyConfigurationID)
		{
			int[] result;
			// getPart fills the holder with the part's configuration ID; the three values come
			// back as {face color, edge color, reflectivity}.
			com.fenvovio.jgl.Array configHolder = new com.fenvovio.jgl.Array();
			IDesignPart p = getPart(assemblyConfigurationID, configHolder);
			java.lang.Integer lConfigID = (java.lang.Integer) configHolder.at(0);
			int faceColor = p.getColor(lConfigID);
			int edgeColor = p.getEdgeColor(lConfigID);
			int reflectivity = p.getReflectivity(lConfigID);
			int size = 3;
			int[] n = new int[size];
			n[0] = faceColor;
			n[1] = edgeColor;
			n[2] = reflectivity;
			result = n;
			return result;
		}
		public virtual java.lang.Integer getMemberColorProperty(java.lang.Integer targetConfigID, int colorPropertyType)
		{
			java.lang.Integer result;
			DesignInclusion inclusion = (DesignInclusion)this.getInclusion();
			if (inclusion == null)
			{
				result = null;
			}
			else
			{
				java.lang.Integer _member_color = inclusion.getColorPropertyForMember(this, targetConfigID, colorPropertyType);
				result = _member_color;
			}
			return result;
		}
		public override bool getMemberConfigurationIsAvailable(java.lang.Integer owningAssemblyConfigID)
		{
			bool result;
			bool b = getMemberConfigurationIsAvailable(owningAssemblyConfigID, false);
			result = b;
			return result;
		}
		/// <summary>
		/// Unavailable when there is no inclusion; otherwise the inclusion decides, counting
		/// suppression only when checkForSuppressed is set.
		/// </summary>
		public override bool getMemberConfigurationIsAvailable(java.lang.Integer owningAssemblyConfigID, bool checkForSuppressed)
		{
			bool result;
			DesignInclusion inclusion = (DesignInclusion)this.getInclusion();
			if (inclusion == null)
			{
				result = false;
			}
			else
			{
				bool b = inclusion.getConfigurationIsAvailableForMember(this, owningAssemblyConfigID, checkForSuppressed);
				result = b;
			}
			return result;
		}
		public virtual IDesignMember getSubMember()
		{
			// Only an included DesignAssembly can hold sub-members. The first of its inclusions
			// that knows subMemberGuid supplies the result, and any other design gives null.
			IDesign assembly = (inclusion != null)?inclusion.getIncludedDesign():null;
			if (assembly is DesignAssembly)
			{
				com.fenvovio.jgl.Sequence includes = ((DesignAssembly) assembly).getInclusions();
				com.fenvovio.jgl.ForwardIterator includesIter = includes.start();
				while (!(includesIter.atEnd()))
				{
					DesignInclusion subInclude = (DesignInclusion) includesIter.nextElement();
					DesignMember subMember = (DesignMember) subInclude.getMemberByGuid(subMemberGuid);
					if (subMember != null)
					{
						return subMember;
					}
				}
			}
			return null;
		}
		public virtual com.renvonix.utils.Guid getSubMemberGuid()
		{
			com.renvonix.utils.Guid result;
			result = subMemberGuid;
			return result;
		}
		public virtual void  getSubMembers(com.fenvovio.jgl.Sequence container)
		{
			// Walks the sub-member chain depth first: if A's sub-member is B and B's is C, the
			// container receives B and then C, but not A itself.
			DesignMember subMember = (DesignMember) getSubMember();
			if (subMember != null)
			{
				container.add(subMember);
				subMember.getSubMembers(container);
			}
		}
		/// <summary>
		/// The frame the member's part sits in within the assembly: its transform.
		/// </summary>
		public virtual com.renvonix.geometry.TransformXYZ getReferenceFrame()
		{
			return getTransform();
		}
		public override com.renvonix.geometry.TransformXYZ getTransform()
		{
			com.renvonix.geometry.TransformXYZ result;
			// An independent transform wins; otherwise the inclusion's value for the default
			// configuration is used.
			if (independentTransform != null)
			{
				result = independentTransform;
			}
			else
			{
				com.renvonix.geometry.TransformXYZ transform = getTransform(null);
				result = transform;
			}
			return result;
		}
		public virtual com.renvonix.geometry.TransformXYZ getTransform(java.lang.Integer configID)
		{
			DesignMember self;
			com.renvonix.geometry.TransformXYZ result;
			self = this;
			// Unlike getLockedTransform, this passes lockedOnly false and a configuration chosen
			// by the caller.
			com.renvonix.geometry.TransformXYZ transform = self.getLockedOrIndependentTransform(configID, false);
			result = transform;
			return result;
		}
		public virtual bool hasOverride()
		{
			bool result;
			bool b = @override != null;
			result = b;
			return result;
		}
		public virtual bool isFixed()
		{
			bool result;
			bool b = this.getInclusion() != null && inclusion.isFixed();
			result = b;
			return result;
		}
		public virtual bool isSuppressed(java.lang.Integer ownerConfigurationID)
		{
			DesignAssembly assembly;
			IDesignConfiguration config;
			DesignMember member;
			// Suppressed when the inclusion is suppressed in this configuration, or, recursively,
			// when the sub-member is suppressed in the configuration that this assembly
			// configuration assigns to the inclusion. An unknown configuration or a missing
			// inclusion gives false.
			if (inclusion != null)
			{
				assembly = (DesignAssembly) inclusion.getAssembly();
				config = assembly.getConfiguration(ownerConfigurationID);
				if (config != null)
				{
					if (inclusion.isSuppressed(ownerConfigurationID))
					{
						return true;
					}
					member = (DesignMember) getSubMember();
					if (member != null && member.isSuppressed(config.getInclusionConfiguration(inclusion)))
					{
						return true;
					}
				}
			}
			return false;
		}
		public virtual bool isUnlocked()
		{
			bool result;
			// Unlocked means a flexible inclusion plus a reference set, and in this class only
			// prepareToUnlockMember assigns a non-null one.
			if (this.getInclusion() != null && this.getInclusion().isFlexible())
			{
				result = referenceSet != null;
			}
			else
			{
				result = false;
			}
			return result;
		}
		public virtual bool isVisible()
		{
			bool result;
			bool b = apx;
			result = b;
			return result;
		}
		public override bool isSuppressed()
		{
			DesignAssembly assembly;
			bool b;
			if (inclusion != null)
			{
				assembly = (DesignAssembly) inclusion.getAssembly();
				// Needs the assembly's configuration context to have an active configuration; its
				// ID selects the configuration checked.
				b = isSuppressed(assembly.getConfigurationContext().getActiveConfiguration().getId());
			}
			else
			{
				b = false;
			}
			return b;
		}
		public virtual void  setVisible(bool isVisible)
		{
			apx = isVisible;
		}
		public virtual void  applyTransform(com.renvonix.geometry.TransformXYZ transform)
		{
			// Only an existing independent transform absorbs the move. The new transform is
			// concatenated with it in that array order, and the assembly's configurations are told
			// the new value; a member without one keeps its transform.
			if (independentTransform != null)
			{
				int size;
				DesignInclusion inclusion;
				size = 2;
				com.renvonix.geometry.TransformXYZ[] loc = new com.renvonix.geometry.TransformXYZ[size];
				loc[0] = independentTransform;
				loc[1] = transform;
				independentTransform = com.renvonix.geometry.TransformXYZ.newConcatenation(loc);
				inclusion = (DesignInclusion)this.getInclusion();
				if (inclusion != null)
				{
					((DesignAssembly) inclusion.getAssembly()).configurations.onTransformChanging(this, independentTransform);
				}
			}
			// Dependencies are refreshed whether or not the transform changed; with no inclusion,
			// only a console message is printed.
			if (this.getInclusion() == null)
			{
				System.Console.Out.WriteLine(" DesignMember: ApplyTransform: Inclusion is null");
			}
			else
			{
				((DesignAssembly)this.getInclusion().getAssembly()).updateDependencies();
			}
		}
		public virtual void  clearSectionBody()
		{
			if (sectionBody != null)
			{
				// Deletes the body without history using the handle saved by setSectionBody, then
				// forgets it, so a second call does nothing.
				getWorkspace().getTopologyContext().deleteEntityWithNoHistory(sectionBody, sectionBodyHistoryHandle);
				sectionBody = null;
			}
		}
		public override com.renvonix.constraint.IReferenceSetXYZ getReferenceSet()
		{
			com.renvonix.constraint.IReferenceSetXYZ result;
			// Uses the member's own reference set first, then the inclusion's, and otherwise null.
			result = (referenceSet == null)?((this.getInclusion() == null)?null:inclusion.getReferenceSet()):referenceSet;
			return result;
		}
		public virtual void  setLegacyColorProperties(int faceColor, int edgeColor, int reflectivity)
		{
			legacyColor = faceColor;
			legacyEdgeColor = edgeColor;
			legacyReflectivity = reflectivity;
		}
		public virtual void  propegateLegacyColorProperties()
		{
			DesignConfiguration assy_config = (DesignConfiguration) inclusion.getAssembly().getActiveConfiguration();
			// Zero legacy values become null, so they reach the configuration as unset; this needs
			// a non-null inclusion to find the active configuration.
			java.lang.Integer localFaceColor = legacyColor != 0?new java.lang.Integer(legacyColor):null;
			java.lang.Integer localEdgeColor = legacyEdgeColor != 0?new java.lang.Integer(legacyEdgeColor):null;
			java.lang.Integer localReflect = legacyReflectivity != 0?new java.lang.Integer(legacyReflectivity):null;
			assy_config.setColorProperties(this, localFaceColor, localEdgeColor, localReflect, new java.lang.Boolean(false), new java.lang.Boolean(false));
		}
		public virtual void  setIndependentTransform(com.renvonix.geometry.TransformXYZ inputTransform)
		{
			independentTransform = inputTransform;
		}
		public virtual void  setOverride(com.renvonix.topology.ISolidBody overrideBody)
		{
			// The assertion expects a non-null body; terminate is where the override is cleared.
			int n = overrideBody == null?0:1;
			com.renvonix.utils.ErrorHandling.assert(n != 0);
			@override = overrideBody;
		}
		public virtual void  setLocalTransform(com.renvonix.geometry.TransformXYZ localTransform)
		{
		}
		public virtual void  setSectionBody(com.renvonix.topology.ISolidBody sectionBody, int sectionBodyHistoryHandle)
		{
			this.sectionBody = sectionBody;
			this.sectionBodyHistoryHandle = sectionBodyHistoryHandle;
		}
		public virtual void  setGuid(com.renvonix.utils.Guid guid)
		{
			this.guid = guid;
		}
		public virtual void  setSubMemberGuid(com.renvonix.utils.Guid guid)
		{
			subMemberGuid = guid;
		}
		public virtual void  setVisibility(bool isVisible)
		{
			apx = isVisible;
		}
		public override void  terminate()
		{
			// Drops the inclusion and override references before the base class terminates.
			inclusion = null;
			@override = null;
			base.terminate();
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]public virtual void  addMemberConstraint(com.renvonix.constraint.server.ConstraintXYZ constraint)
		{
			// Constraints added before prepareToUnlockMember has created the list are dropped.
			if (memberConstraints != null)
				memberConstraints.add(constraint);
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]public virtual com.fenvovio.jgl.Sequence getMemberConstraints()
		{
			com.fenvovio.jgl.Sequence result;
			result = memberConstraints;
			return result;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]public virtual void  prepareToLockMember()
		{
			DesignMember self;
			self = this;
			if (inclusion == null)
			{
				return ;
			}
			// Empties the reference set, removes its figure from the assembly's constraint context
			// and forgets it, so isUnlocked turns false.
			if (referenceSet != null)
			{
				referenceSet.removeAll();
				((DesignAssembly) inclusion.getAssembly()).getConstraintContext().removeReferenceFigure(referenceSet);
				referenceSet = null;
			}
			if (memberConstraints != null)
			{
				// The list is cleared but kept, so later addMemberConstraint calls still store
				// their entries.
				memberConstraints.clear();
			}
			// An independent transform equal to the locked one is dropped; one that differs stays
			// and still wins in getTransform().
			if (independentTransform != null && independentTransform.Equals(self.getLockedTransform()))
			{
				independentTransform = null;
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]public virtual void  prepareToUnlockMember()
		{
			DesignMember self;
			self = this;
			try
			{
				if (inclusion == null)
				{
					return ;
				}
				// Any earlier reference set is emptied and removed from the constraint context
				// before a new one replaces it; the new set registers this member as a dependent
				// transform.
				if (referenceSet != null)
				{
					referenceSet.removeAll();
					((DesignAssembly) inclusion.getAssembly()).getConstraintContext().removeReferenceFigure(referenceSet);
				}
				referenceSet = ((DesignAssembly) inclusion.getAssembly()).getConstraintContext().newReferenceSet();
				referenceSet.addDependentTransform(this);
				// Creates the constraint list on the first unlock and clears it on later ones.
				if (memberConstraints == null)
				{
					memberConstraints = new com.fenvovio.jgl.Array();
				}
				else
				{
					memberConstraints.clear();
				}
				// Seeds the independent transform with a copy of the locked transform's values, so
				// moves start from the current placement; an existing independent transform is
				// kept.
				if (independentTransform == null)
				{
					independentTransform = new com.renvonix.geometry.TransformXYZ(self.getLockedTransform().asFloats());
				}
			}
			catch (System.Exception stupidJavaException)
			{
				// Any exception is wrapped, its stack trace is printed, and it is not rethrown;
				// changes made before the failure stay in place.
				java.lang.Throwable myThrowable;
				myThrowable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(stupidJavaException);
				myThrowable.printStackTrace();
			}
		}
	}
}
