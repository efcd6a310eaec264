/*
 * Holds the undoable "new" and "remove" items of a design session. Each item stores its arguments
 * when it is built and performs its change by calling a matching implement method on the owning
 * DesignSession. On removal it returns a Restorer that can later reverse that removal. New items
 * run implementNew, then implementRemove, then implementRestore with the restorer that
 * implementRemove returned; the configuration item uses implementApply and implementUnapply
 * instead. Items that add states or matings also keep a restorer from the design's configuration
 * context and replay it on removal or restore, and the matings items wrap both restorers in a
 * nested Restorer.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.engineering.server;
using com.renvonix.design.ops;
namespace com.renvonix.design.server
{
	public partial class DesignSession:EngineeringSession,IDesignSessionServerOnly
	{
	public partial class NewCurrentStatesItem:StandardNewItem
	{
		/// <summary>
		/// Set in the constructor to the same session object as the session field; implementRestore
		/// reaches the session through this one.
		/// </summary>
		private DesignSession designSession;
		[JavaThrownExceptions("1;java/lang/Exception;")]
		[JavaFlags(4)]
		public override void implementRestore(Restorer stateRestorer)
		{
			// The state is restored first with the restorer from the caller, and the configuration
			// restorer is replayed only afterwards.
			this.designSession.implementRestoreState(this.state,stateRestorer);
			this.configurationRestorer.restore();
		}
		/// <summary>
		/// Records the operation and name for a later state creation, storing the same session
		/// object in both designSession and session.
		/// </summary>
		public NewCurrentStatesItem(DesignSession _this,DesignOperation testOp,string name)
		{
		this.designSession = _this;this.session = _this;if (_this == null)ObjectImpl.getClass(_this);
		this.stateOperation = testOp;
		this.stateName = name;
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			string text;
			text=ObjectImpl.jloToString(this);
			return text;
		}
	}
	/// <summary>
	/// Adds a design state built from an operation and a name, and keeps the configuration context
	/// in step with that state across remove and restore.
	/// </summary>
	[JavaFlags(32)]
	[InnerAttribute]
	public class NewDesignStateItem:StandardNewItem
	{
		private DesignState state;
		private Restorer configurationRestorer;
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly TopologyOperation operation;
		[JavaFlags(16)]
		public readonly string stateName;
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public override void implementNew()
		{
			// Each run creates a fresh state and asks the configuration context for a new
			// restorer, replacing any restorer kept from an earlier run.
			this.state = this.session.implementNewCurrentState(this.operation,this.stateName);
			this.configurationRestorer = this.session.design.getConfigurationContext().onNewDesignState(this.state);
		}
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public override Restorer implementRemove()
		{
			// The state is removed first and its restorer is kept; that restorer is what this
			// method returns for implementRestore, and the configuration restorer is replayed
			// after the removal.
			Restorer stateRestorer;
			stateRestorer=this.session.implementRemoveState(this.state);
			this.configurationRestorer.restore();
			return stateRestorer;
		}
		[JavaThrownExceptions("1;java/lang/Exception;")]
		[JavaFlags(4)]
		public override void implementRestore(Restorer stateRestorer)
		{
			// Same order as in the current-states item: the state is restored first, then the
			// configuration restorer is replayed.
			this.session.implementRestoreState(this.state,stateRestorer);
			this.configurationRestorer.restore();
		}
		public NewDesignStateItem(DesignSession _this,TopologyOperation testOp,string name)
		{
		this.session = _this;if (_this == null)ObjectImpl.getClass(_this);
		this.operation = testOp;
		this.stateName = name;
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			string text;
			text=ObjectImpl.jloToString(this);
			return text;
		}
	}
	/// <summary>
	/// Creates a named design configuration as a change that can be applied and unapplied, and can
	/// optionally make that configuration the active one.
	/// </summary>
	[InnerAttribute]
	[JavaFlags(32)]
	public class NewConfigurationItem:ChangeItem
	{
		private DesignConfiguration newConfiguration;
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly bool revertTopologyToSource;
		[JavaFlags(16)]
		public readonly int dependencySuppressionIds;
		[JavaFlags(16)]
		public readonly IDesignConfiguration sourceConfiguration;
		[JavaFlags(16)]
		public readonly int suppressionIds;
		[JavaFlags(16)]
		public readonly int rollback;
		[JavaFlags(16)]
		public readonly bool isConfigurationsConfiguration;
		[JavaFlags(16)]
		public readonly string name;
		[JavaFlags(16)]
		public readonly java.lang.Integer smallestId;
		[JavaFlags(16)]
		public readonly DesignConfiguration activeConfigurationPriorToExecution;
		[JavaFlags(4)]
		public override object implementApply()
		{
			// Every stored constructor argument passes straight through to the configuration
			// context, with 0 as the final argument. The created configuration is kept so that
			// implementUnapply can remove it.
			this.newConfiguration = this.session.design.getConfigurationContext().newConfiguration(this.name,this.smallestId,this.dependencySuppressionIds,this.suppressionIds,this.isConfigurationsConfiguration,this.rollback,this.sourceConfiguration,0);
			// The new configuration becomes active only when revertTopologyToSource is set, and
			// the configuration that was active before execution is passed along with it.
			if (this.revertTopologyToSource)
			{
				session.implementApplySetActiveDesignConfiguration(this.newConfiguration,this.activeConfigurationPriorToExecution);
			}
			// Observers get an add note for the new configuration against the design; both apply
			// and unapply return null.
			session.getObservationContext().newAddNote(this.newConfiguration,session.design);
			return null;
		}
		[JavaFlags(4)]
		public override object implementUnapply()
		{
			// Undo restores the prior active one first and then removes the configuration, which
			// cannot be removed while it is active. This mirrors implementApply in reverse.
			if (this.revertTopologyToSource)
			{
				session.implementUnapplySetActiveDesignConfiguration(this.newConfiguration,this.activeConfigurationPriorToExecution);
			}
			// Removal runs after the switch back, whether or not a switch happened, and the remove
			// note is sent last.
			this.session.design.getConfigurationContext().removeConfiguration(this.newConfiguration);
			session.getObservationContext().newRemoveNote(this.newConfiguration,session.design);
			return null;
		}
		/// <summary>
		/// Stores each argument in a readonly field; newConfiguration stays unset until
		/// implementApply runs.
		/// </summary>
		public NewConfigurationItem(DesignSession _this,string name,java.lang.Integer smallestId,int dependencySuppressionIds,int suppressionIds,bool isConfigurationsConfiguration,int rollback,IDesignConfiguration sourceConfiguration,bool revertTopologyToSource,DesignConfiguration activeConfigurationPriorToExecution)
		{
		this.session = _this;if (_this == null)ObjectImpl.getClass(_this);
		this.name = name;
		this.smallestId = smallestId;
		this.dependencySuppressionIds = dependencySuppressionIds;
		this.suppressionIds = suppressionIds;
		this.isConfigurationsConfiguration = isConfigurationsConfiguration;
		this.rollback = rollback;
		this.sourceConfiguration = sourceConfiguration;
		this.revertTopologyToSource = revertTopologyToSource;
		this.activeConfigurationPriorToExecution = activeConfigurationPriorToExecution;
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			string text;
			text=ObjectImpl.jloToString(this);
			return text;
		}
	}
	/// <summary>
	/// Adds an exploded view to a named configuration, built from a given view. The result is
	/// recorded both in the item's own list and in a sequence supplied by the caller.
	/// </summary>
	[InnerAttribute]
	[JavaFlags(32)]
	public class NewExplodedViewItem:StandardNewItem
	{
		/// <summary>
		/// Holds each view this item has created; implementRemove works from this list, not from
		/// views.
		/// </summary>
		private Sequence configList;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly AssemblyExplodedView view;
		[JavaFlags(16)]
		public readonly string configName;
		[JavaFlags(16)]
		public readonly Sequence views;
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public override void implementNew()
		{
			AssemblyExplodedView newView;
			newView = this.session.implementNewAssemblyExplodedView(this.configName,this.view);
			// The new view goes into configList for implementRemove and into the caller's views
			// sequence. A second implementNew appends another entry to each.
			this.configList.add(newView);
			this.views.add(newView);
		}
		[JavaThrownExceptions("1;java/lang/Exception;")]
		[JavaFlags(4)]
		public override Restorer implementRemove()
		{
			Restorer restorer;
			// The session removes every view in configList and returns one restorer for all of
			// them.
			restorer=this.session.implementRemoveAssemblyExplodedViews(this.configList);
			return restorer;
		}
		public NewExplodedViewItem(DesignSession _this,string configName,AssemblyExplodedView view,Sequence views)
		{
		this.session = _this;if (_this == null)ObjectImpl.getClass(_this);
		this.configName = configName;
		this.view = view;
		this.views = views;
		this.configList = new Array();
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			string text;
			text=ObjectImpl.jloToString(this);
			return text;
		}
	}
	/// <summary>
	/// Works like the named exploded view item, but passes null as the configuration name and
	/// tracks the new view only in its own list.
	/// </summary>
	[JavaFlags(32)]
	[InnerAttribute]
	public class NewUnnamedExplodedViewItem:StandardNewItem
	{
		private Sequence configList;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly AssemblyExplodedView view;
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public override void implementNew()
		{
			this.configList.add(this.session.implementNewAssemblyExplodedView(null,this.view));
		}
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public override Restorer implementRemove()
		{
			Restorer restorer;
			restorer=this.session.implementRemoveAssemblyExplodedViews(this.configList);
			return restorer;
		}
		public NewUnnamedExplodedViewItem(DesignSession _this,AssemblyExplodedView view)
		{
		this.session = _this;if (_this == null)ObjectImpl.getClass(_this);
		this.view = view;
		this.configList = new Array();
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			string text;
			text=ObjectImpl.jloToString(this);
			return text;
		}
	}
	/// <summary>
	/// Adds a set of matings between matingTo and matingFrom at a placement, keeping the
	/// configuration context in step with them.
	/// </summary>
	[InnerAttribute]
	[JavaFlags(32)]
	public class NewMatingsItem:StandardNewItem
	{
		private Sequence matingList;
		private Restorer configurationRestorer;
		private bool firstTime;
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly TransformXYZ placement;
		[JavaFlags(16)]
		public readonly IMember matingTo;
		[JavaFlags(16)]
		public readonly int degrees;
		[JavaFlags(16)]
		public readonly Sequence ugeom;
		[JavaFlags(16)]
		public readonly Sequence upart;
		[JavaFlags(16)]
		public readonly bool createConfigurations;
		[JavaFlags(16)]
		public readonly IDesignMember matingFrom;
		[JavaThrownExceptions("1;java/lang/Exception;")]
		[JavaFlags(4)]
		public override void implementNew()
		{
			// Null and false fill two arguments of implementNewMatings that this item never
			// varies. The returned sequence replaces matingList on each run.
			this.matingList = this.session.implementNewMatings(this.matingTo,this.matingFrom,this.placement,this.upart,this.ugeom,null,this.degrees,this.createConfigurations,false);
			// On the first run there is no configuration restorer yet, so the context registers
			// the new matings and returns one. On later runs the stored restorer is replayed
			// instead of registering again.
			if (this.configurationRestorer == null)
			{
				this.configurationRestorer = this.session.design.getConfigurationContext().onNewMatings(this.matingList);
			}
			else
			{
				this.configurationRestorer.restore();
			}
		}
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public override Restorer implementRemove()
		{
			Restorer mateRestorer;
			// Removes the matings with true as the second argument and replays the configuration
			// restorer. It then returns a new MatingsRestorer that wraps this removal's mate
			// restorer.
			mateRestorer=this.session.implementRemoveMatings(this.matingList,true);
			this.configurationRestorer.restore();
			return new MatingsRestorer(this,mateRestorer);
		}
		public NewMatingsItem(DesignSession _this,IMember matingTo,IDesignMember matingFrom,TransformXYZ where,Sequence upart,Sequence ugeom,int degrees,bool createConfigurations)
		{
		this.session = _this;if (_this == null)ObjectImpl.getClass(_this);
		this.matingTo = matingTo;
		this.matingFrom = matingFrom;
		this.placement = where;
		this.upart = upart;
		this.ugeom = ugeom;
		this.degrees = degrees;
		this.createConfigurations = createConfigurations;
		// Starts empty; implementNew replaces it with the sequence the session returns.
		this.matingList = new Array();
		this.firstTime = true;
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			string text;
			text=ObjectImpl.jloToString(this);
			return text;
		}
		/// <summary>
		/// Restores the removed matings and then replays the owning item's configuration restorer,
		/// so a single restore call reverses both parts of implementRemove.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		public class MatingsRestorer:Restorer
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private NewMatingsItem owner;
			[JavaFlags(16)]
			public readonly Restorer mateRestorer;
			public override void restore()
			{
				this.mateRestorer.restore();
				// Read through owner at restore time, so it uses whichever restorer the item holds
				// when restore is called.
				this.owner.configurationRestorer.restore();
			}
			public MatingsRestorer(DesignSession.NewMatingsItem _this,Restorer mateRestorer)
			{
			this.owner = _this;if (_this == null)ObjectImpl.getClass(_this);
			this.mateRestorer = mateRestorer;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				string text;
				text=ObjectImpl.jloToString(this);
				return text;
			}
		}
	}
	/// <summary>
	/// Adds one mating built from an assembly operation, a reference name, a master and degrees,
	/// with the same configuration handling as the matings item.
	/// </summary>
	[InnerAttribute]
	[JavaFlags(32)]
	public class NewMatingItem:StandardNewItem
	{
		private Sequence matingList;
		private Restorer configurationRestorer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly int degrees;
		[JavaFlags(16)]
		public readonly DesignAssemblyOperation assemblyOp;
		[JavaFlags(16)]
		public readonly DesignMaster master;
		[JavaFlags(16)]
		public readonly string refName;
		[JavaThrownExceptions("1;java/lang/Exception;")]
		[JavaFlags(4)]
		public override void implementNew()
		{
			Mating mating;
			mating = this.session.implementNewMating(this.assemblyOp,this.refName,this.master,this.degrees);
			// The mating is appended, not assigned, so matingList keeps every mating this item has
			// created and implementRemove removes all of them.
			this.matingList.add(mating);
			// Example: the first implementNew registers the mating through onNewMating. After a
			// remove and a redo, the stored restorer is replayed and onNewMating is not called
			// again.
			if (this.configurationRestorer == null)
			{
				this.configurationRestorer = this.session.design.getConfigurationContext().onNewMating(mating);
			}
			else
			{
				this.configurationRestorer.restore();
			}
		}
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public override Restorer implementRemove()
		{
			Restorer mateRestorer;
			mateRestorer=this.session.implementRemoveMatings(this.matingList,true);
			this.configurationRestorer.restore();
			return new MatingRestorer(this,mateRestorer);
		}
		public NewMatingItem(DesignSession _this,DesignAssemblyOperation assemblyOp,string refName,DesignMaster master,int degrees)
		{
		this.session = _this;if (_this == null)ObjectImpl.getClass(_this);
		this.assemblyOp = assemblyOp;
		this.refName = refName;
		this.master = master;
		this.degrees = degrees;
		this.matingList = new Array();
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			string text;
			text=ObjectImpl.jloToString(this);
			return text;
		}
		[InnerAttribute]
		[JavaFlags(32)]
		public class MatingRestorer:Restorer
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private NewMatingItem owner;
			[JavaFlags(16)]
			public readonly Restorer mateRestorer;
			/// <summary>
			/// Replays the mating restorer before the owner's configuration restorer, the same
			/// order as NewMatingsItem.MatingsRestorer.
			/// </summary>
			public override void restore()
			{
				this.mateRestorer.restore();
				this.owner.configurationRestorer.restore();
			}
			public MatingRestorer(DesignSession.NewMatingItem _this,Restorer mateRestorer)
			{
			this.owner = _this;if (_this == null)ObjectImpl.getClass(_this);
			this.mateRestorer = mateRestorer;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				string text;
				text=ObjectImpl.jloToString(this);
				return text;
			}
		}
	}
	/// <summary>
	/// Removes a design axis; on restore it replays the session's restorer and announces the axis
	/// to observers again.
	/// </summary>
	[JavaFlags(32)]
	[InnerAttribute]
	public class RemoveAxisItem:StandardRemoveItem
	{
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly DesignAxis axis;
		[JavaFlags(4)]
		public override Restorer implementRemove()
		{
			Restorer restorer;
			restorer=this.session.implementRemoveAxis(this.axis);
			return restorer;
		}
		[JavaFlags(4)]
		public override void implementRestore(Restorer restorer)
		{
			restorer.restore();
			// The add note is sent only after the restorer has run, and it passes the design as
			// its second argument.
			session.getObservationContext().newAddNote(this.axis,session.design);
		}
		public RemoveAxisItem(DesignSession _this,DesignAxis member)
		{
		this.session = _this;if (_this == null)ObjectImpl.getClass(_this);
		this.axis = member;
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			string text;
			text=ObjectImpl.jloToString(this);
			return text;
		}
	}
	/// <summary>
	/// Removes a given set of exploded views through the session; this item does not override
	/// implementRestore.
	/// </summary>
	[JavaFlags(32)]
	[InnerAttribute]
	public class RemoveExplodedViewsItem:StandardRemoveItem
	{
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly Sequence configsToRemove;
		[JavaFlags(4)]
		public override Restorer implementRemove()
		{
			Restorer restorer;
			restorer=this.session.implementRemoveAssemblyExplodedViews(this.configsToRemove);
			return restorer;
		}
		public RemoveExplodedViewsItem(DesignSession _this,Sequence configsToRemove)
		{
		this.session = _this;if (_this == null)ObjectImpl.getClass(_this);
		this.configsToRemove = configsToRemove;
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			string text;
			text=ObjectImpl.jloToString(this);
			return text;
		}
	}
	[JavaFlags(32)]
	[InnerAttribute]
	public class RemoveConfigurationItem:StandardRemoveItem
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly IDesignConfiguration configToRemove;
		[JavaFlags(4)]
		public override Restorer implementRemove()
		{
			Restorer restorer;
			// The cast requires configToRemove to be a DesignConfiguration; any other
			// IDesignConfiguration makes it throw InvalidCastException.
			restorer=this.session.implementRemoveDesignConfiguration((DesignConfiguration)this.configToRemove);
			return restorer;
		}
		[JavaFlags(4)]
		public override void implementRestore(Restorer restorer)
		{
			restorer.restore();
			// Unlike the axis and surface items, this add note passes null instead of the design
			// as its second argument.
			session.getObservationContext().newAddNote(this.configToRemove,null);
		}
		public RemoveConfigurationItem(DesignSession _this,IDesignConfiguration configToRemove)
		{
		this.session = _this;if (_this == null)ObjectImpl.getClass(_this);
		this.configToRemove = configToRemove;
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			string text;
			text=ObjectImpl.jloToString(this);
			return text;
		}
	}
	/// <summary>
	/// Removes a design inclusion, and on restore hands both the inclusion and the restorer back to
	/// the session rather than replaying the restorer itself.
	/// </summary>
	[InnerAttribute]
	[JavaFlags(32)]
	public class RemoveInclusionItem:StandardRemoveItem
	{
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly DesignInclusion inclusion;
		[JavaFlags(4)]
		public override Restorer implementRemove()
		{
			Restorer restorer;
			restorer=this.session.implementRemoveInclusion(this.inclusion);
			return restorer;
		}
		[JavaFlags(4)]
		public override void implementRestore(Restorer restorer)
		{
			this.session.implementRestoreInclusion(this.inclusion,restorer);
		}
		public RemoveInclusionItem(DesignSession _this,DesignInclusion inclusion)
		{
		this.session = _this;if (_this == null)ObjectImpl.getClass(_this);
		this.inclusion = inclusion;
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			string text;
			text=ObjectImpl.jloToString(this);
			return text;
		}
	}
	/// <summary>
	/// Removes the matings of one owner and passes asPattern through; it uses the three-argument
	/// implementRemoveMatings, unlike the new-matings items.
	/// </summary>
	[InnerAttribute]
	[JavaFlags(32)]
	public class RemoveMatingsItem:StandardRemoveItem
	{
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly IDesignMember matingOwner;
		[JavaFlags(16)]
		public readonly Sequence matings;
		[JavaFlags(16)]
		public readonly bool asPattern;
		[JavaFlags(4)]
		public override Restorer implementRemove()
		{
			Restorer restorer;
			restorer=this.session.implementRemoveMatings(this.matingOwner,this.matings,this.asPattern);
			return restorer;
		}
		public RemoveMatingsItem(DesignSession _this,IDesignMember matingOwner,Sequence matings,bool asPattern)
		{
		this.session = _this;if (_this == null)ObjectImpl.getClass(_this);
		this.matingOwner = matingOwner;
		this.matings = matings;
		this.asPattern = asPattern;
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			string text;
			text=ObjectImpl.jloToString(this);
			return text;
		}
	}
	/// <summary>
	/// Removes a design surface, using the same restore-then-note order as the axis item.
	/// </summary>
	[InnerAttribute]
	[JavaFlags(32)]
	public class RemoveSurfaceItem:StandardRemoveItem
	{
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly DesignSurface surface;
		[JavaFlags(4)]
		public override Restorer implementRemove()
		{
			Restorer restorer;
			restorer=this.session.implementRemoveSurface(this.surface);
			return restorer;
		}
		[JavaFlags(4)]
		public override void implementRestore(Restorer restorer)
		{
			restorer.restore();
			session.getObservationContext().newAddNote(this.surface,session.design);
		}
		public RemoveSurfaceItem(DesignSession _this,DesignSurface member)
		{
		this.session = _this;if (_this == null)ObjectImpl.getClass(_this);
		this.surface = member;
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			string text;
			text=ObjectImpl.jloToString(this);
			return text;
		}
	}
	[JavaFlags(32)]
	[InnerAttribute]
	public partial class RemovePlaneItem:StandardRemoveItem
	{
		/// <summary>
		/// Holds the owning session and the plane that the item removes.
		/// </summary>
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private DesignSession session;
		[JavaFlags(16)]
		public readonly DesignPlane plane;
	}
	}
}
