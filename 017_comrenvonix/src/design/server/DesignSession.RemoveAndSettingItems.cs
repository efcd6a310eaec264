/*
 * Provides undoable edit items nested in DesignSession. The removal items cover planes, points,
 * section views and states. The change items set the active configuration, the auto-regenerate and
 * update-activated flags, an inclusion's configuration, the current state, inclusion flexibility,
 * and design and feature colour settings. Each item keeps the session it was built with plus the
 * values it needs, and forwards its remove/restore or apply/unapply hooks to session methods or to
 * the design's configuration context. Several items get a Restorer from the configuration context
 * the first time they apply or remove, then call restore() on that same object on every later
 * pass, so unapply only works after an apply.
 */
using System;
using System.ComponentModel;
using com.renvonix.design;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.design.server 
{
	public partial class DesignSession : com.renvonix.engineering.server.EngineeringSession, IDesignSessionServerOnly 
	{	
		#region Methods

	public partial class RemovePlaneItem : StandardRemoveItem 
	{
		/// <summary>
		/// Keeps the session whose implementRemovePlane and observation context the hooks use
		/// later, together with the plane to remove.
		/// </summary>
		public RemovePlaneItem(DesignSession session, DesignPlane plane) 
		{
			this.session = session;
			if (session == null)
				ObjectImpl.getClass(session);
			this.plane = plane;
		}
		[JavaFlags(4)]
		public override Restorer implementRemove() 
		{
			// The session does the removal work; this item only carries the plane and hands back
			// the Restorer the session produces for it.
			return this.session.implementRemovePlane(this.plane);
		}
		[JavaFlags(4)]
		public override void implementRestore(Restorer restorer) 
		{
			restorer.restore();
			// The add note is posted only after restore() has run, so observers are told about the
			// plane once it is back in the session's design.
			this.session.getObservationContext().newAddNote(this.plane, this.session.design);
		}
		[JavaFlags(4227073)]
		public override string ToString() 
		{
			  string text = ObjectImpl.jloToString(this);
              return text;
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone() 
		{
			  // The result of ObjectImpl.clone is discarded; the returned object comes from
			  // base.MemberwiseClone, a shallow copy, so the clone shares the session and plane
			  // references with this item.
			  ObjectImpl.clone(this);
              return base.MemberwiseClone();
		}
	}

[Inner()]
	[JavaFlags(32)]
	public class RemovePointItem : StandardRemoveItem 
	{
		/// <summary>
		/// Same shape as the plane item: the session reference drives every hook, and the point is
		/// the only payload.
		/// </summary>
		public RemovePointItem(DesignSession session, DesignPoint point) 
		{
			this.session = session;
			if (session == null)
				ObjectImpl.getClass(session);
			this.point = point;
		}
		[JavaFlags(4)]
		public override Restorer implementRemove() 
		{
			// Removal is delegated to the session's implementRemovePoint; the returned Restorer is
			// the object implementRestore later receives.
			return this.session.implementRemovePoint(this.point);
		}
		[JavaFlags(4)]
		public override void implementRestore(Restorer restorer) 
		{
			restorer.restore();
			// Restores first and posts the add note second, pairing the point with the session's
			// design.
			this.session.getObservationContext().newAddNote(this.point, this.session.design);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly DesignPoint point;
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone() 
		{
			  // Shallow copy: the clone points at the same session and DesignPoint as this item.
			  ObjectImpl.clone(this);
              return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString() 
		{
			  string text = ObjectImpl.jloToString(this);
              return text;
		}
	}

[Inner()]
	[JavaFlags(32)]
	public class RemoveSectionViewItem : StandardRemoveItem 
	{
		/// <summary>
		/// isOldSectionView records whether this view must be set back as the session's old section
		/// view on restore; configContextRestorer starts null to mark that onDelete has not been
		/// called yet.
		/// </summary>
		public RemoveSectionViewItem(DesignSession session, DesignSectionView sectionView, bool isOldSectionView) 
		{
			this.session = session;
			if (session == null)
				ObjectImpl.getClass(session);
			this.sectionView = sectionView;
			this.isOldSectionView = isOldSectionView;
			this.configContextRestorer = null;
		}
		[JavaFlags(4)]
		public override Restorer implementRemove() 
		{
			// The first removal informs the configuration context about the delete and keeps the
			// Restorer it returns. A repeated removal, after a restore, calls restore() on that
			// same object instead of calling onDelete a second time.
			if (this.configContextRestorer == null) 
			{
				this.configContextRestorer = this.session.design.getConfigurationContext().onDelete(this.sectionView);
			}
			else 
			{
				this.configContextRestorer.restore();
			}
			// The configuration context step always runs before the session removes the view, on
			// first and repeated removals alike.
			return this.session.implementRemoveDesignSectionView(this.sectionView);
		}
		[JavaFlags(4)]
		public override void implementRestore(Restorer restorer) 
		{
			// Order here: the session's restorer, then the configuration context restorer, then
			// the old-section-view setting. configContextRestorer is non-null only if
			// implementRemove ran earlier.
			restorer.restore();
			this.configContextRestorer.restore();
			// The old-section-view setting is reapplied only when the constructor flag says the
			// view held that role.
			if (this.isOldSectionView) 
			{
				this.session.implementSetOldSectionView(this.sectionView);
			}
			this.session.getObservationContext().newAddNote(this.sectionView, this.session.design);
		}
		[JavaFlags(0)]
		public Restorer configContextRestorer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly bool isOldSectionView;
		[JavaFlags(16)]
		public readonly DesignSectionView sectionView;
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual Object MemberwiseClone() 
		{
			  ObjectImpl.clone(this);
              return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString() 
		{
			  string text = ObjectImpl.jloToString(this);
              return text;
		}
	}

[Inner()]
	[JavaFlags(32)]
	public class RemoveStateItem : StandardRemoveItem 
	{
		/// <summary>
		/// The state to remove is fixed at construction; the configuration context restorer is
		/// created on the first removal.
		/// </summary>
		public RemoveStateItem(DesignSession session, DesignState state) 
		{
			this.session = session;
			if (session == null)
				ObjectImpl.getClass(session);
			this.state = state;
			this.configContextRestorer = null;
		}
		[JavaFlags(4)]
		public override Restorer implementRemove() 
		{
			if (this.configContextRestorer == null) 
			{
				// First removal asks the configuration context to handle deleting the state and
				// keeps the Restorer; a later removal calls restore() on it instead.
				this.configContextRestorer = this.session.design.getConfigurationContext().onDelete(this.state);
			}
			else 
			{
				this.configContextRestorer.restore();
			}
			return this.session.implementRemoveState(this.state);
		}
		[JavaFlags(4)]
		public override void implementRestore(Restorer restorer) 
		{
			// Unlike the section view item, the configuration context is restored before the
			// session. The session's restorer is passed into implementRestoreState rather than
			// called here.
			this.configContextRestorer.restore();
			this.session.implementRestoreState(this.state, restorer);
		}
		[JavaFlags(0)]
		public Restorer configContextRestorer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly DesignState state;
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual Object MemberwiseClone() 
		{
			  ObjectImpl.clone(this);
              return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString() 
		{
			  string text = ObjectImpl.jloToString(this);
              return text;
		}
	}

[Inner()]
	[JavaFlags(32)]
	public class SetActiveConfigurationItem : ChangeItem 
	{
		/// <summary>
		/// The new and the previous configuration are both stored and passed unchanged to both
		/// session methods; which way the change goes depends only on whether apply or unapply is
		/// called.
		/// </summary>
		public SetActiveConfigurationItem(DesignSession session, DesignConfiguration configuration, DesignConfiguration previousConfiguration) 
		{
			this.session = session;
			if (session == null)
				ObjectImpl.getClass(session);
			this.configuration = configuration;
			this.previousConfiguration = previousConfiguration;
		}
		[JavaFlags(4)]
		public override Object implementApply() 
		{
			  // Whatever object the session returns is handed back as the apply result.
			  Object result = this.session.implementApplySetActiveDesignConfiguration(this.configuration, this.previousConfiguration);
              return result;
		}
		[JavaFlags(4)]
		public override Object implementUnapply() 
		{
			  // Unapply gets exactly the same argument pair as apply and returns the session's
			  // result unchanged.
			  Object result = this.session.implementUnapplySetActiveDesignConfiguration(this.configuration, this.previousConfiguration);
              return result;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly DesignConfiguration configuration;
		[JavaFlags(16)]
		public readonly DesignConfiguration previousConfiguration;
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone() 
		{
			  ObjectImpl.clone(this);
              return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString() 
		{
			  string text = ObjectImpl.jloToString(this);
              return text;
		}
	}

[Inner()]
	[JavaFlags(32)]
	public class SetAutoRegenerateItem : ChangeItem 
	{
		/// <summary>
		/// Only the new flag value is stored; the value it replaces is not recorded.
		/// </summary>
		public SetAutoRegenerateItem(DesignSession session, bool autoRegenerate) 
		{
			this.session = session;
			if (session == null)
				ObjectImpl.getClass(session);
			this.autoRegenerate = autoRegenerate;
		}
		[JavaFlags(4)]
		public override Object implementApply() 
		{
			// The flag goes through the session's setter and no observation note is posted here.
			this.session.implementSetAutoRegenerate(this.autoRegenerate);
			return null;
		}
		[JavaFlags(4)]
		public override Object implementUnapply() 
		{
			bool flip = true;
			// Unapply treats the value before apply as the opposite of autoRegenerate: XOR with
			// true negates, so true restores false and false restores true.
			bool previous = this.autoRegenerate ^ flip;
			this.session.implementSetAutoRegenerate(previous);
			return null;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly bool autoRegenerate;
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone() 
		{
			  ObjectImpl.clone(this);
              return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString() 
		{
			  string text = ObjectImpl.jloToString(this);
              return text;
		}
	}

[Inner()]
	[JavaFlags(32)]
	public class SetUpdateActivatedConfigurationItem : ChangeItem 
	{
		/// <summary>
		/// Like the auto-regenerate item, only the new value is kept, and unapply derives the old
		/// one from it.
		/// </summary>
		public SetUpdateActivatedConfigurationItem(DesignSession session, bool updateActivated) 
		{
			this.session = session;
			if (session == null)
				ObjectImpl.getClass(session);
			this.updateActivated = updateActivated;
		}
		[JavaFlags(4)]
		public override Object implementApply() 
		{
			// Writes the session field directly instead of calling a setter, and posts no note.
			this.session.updateActivatedConfiguration = this.updateActivated;
			return null;
		}
		[JavaFlags(4)]
		public override Object implementUnapply() 
		{
			bool flip = true;
			// Same negation as the auto-regenerate item: updateActivated false gives previous
			// true.
			bool previous = this.updateActivated ^ flip;
			this.session.updateActivatedConfiguration = previous;
			return null;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly bool updateActivated;
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual Object MemberwiseClone() 
		{
			  ObjectImpl.clone(this);
              return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString() 
		{
			  string text = ObjectImpl.jloToString(this);
              return text;
		}
	}

[Inner()]
	[JavaFlags(32)]
	public class SetComponentConfigurationItem : ChangeItem 
	{
		/// <summary>
		/// The caller supplies the old id, name and option so unapply can put all three back. For
		/// the new configuration only the id is stored, and its name is looked up at apply time.
		/// </summary>
		public SetComponentConfigurationItem(DesignSession session, IDesignInclusion inclusion, java.lang.Integer newConfigurationId, java.lang.Integer oldConfigurationId, string oldConfigurationName, java.lang.Integer oldConfigurationOption) 
		{
			this.session = session;
			if (session == null)
				ObjectImpl.getClass(session);
			this.inclusion = inclusion;
			this.newConfigurationId = newConfigurationId;
			this.oldConfigurationId = oldConfigurationId;
			this.oldConfigurationName = oldConfigurationName;
			this.oldConfigurationOption = oldConfigurationOption;
		}
		[JavaFlags(4)]
		public override Object implementApply() 
		{
			if (this.togglingRestorer == null) 
			{
				// The first apply tells the configuration context about the new id and keeps the
				// Restorer; a redo calls restore() on it instead. The cast requires the inclusion
				// to be a DesignInclusion.
				this.togglingRestorer = this.session.design.getConfigurationContext().onInclusionConfigurationChanging((DesignInclusion)(Object)this.inclusion, this.newConfigurationId);
			}
			else 
			{
				this.togglingRestorer.restore();
			}
			// The name is read from the included design's configuration with the new id, so
			// setConfigurationId receives an id and name that belong together.
			INameProducer configuration = this.inclusion.getIncludedDesign().getConfigurationById(this.newConfigurationId);
			string configurationName = configuration.getName();
			this.inclusion.setConfigurationId(this.newConfigurationId, configurationName);
			com.renvonix.repository.RepositoryVersionReference version = this.inclusion.getVersion();
			// The sub-session for the inclusion's repository version is looked up through the root
			// session; the body loading below runs on that sub-session, not on this one.
			com.renvonix.engineering.server.EngineeringSession rootSession = (com.renvonix.engineering.server.EngineeringSession)((com.renvonix.engineering.server.EngineeringSession)this.session).getRootSession();
			DesignSession subSession = (DesignSession)(Object)rootSession.getSubSessionForVersion(version);
			IDesign includedDesign = this.inclusion.getIncludedDesign();
			// Viewing parameters are taken off before the reload and regeneration and reapplied
			// only afterwards, around both branches and the regenerate call.
			com.fenvovio.jgl.Sequence viewingParameters = this.session.unapplyViewingParameters();
			// An included assembly reloads its light part bodies for the new configuration, with
			// false as the first argument. Any other included design loads its body for the light
			// workspace instead.
			if (includedDesign is DesignAssembly) 
			{
				subSession.loadLightPartBodiesInternal(false, this.newConfigurationId);
			}
			else 
			{
				subSession.loadBodyForLightWorkspace(this.newConfigurationId);
			}
			// Flexible inclusions get their member constraints refreshed before forced evaluation.
			// Both casts require this session's design to be a DesignAssembly.
			if (this.inclusion.isFlexible()) 
			{
				((DesignAssembly)(Object)this.session.design).refreshMemberConstraints(null, null, false);
			}
			((DesignAssembly)(Object)this.session.design).forceEvaluation();
			this.session.design.regenerate(this.session);
			this.session.reapplyViewingParameters(viewingParameters);
			// Observers receive a modify note tagged CHANGEINSTANCECONFIGURATION, with null as its
			// second argument, after the view is back in place.
			this.session.getObservationContext().newModifyNote(this.inclusion, null, IDesignSession.CHANGEINSTANCECONFIGURATION);
			return null;
		}
		[JavaFlags(4)]
		public override Object implementUnapply() 
		{
			// Requires a prior apply, since togglingRestorer is only set there.
			this.togglingRestorer.restore();
			DesignInclusion designInclusion = (DesignInclusion)(Object)this.inclusion;
			// Unlike apply, unapply restores the saved name and option with the id and does not
			// reload bodies in the sub-session; the later steps mirror apply.
			designInclusion.setConfigurationId(this.oldConfigurationId, this.oldConfigurationName, this.oldConfigurationOption);
			com.fenvovio.jgl.Sequence viewingParameters = this.session.unapplyViewingParameters();
			if (this.inclusion.isFlexible()) 
			{
				((DesignAssembly)(Object)this.session.design).refreshMemberConstraints(null, null, false);
			}
			((DesignAssembly)(Object)this.session.design).forceEvaluation();
			this.session.design.regenerate(this.session);
			this.session.reapplyViewingParameters(viewingParameters);
			this.session.getObservationContext().newModifyNote(this.inclusion, null, IDesignSession.CHANGEINSTANCECONFIGURATION);
			return null;
		}
		/// <summary>
		/// Null until the first implementApply; shared by apply, redo and unapply.
		/// </summary>
		private Restorer togglingRestorer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly IDesignInclusion inclusion;
		[JavaFlags(16)]
		public readonly string oldConfigurationName;
		[JavaFlags(16)]
		public readonly java.lang.Integer oldConfigurationOption;
		[JavaFlags(16)]
		public readonly java.lang.Integer oldConfigurationId;
		[JavaFlags(16)]
		public readonly java.lang.Integer newConfigurationId;
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone() 
		{
			  ObjectImpl.clone(this);
              return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString() 
		{
			  string text = ObjectImpl.jloToString(this);
              return text;
		}
	}

[Inner()]
	[JavaFlags(32)]
	public class SetCurrentStateItem : ChangeItem 
	{
		/// <summary>
		/// States are stored as indices and only resolved to DesignState objects through
		/// findIndexedState when a hook runs.
		/// </summary>
		public SetCurrentStateItem(DesignSession session, int newStateIndex, int oldStateIndex) 
		{
			this.session = session;
			if (session == null)
				ObjectImpl.getClass(session);
			this.newStateIndex = newStateIndex;
			this.oldStateIndex = oldStateIndex;
		}
		[JavaFlags(4)]
		public override Object implementApply() 
		{
			DesignState state = this.session.findIndexedState(this.newStateIndex);
			// Apply always resolves the new index; no negative-index guard exists on this path.
			this.session.implementSetCurrentState(state);
			return null;
		}
		[JavaFlags(4)]
		public override Object implementUnapply() 
		{
			Object result;
			// A negative old index, such as -1, means there was no earlier state to go back to, so
			// unapply changes nothing and returns null.
			if (this.oldStateIndex < 0) 
			{
				result = null;
			}
			else 
			{
				DesignState state = this.session.findIndexedState(this.oldStateIndex);
				this.session.implementSetCurrentState(state);
				result = null;
			}
			return result;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly int newStateIndex;
		[JavaFlags(16)]
		public readonly int oldStateIndex;
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone() 
		{
			  ObjectImpl.clone(this);
              return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString() 
		{
			  string text = ObjectImpl.jloToString(this);
              return text;
		}
	}

[Inner()]
	[JavaFlags(32)]
	public class SetInclusionFlexibilityItem : ChangeItem 
	{
		/// <summary>
		/// The whole sequence of inclusions shares one flexible flag, both in the configuration
		/// context call and in the session call.
		/// </summary>
		public SetInclusionFlexibilityItem(DesignSession session, com.fenvovio.jgl.Sequence inclusions, bool flexible) 
		{
			this.session = session;
			if (session == null)
				ObjectImpl.getClass(session);
			this.inclusions = inclusions;
			this.flexible = flexible;
		}
		[JavaFlags(4)]
		public override Object implementApply() 
		{
			if (this.configurationRestorer == null) 
			{
				// The first apply lets the configuration context record the flexibility change and
				// keeps its Restorer; a redo calls restore() on it instead.
				this.configurationRestorer = this.session.design.getConfigurationContext().onModifyInclusionFlexibility(this.inclusions, this.flexible);
			}
			else 
			{
				this.configurationRestorer.restore();
			}
			// The session update runs after the configuration context step.
			this.session.implementSetInclusionFlexibility(this.inclusions, this.flexible);
			return null;
		}
		[JavaFlags(4)]
		public override Object implementUnapply() 
		{
			bool flip = true;
			// Unapply restores the configuration first, then passes the same sequence with the
			// negated flag, so undoing flexible true sets false.
			this.configurationRestorer.restore();
			bool previous = this.flexible ^ flip;
			this.session.implementSetInclusionFlexibility(this.inclusions, previous);
			return null;
		}
		private Restorer configurationRestorer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly com.fenvovio.jgl.Sequence inclusions;
		[JavaFlags(16)]
		public readonly bool flexible;
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual Object MemberwiseClone() 
		{
			  ObjectImpl.clone(this);
              return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString() 
		{
			  string text = ObjectImpl.jloToString(this);
              return text;
		}
	}

[Inner()]
	[JavaFlags(32)]
	public class SetDesignColorItem : ChangeItem 
	{
		/// <summary>
		/// Only the new colour is stored; onColorChanging receives it, and the Restorer alone
		/// brings back the earlier colour.
		/// </summary>
		public SetDesignColorItem(DesignSession session, int color) 
		{
			this.session = session;
			if (session == null)
				ObjectImpl.getClass(session);
			this.color = color;
		}
		[JavaFlags(4)]
		public override Object implementApply() 
		{
			if (this.togglingRestorer == null) 
			{
				// No session setter is called: the colour change goes only through onColorChanging
				// on the first apply and through restore() on a redo.
				this.togglingRestorer = this.session.design.getConfigurationContext().onColorChanging(this.session.design, this.color);
			}
			else 
			{
				this.togglingRestorer.restore();
			}
			// A null first argument with the design as second marks the whole design as modified.
			this.session.getObservationContext().newModifyNote(null, this.session.design);
			return null;
		}
		[JavaFlags(4)]
		public override Object implementUnapply() 
		{
			// Requires a prior apply to have set togglingRestorer, then posts the same
			// design-level modify note.
			this.togglingRestorer.restore();
			this.session.getObservationContext().newModifyNote(null, this.session.design);
			return null;
		}
		private Restorer togglingRestorer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly int color;
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual Object MemberwiseClone() 
		{
			  ObjectImpl.clone(this);
              return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString() 
		{
			  string text = ObjectImpl.jloToString(this);
              return text;
		}
	}

[Inner()]
	[JavaFlags(32)]
	public class SetDesignEdgeColorItem : ChangeItem 
	{
		/// <summary>
		/// Works like the colour item, with the edge colour sent to onEdgeColorChanging.
		/// </summary>
		public SetDesignEdgeColorItem(DesignSession session, int edgeColor) 
		{
			this.session = session;
			if (session == null)
				ObjectImpl.getClass(session);
			this.edgeColor = edgeColor;
		}
		[JavaFlags(4)]
		public override Object implementApply() 
		{
			if (this.togglingRestorer == null) 
			{
				// The first apply creates the Restorer through the configuration context; later
				// applies reuse it by calling restore().
				this.togglingRestorer = this.session.design.getConfigurationContext().onEdgeColorChanging(this.session.design, this.edgeColor);
			}
			else 
			{
				this.togglingRestorer.restore();
			}
			this.session.getObservationContext().newModifyNote(null, this.session.design);
			return null;
		}
		[JavaFlags(4)]
		public override Object implementUnapply() 
		{
			// Undo is only restore() on the stored Restorer, followed by a design-level modify
			// note.
			this.togglingRestorer.restore();
			this.session.getObservationContext().newModifyNote(null, this.session.design);
			return null;
		}
		private Restorer togglingRestorer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly int edgeColor;
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone() 
		{
			  ObjectImpl.clone(this);
              return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString() 
		{
			  string text = ObjectImpl.jloToString(this);
              return text;
		}
	}

[Inner()]
	[JavaFlags(32)]
	public class SetDesignReflectivityItem : ChangeItem 
	{
		/// <summary>
		/// Works like the colour item, with the reflectivity value sent to onReflectivityChanging.
		/// </summary>
		public SetDesignReflectivityItem(DesignSession session, int reflectivity) 
		{
			this.session = session;
			if (session == null)
				ObjectImpl.getClass(session);
			this.reflectivity = reflectivity;
		}
		[JavaFlags(4)]
		public override Object implementApply() 
		{
			if (this.togglingRestorer == null) 
			{
				// The Restorer is created once, on the first apply, and reused for every redo and
				// undo after that.
				this.togglingRestorer = this.session.design.getConfigurationContext().onReflectivityChanging(this.session.design, this.reflectivity);
			}
			else 
			{
				this.togglingRestorer.restore();
			}
			this.session.getObservationContext().newModifyNote(null, this.session.design);
			return null;
		}
		[JavaFlags(4)]
		public override Object implementUnapply() 
		{
			this.togglingRestorer.restore();
			this.session.getObservationContext().newModifyNote(null, this.session.design);
			return null;
		}
		private Restorer togglingRestorer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly int reflectivity;
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone() 
		{
			  ObjectImpl.clone(this);
              return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString() 
		{
			  string text = ObjectImpl.jloToString(this);
              return text;
		}
	}

[Inner()]
	[JavaFlags(32)]
	public class SetDesignHideFeatureColorsItem : ChangeItem 
	{
		/// <summary>
		/// Works like the colour item for the hide-feature-colours flag; unapply relies on the
		/// Restorer, not on negating the flag as the auto-regenerate item does.
		/// </summary>
		public SetDesignHideFeatureColorsItem(DesignSession session, bool hideFeatureColors) 
		{
			this.session = session;
			if (session == null)
				ObjectImpl.getClass(session);
			this.hideFeatureColors = hideFeatureColors;
		}
		[JavaFlags(4)]
		public override Object implementApply() 
		{
			if (this.togglingRestorer == null) 
			{
				// The first apply routes the flag through onHideFeatureColorsChanging and keeps
				// the Restorer; a redo calls restore() on it.
				this.togglingRestorer = this.session.design.getConfigurationContext().onHideFeatureColorsChanging(this.session.design, this.hideFeatureColors);
			}
			else 
			{
				this.togglingRestorer.restore();
			}
			this.session.getObservationContext().newModifyNote(null, this.session.design);
			return null;
		}
		[JavaFlags(4)]
		public override Object implementUnapply() 
		{
			// Needs an earlier apply, because togglingRestorer starts out null.
			this.togglingRestorer.restore();
			this.session.getObservationContext().newModifyNote(null, this.session.design);
			return null;
		}
		private Restorer togglingRestorer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly bool hideFeatureColors;
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual Object MemberwiseClone() 
		{
			  ObjectImpl.clone(this);
              return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString() 
		{
			  string text = ObjectImpl.jloToString(this);
              return text;
		}
	}

[Inner()]
	[JavaFlags(32)]
	public class SetDesignFeatureColorsItem : ChangeItem 
	{
		/// <summary>
		/// useColor, color, edgeColor and reflectivity are kept as boxed java.lang values and
		/// passed to onFeatureColorChanging exactly as given, together with the feature sequence.
		/// </summary>
		public SetDesignFeatureColorsItem(DesignSession session, com.fenvovio.jgl.Sequence features, java.lang.Boolean useColor, java.lang.Integer color, java.lang.Integer edgeColor, java.lang.Integer reflectivity) 
		{
			this.session = session;
			if (session == null)
				ObjectImpl.getClass(session);
			this.features = features;
			this.useColor = useColor;
			this.color = color;
			this.edgeColor = edgeColor;
			this.reflectivity = reflectivity;
		}
		[JavaFlags(4)]
		public override Object implementApply() 
		{
			if (this.togglingRestorer == null) 
			{
				// Every feature-colour setting goes to the configuration context in a single call,
				// and only on the first apply; redo reuses the Restorer.
				this.togglingRestorer = this.session.design.getConfigurationContext().onFeatureColorChanging(this.features, this.useColor, this.color, this.edgeColor, this.reflectivity);
			}
			else 
			{
				this.togglingRestorer.restore();
			}
			// The note names the design, not the individual features in the sequence.
			this.session.getObservationContext().newModifyNote(null, this.session.design);
			return null;
		}
		[JavaFlags(4)]
		public override Object implementUnapply() 
		{
			// Undo restores all feature-colour settings at once through the single Restorer kept
			// by apply.
			this.togglingRestorer.restore();
			this.session.getObservationContext().newModifyNote(null, this.session.design);
			return null;
		}
		private Restorer togglingRestorer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly com.fenvovio.jgl.Sequence features;
		[JavaFlags(16)]
		public readonly java.lang.Boolean useColor;
		[JavaFlags(16)]
		public readonly java.lang.Integer edgeColor;
		[JavaFlags(16)]
		public readonly java.lang.Integer color;
		[JavaFlags(16)]
		public readonly java.lang.Integer reflectivity;
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual Object MemberwiseClone() 
		{
			  ObjectImpl.clone(this);
              return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString() 
		{
			  string text = ObjectImpl.jloToString(this);
              return text;
		}
	}
	
		#endregion
	}
}
