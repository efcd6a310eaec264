/*
 * Undoable change records for a design session, each nested in DesignSession and deriving from
 * ChangeItem or StandardNewItem. The mating, pattern mating, configuration and state items take
 * both the values to set and the values to restore in their constructors. Their apply and unapply
 * methods pass one set or the other to the session's implement methods. The mating and pattern
 * mating items keep a parameter ChangeContext and a Restorer between calls, so the apply/unapply
 * order matters to them. MoveAnnotationItem instead reads its restore values during apply. The two
 * new-state items follow a create, remove and restore sequence in which each step relies on fields
 * set by implementNew.
 */
using System;

using com.ms.com;
using com.ms.win32;

namespace com.renvonix.design.server
{
	public partial class DesignSession : com.renvonix.engineering.server.EngineeringSession, IDesignSessionServerOnly
	{
		/// <summary>
		/// Changes a mating's fix member, assembly operation and name, and can also undo and redo a
		/// set of parameter-table changes made along with that edit.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ModifyMatingItem : com.renvonix.utils.ChangeItem
		{
			
			/// <summary>
			/// Starts false, so the first apply does not redo the parameter changes. Only unapply
			/// sets it, to true when a parameter context exists.
			/// </summary>
			private bool reApplyParameterChanges;
			
			/// <summary>
			/// Restorer returned by the last implementModifyMating call. Each apply or unapply
			/// passes it back in and stores the new one; it is null before the first call.
			/// </summary>
			private com.renvonix.utils.Restorer previousRestorer;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly IMember newFixMember;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly Mating designMating;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string newMatingName;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.DesignAssemblyOperation newAssemblyOperation;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly IMember oldFixMember;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string oldMatingName;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.DesignAssemblyOperation oldAssemblyOperation;
			
			/// <summary>
			/// May be null when the edit involved no parameter changes. Unapply checks for null,
			/// and apply only uses it after unapply has set the flag.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.utils.ChangeContext parameterChangeContext;
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementApply()
			{
				// Trace with a context present: first apply skips this (flag false), unapply
				// undoes and sets the flag true, a second apply redoes here. With a null context
				// the flag stays false and this block never runs.
				if (reApplyParameterChanges)
				{
					parameterChangeContext.redo();
					// Refreshes the parameter table's owners after the redo and before the mating
					// is modified, so the mating call below runs on the updated parameters.
					session.design.getParameterTable().updateOwners();
				}
				
				// Passes null for the second and third arguments and false for the last one in
				// both directions. The returned restorer replaces the stored one for the next
				// call.
				previousRestorer = session.implementModifyMating(newFixMember, null, null, previousRestorer, designMating, newAssemblyOperation, newMatingName, false);
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				// Sets the flag and the local copy that guards the undo from the same null test,
				// so a later apply redoes exactly what was undone here.
				System.Boolean tempBool;
				if (null == parameterChangeContext)
					tempBool = false;
				else
					tempBool = true;
				bool tempBool2;
				tempBool2 = tempBool;
				this.reApplyParameterChanges = tempBool;
				
				if (tempBool2)
				{
					// Both directions handle parameters first and the mating second: undo here,
					// redo in apply.
					parameterChangeContext.undo();
					session.design.getParameterTable().updateOwners();
				}
				
				// Same call as apply but with the old member, operation and name, and with the
				// restorer from the preceding apply.
				previousRestorer = session.implementModifyMating(oldFixMember, null, null, previousRestorer, designMating, oldAssemblyOperation, oldMatingName, false);
				return null;
			}
			
			/// <summary>
			/// New values come before the mating and old values after it. previousRestorer is not
			/// assigned here, so it keeps its default of null.
			/// </summary>
			public ModifyMatingItem(DesignSession session, com.renvonix.utils.ChangeContext parameterChanges, IMember newMember, Mating mating, com.renvonix.design.ops.DesignAssemblyOperation newOperation, string newName, IMember oldMember, com.renvonix.design.ops.DesignAssemblyOperation oldOperation, string oldName)
			{
				this.session = session;
				if (null == session)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				parameterChangeContext = parameterChanges;
				newFixMember = newMember;
				designMating = mating;
				newAssemblyOperation = newOperation;
				newMatingName = newName;
				oldFixMember = oldMember;
				oldAssemblyOperation = oldOperation;
				oldMatingName = oldName;
			}
			
			/// <summary>
			/// Calls the runtime clone helper on this instance before it returns the shallow field
			/// copy from base.MemberwiseClone. That copy shares the session, the mating and the
			/// stored restorer with the original.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			/// <summary>
			/// Delegates text conversion to the runtime helper instead of the base ChangeItem
			/// implementation.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			
			/// <summary>
			/// Owning session, set first in the constructor and used by every apply and unapply for
			/// the design, the parameter table and the implement calls.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession session;
		}
		
		/// <summary>
		/// Changes a circular pattern mating's name, seed, axis, angle and two direction flags. It
		/// handles parameter changes and the restorer chain in the same way as ModifyMatingItem.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ModifyCircularPatternMatingItem : com.renvonix.utils.ChangeItem
		{
			
			private bool reApplyParameterChanges;
			
			private com.renvonix.utils.Restorer previousRestorer;
			
			/// <summary>
			/// True when the angle direction is reversed; it is taken from the constructor's first
			/// bool option.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool newAngleDirectionReversed;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.OperationTargetProxy newAxisProxy;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.parametrics.IAngleParameter newCircularAngle;
			
			/// <summary>
			/// Taken from the constructor's second bool option.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool newLayerDirectionReversed;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly PatternMating patternMating;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly IPatternable newPatternSeed;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string newMatingName;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool oldAngleDirectionReversed;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.OperationTargetProxy oldAxisProxy;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.parametrics.IAngleParameter oldCircularAngle;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool oldLayerDirectionReversed;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string oldMatingName;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly IPatternable oldPatternSeed;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.utils.ChangeContext parameterChangeContext;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override object implementApply()
			{
				// Redoes the parameter changes only after an unapply has run with a non-null
				// context, as in ModifyMatingItem.
				if (reApplyParameterChanges)
				{
					parameterChangeContext.redo();
					session.design.getParameterTable().updateOwners();
				}
				
				// The mating's operation must be a ComponentPatternOperation. Any other type makes
				// this explicit cast throw InvalidCastException before anything is modified.
				com.renvonix.design.ops.ComponentPatternOperation patternOp = (com.renvonix.design.ops.ComponentPatternOperation) (object) patternMating.getOperation();
				
				// Reads the cached pattern dimensions for every configuration before
				// implementModifyCircularPatternMating runs, so onModifyPatternMating gets the
				// values cached before this change.
				com.fenvovio.jgl.Sequence pdims = patternOp.getCachedPatternDimensionsForAllConfigs();
				
				// The argument order here is restorer, mating, name, seed, axis, angle-reversed
				// flag, layer-reversed flag, then the angle. This differs from the order of the
				// constructor parameters.
				previousRestorer = session.implementModifyCircularPatternMating(previousRestorer, patternMating, newMatingName, newPatternSeed, newAxisProxy, newAngleDirectionReversed, newLayerDirectionReversed, newCircularAngle);
				// Notifies the configuration context after the mating is changed, passing the
				// dimensions read before it.
				session.design.getConfigurationContext().onModifyPatternMating(patternMating, pdims);
				
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override object implementUnapply()
			{
				// Records whether a parameter context exists so the next apply knows to redo it.
				System.Boolean tempBool;
				if (null == parameterChangeContext)
					tempBool = false;
				else
					tempBool = true;
				bool tempBool2;
				tempBool2 = tempBool;
				this.reApplyParameterChanges = tempBool;
				
				if (tempBool2)
				{
					parameterChangeContext.undo();
					session.design.getParameterTable().updateOwners();
				}
				
				com.renvonix.design.ops.ComponentPatternOperation patternOp = (com.renvonix.design.ops.ComponentPatternOperation) (object) patternMating.getOperation();
				
				com.fenvovio.jgl.Sequence pdims = patternOp.getCachedPatternDimensionsForAllConfigs();
				
				// Restores the old name, seed, axis, flags and angle, and chains the restorer from
				// the last apply.
				previousRestorer = session.implementModifyCircularPatternMating(previousRestorer, patternMating, oldMatingName, oldPatternSeed, oldAxisProxy, oldAngleDirectionReversed, oldLayerDirectionReversed, oldCircularAngle);
				session.design.getConfigurationContext().onModifyPatternMating(patternMating, pdims);
				
				return null;
			}
			
			/// <summary>
			/// Maps the targets and options: newTarget and oldTarget become the axis proxies, the
			/// first options become the angle-reversed flags and the second options become the
			/// layer-reversed flags.
			/// </summary>
			public ModifyCircularPatternMatingItem(DesignSession session, com.renvonix.utils.ChangeContext parameterChanges, PatternMating mating, string newName, IPatternable newPatternable, com.renvonix.design.ops.OperationTargetProxy newTarget, bool newFirstOption, bool newSecondOption, com.renvonix.parametrics.IAngleParameter newAngle, string oldName, IPatternable oldPatternable, com.renvonix.design.ops.OperationTargetProxy oldTarget, bool oldFirstOption, bool oldSecondOption, com.renvonix.parametrics.IAngleParameter oldAngle)
			{
				this.session = session;
				if (null == session)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				parameterChangeContext = parameterChanges;
				patternMating = mating;
				newMatingName = newName;
				newPatternSeed = newPatternable;
				newAxisProxy = newTarget;
				newAngleDirectionReversed = newFirstOption;
				newLayerDirectionReversed = newSecondOption;
				newCircularAngle = newAngle;
				oldMatingName = oldName;
				oldPatternSeed = oldPatternable;
				oldAxisProxy = oldTarget;
				oldAngleDirectionReversed = oldFirstOption;
				oldLayerDirectionReversed = oldSecondOption;
				oldCircularAngle = oldAngle;
				// Starts the restorer chain empty. The first implementModifyCircularPatternMating
				// call receives null.
				previousRestorer = null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession session;
		}
		
		/// <summary>
		/// Sets a part configuration's name, custom locks and default color, and can also change
		/// the active design configuration.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ModifyPartConfigurationItem : com.renvonix.utils.ChangeItem
		{
			
			/// <summary>
			/// When false, previousConfiguration is never read and the active configuration is left
			/// alone in both directions.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool activate;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int modifiedCustomLocks;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int modifiedDefaultColor;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string modifiedName;
			
			/// <summary>
			/// Passed with partConfiguration to the session's set-active apply and unapply methods.
			/// It is used only when activate is true.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignConfiguration previousConfiguration;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int originalCustomLocks;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int originalDefaultColor;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string originalName;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignPartConfiguration partConfiguration;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override object implementApply()
			{
				// Apply writes the three modified values. Unapply writes the originals in the same
				// order, so the two methods are mirror images.
				partConfiguration.setName(modifiedName);
				partConfiguration.setCustomLocks(modifiedCustomLocks);
				partConfiguration.setDefaultColor(modifiedDefaultColor);
				
				// Activation runs after the name, locks and color are set.
				if (activate)
					session.implementApplySetActiveDesignConfiguration(partConfiguration, previousConfiguration);
				
				// Posts a modify note for the configuration with null as the second argument,
				// after the property and activation changes, in both apply and unapply.
				session.getObservationContext().newModifyNote(partConfiguration, null);
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				// Writes back the values captured by the constructor, not values read from the
				// configuration.
				partConfiguration.setName(originalName);
				partConfiguration.setCustomLocks(originalCustomLocks);
				partConfiguration.setDefaultColor(originalDefaultColor);
				
				// Calls the session's unapply counterpart with the same two configurations used by
				// apply.
				if (activate)
					session.implementUnapplySetActiveDesignConfiguration(partConfiguration, previousConfiguration);
				
				session.getObservationContext().newModifyNote(partConfiguration, null);
				return null;
			}
			
			/// <summary>
			/// The caller supplies both the new and the original name, locks and color. Nothing is
			/// read from the configuration here.
			/// </summary>
			public ModifyPartConfigurationItem(DesignSession session, DesignPartConfiguration configuration, string newName, int newCustomLocks, int newDefaultColor, bool changeActive, DesignConfiguration otherConfiguration, string oldName, int oldCustomLocks, int oldDefaultColor)
			{
				this.session = session;
				if (null == session)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				partConfiguration = configuration;
				modifiedName = newName;
				modifiedCustomLocks = newCustomLocks;
				modifiedDefaultColor = newDefaultColor;
				activate = changeActive;
				previousConfiguration = otherConfiguration;
				originalName = oldName;
				originalCustomLocks = oldCustomLocks;
				originalDefaultColor = oldDefaultColor;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession session;
		}
		
		/// <summary>
		/// This is the same edit as ModifyPartConfigurationItem, applied to an assembly configuration instead of a part
		/// configuration.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ModifyAssemblyConfigurationItem : com.renvonix.utils.ChangeItem
		{
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool activate;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int modifiedCustomLocks;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int modifiedDefaultColor;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string modifiedName;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignConfiguration previousConfiguration;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int originalCustomLocks;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int originalDefaultColor;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string originalName;
			
			/// <summary>
			/// Target of every setter and of the modify note. The active-configuration calls
			/// receive it together with previousConfiguration.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignAssemblyConfiguration assemblyConfiguration;
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementApply()
			{
				assemblyConfiguration.setName(modifiedName);
				assemblyConfiguration.setCustomLocks(modifiedCustomLocks);
				assemblyConfiguration.setDefaultColor(modifiedDefaultColor);
				
				// Runs only when activate is true, after the properties are written.
				if (activate)
					session.implementApplySetActiveDesignConfiguration(assemblyConfiguration, previousConfiguration);
				
				session.getObservationContext().newModifyNote(assemblyConfiguration, null);
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override object implementUnapply()
			{
				assemblyConfiguration.setName(originalName);
				assemblyConfiguration.setCustomLocks(originalCustomLocks);
				assemblyConfiguration.setDefaultColor(originalDefaultColor);
				
				if (activate)
					session.implementUnapplySetActiveDesignConfiguration(assemblyConfiguration, previousConfiguration);
				
				// Posted in both directions, with null as the second argument.
				session.getObservationContext().newModifyNote(assemblyConfiguration, null);
				return null;
			}
			
			public ModifyAssemblyConfigurationItem(DesignSession session, DesignAssemblyConfiguration configuration, string newName, int newCustomLocks, int newDefaultColor, bool changeActive, DesignConfiguration otherConfiguration, string oldName, int oldCustomLocks, int oldDefaultColor)
			{
				this.session = session;
				if (null == session)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				assemblyConfiguration = configuration;
				modifiedName = newName;
				modifiedCustomLocks = newCustomLocks;
				modifiedDefaultColor = newDefaultColor;
				activate = changeActive;
				previousConfiguration = otherConfiguration;
				originalName = oldName;
				originalCustomLocks = oldCustomLocks;
				originalDefaultColor = oldDefaultColor;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession session;
		}
		
		/// <summary>
		/// Changes a linear pattern mating's name, seed, three direction targets and three reversal
		/// flags. It uses the parameter-context and restorer handling of the other mating items.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class ModifyLinearPatternMatingItem : com.renvonix.utils.ChangeItem
		{
			
			private bool reApplyParameterChanges;
			
			/// <summary>
			/// Chained through each implementModifyLinearPatternMating call, and null until the
			/// first one.
			/// </summary>
			private com.renvonix.utils.Restorer previousRestorer;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.OperationTargetProxy newColumnDirectionProxy;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool newColumnDirectionReversed;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.OperationTargetProxy newLayerDirectionProxy;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool newLayerDirectionReversed;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly PatternMating patternMating;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly IPatternable newPatternSeed;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string newMatingName;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.OperationTargetProxy oldColumnDirectionProxy;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool oldColumnDirectionReversed;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.OperationTargetProxy oldLayerDirectionProxy;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool oldLayerDirectionReversed;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string oldMatingName;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly IPatternable oldPatternSeed;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.OperationTargetProxy oldRowDirectionProxy;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool oldRowDirectionReversed;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.utils.ChangeContext parameterChangeContext;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.OperationTargetProxy newRowDirectionProxy;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool newRowDirectionReversed;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override object implementApply()
			{
				// Redo runs only after an unapply that found a parameter context.
				if (reApplyParameterChanges)
				{
					parameterChangeContext.redo();
					session.design.getParameterTable().updateOwners();
				}
				
				// Throws InvalidCastException if the mating's operation is not a
				// ComponentPatternOperation.
				com.renvonix.design.ops.ComponentPatternOperation patternOp = (com.renvonix.design.ops.ComponentPatternOperation) (object) patternMating.getOperation();
				
				// Read before the mating is modified, and passed to the configuration context
				// afterward.
				com.fenvovio.jgl.Sequence pdims = patternOp.getCachedPatternDimensionsForAllConfigs();
				
				// The argument order is restorer, mating, name, patternable, then the row, column
				// and layer direction targets, then whether each of those directions is reversed.
				previousRestorer = session.implementModifyLinearPatternMating(previousRestorer, patternMating, newMatingName, newPatternSeed, newRowDirectionProxy, newColumnDirectionProxy, newLayerDirectionProxy, newRowDirectionReversed, newColumnDirectionReversed, newLayerDirectionReversed);
				// Notifies the configuration context with the dimensions read before
				// implementModifyLinearPatternMating ran.
				session.design.getConfigurationContext().onModifyPatternMating(patternMating, pdims);
				
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				// Sets the flag for the next apply from whether a parameter context exists.
				System.Boolean tempBool;
				if (null == parameterChangeContext)
					tempBool = false;
				else
					tempBool = true;
				bool tempBool2;
				tempBool2 = tempBool;
				this.reApplyParameterChanges = tempBool;
				
				if (tempBool2)
				{
					parameterChangeContext.undo();
					// Updates the parameter table's owners after the undo and before the mating is
					// restored.
					session.design.getParameterTable().updateOwners();
				}
				
				com.renvonix.design.ops.ComponentPatternOperation patternOp = (com.renvonix.design.ops.ComponentPatternOperation) (object) patternMating.getOperation();
				
				com.fenvovio.jgl.Sequence pdims = patternOp.getCachedPatternDimensionsForAllConfigs();
				
				// The argument order matches apply, using the old values.
				previousRestorer = session.implementModifyLinearPatternMating(previousRestorer, patternMating, oldMatingName, oldPatternSeed, oldRowDirectionProxy, oldColumnDirectionProxy, oldLayerDirectionProxy, oldRowDirectionReversed, oldColumnDirectionReversed, oldLayerDirectionReversed);
				session.design.getConfigurationContext().onModifyPatternMating(patternMating, pdims);
				
				return null;
			}
			
			/// <summary>
			/// The first, second and third targets become the row, column and layer direction
			/// proxies. The three options map to the reversal flags in the same order, for both the
			/// new and the old values.
			/// </summary>
			public ModifyLinearPatternMatingItem(DesignSession session, com.renvonix.utils.ChangeContext parameterChanges, PatternMating mating, string newName, IPatternable newPatternable, com.renvonix.design.ops.OperationTargetProxy newFirstTarget, com.renvonix.design.ops.OperationTargetProxy newSecondTarget, com.renvonix.design.ops.OperationTargetProxy newThirdTarget, bool newFirstOption, bool newSecondOption, bool newThirdOption, string oldName, IPatternable oldPatternable, com.renvonix.design.ops.OperationTargetProxy oldFirstTarget, com.renvonix.design.ops.OperationTargetProxy oldSecondTarget, com.renvonix.design.ops.OperationTargetProxy oldThirdTarget, bool oldFirstOption, bool oldSecondOption, bool oldThirdOption)
			{
				this.session = session;
				if (null == session)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				parameterChangeContext = parameterChanges;
				patternMating = mating;
				newMatingName = newName;
				newPatternSeed = newPatternable;
				newRowDirectionProxy = newFirstTarget;
				newColumnDirectionProxy = newSecondTarget;
				newLayerDirectionProxy = newThirdTarget;
				newRowDirectionReversed = newFirstOption;
				newColumnDirectionReversed = newSecondOption;
				newLayerDirectionReversed = newThirdOption;
				oldMatingName = oldName;
				oldPatternSeed = oldPatternable;
				oldRowDirectionProxy = oldFirstTarget;
				oldColumnDirectionProxy = oldSecondTarget;
				oldLayerDirectionProxy = oldThirdTarget;
				oldRowDirectionReversed = oldFirstOption;
				oldColumnDirectionReversed = oldSecondOption;
				oldLayerDirectionReversed = oldThirdOption;
				// Starts the restorer chain empty.
				previousRestorer = null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignSession session;
		}
		
		/// <summary>
		/// Moves an annotation's anchor and can also move its first leader's from point and one
		/// leader's to point. The values to restore are read during apply.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class MoveAnnotationItem : com.renvonix.utils.ChangeItem
		{
			
			/// <summary>
			/// Written by each apply just before it overwrites the anchor, so unapply restores the
			/// anchor as it was at the last apply, not at construction.
			/// </summary>
			private com.renvonix.geometry.IPointProducerXYZ oldAnchor;
			
			private com.renvonix.geometry.IPointProducerXYZ oldRoot;
			
			/// <summary>
			/// Set only when apply changes the first leader's from point, and left unchanged
			/// otherwise.
			/// </summary>
			private com.renvonix.geometry.IPointProducerXYZ oldFromPoint;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.Annotation movedAnnotation;
			
			/// <summary>
			/// Index into the annotation's leaders whose to point is replaced. A negative value
			/// such as -1 skips that step in both directions. A non-negative value must be a valid
			/// leader index.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int rootLeaderIndex;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.geometry.IPointProducerXYZ newAnchor;
			
			/// <summary>
			/// Null means the first leader's from point is not changed, even when the annotation
			/// has leaders.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.geometry.IPointProducerXYZ newFromPoint;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.geometry.IPointProducerXYZ newRoot;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementApply()
			{
				// Captures the current anchor before replacing it.
				oldAnchor = movedAnnotation.getAnchorPoint();
				movedAnnotation.setAnchorPoint(newAnchor);
				
				// Both conditions are needed: the annotation must have a leader and a from point
				// must have been given. Unapply tests the same two conditions.
				if (movedAnnotation.hasLeader() && newFromPoint != null)
				{
					// front() yields the first leader. Only that leader's from point is ever
					// changed.
					com.renvonix.engineering.Leader firstLeader = (com.renvonix.engineering.Leader)movedAnnotation.getLeaders().front();
					oldFromPoint = firstLeader.getFromPoint();
					firstLeader.setFromPoint(newFromPoint);
				}
				
				// If rootLeaderIndex is 0, this also affects the leader changed above, but here
				// only the to point is touched.
				if (rootLeaderIndex >= 0)
				{
					// Reads the to point first so unapply can restore it, then sets the new one on
					// the same leader.
					oldRoot = ((com.renvonix.engineering.Leader)movedAnnotation.getLeaders().at(rootLeaderIndex)).getToPoint();
					((com.renvonix.engineering.Leader)movedAnnotation.getLeaders().at(rootLeaderIndex)).setToPoint(newRoot);
				}
				
				// Unlike the configuration items, this modify note passes the session's design as
				// the second argument.
				session.getObservationContext().newModifyNote(movedAnnotation, session.design);
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				// The anchor is always restored. The to point is restored only when a leader
				// index was given, and the first leader's from point only when apply changed it.
				movedAnnotation.setAnchorPoint(oldAnchor);
				
				// Restores the to point before the from point, the reverse of apply's order.
				if (rootLeaderIndex >= 0)
				{
					((com.renvonix.engineering.Leader)movedAnnotation.getLeaders().at(rootLeaderIndex)).setToPoint(oldRoot);
				}
				
				// hasLeader is checked again at unapply time. If the leaders are gone by then, the
				// from point is not restored.
				if (movedAnnotation.hasLeader() && newFromPoint != null)
				{
					((com.renvonix.engineering.Leader)movedAnnotation.getLeaders().front()).setFromPoint(oldFromPoint);
				}
				
				session.getObservationContext().newModifyNote(movedAnnotation, session.design);
				return null;
			}
			
			/// <summary>
			/// Only the new values are taken here. The old ones come from the annotation during
			/// apply.
			/// </summary>
			public MoveAnnotationItem(DesignSession session, com.renvonix.engineering.Annotation annotation, com.renvonix.geometry.IPointProducerXYZ anchorPoint, com.renvonix.geometry.IPointProducerXYZ fromPoint, int leaderIndex, com.renvonix.geometry.IPointProducerXYZ toPoint)
			{
				this.session = session;
				if (null == session)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				movedAnnotation = annotation;
				newAnchor = anchorPoint;
				newFromPoint = fromPoint;
				rootLeaderIndex = leaderIndex;
				newRoot = toPoint;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignSession session;
		}
		
		/// <summary>
		/// Moves a design state to a new position and moves it back to its previous position on
		/// unapply.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class MoveStateItem : com.renvonix.utils.ChangeItem
		{
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignState movedState;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignState targetState;
			
			/// <summary>
			/// Position the state is moved back to on unapply. The caller supplies it, and it is
			/// not read from the session.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignState previousState;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementApply()
			{
				// implementMoveState returns a sequence that goes straight to the configuration
				// context's move notification.
				com.fenvovio.jgl.Sequence pdims = session.implementMoveState(movedState, targetState);
				session.design.getConfigurationContext().onMoveDesignState(pdims);
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				// Undoes the move by moving to previousState again, so the old position is given
				// in the same form as the target.
				com.fenvovio.jgl.Sequence pdims = session.implementMoveState(movedState, previousState);
				session.design.getConfigurationContext().onMoveDesignState(pdims);
				return null;
			}
			
			public MoveStateItem(DesignSession session, DesignState state, DesignState newPosition, DesignState oldPosition)
			{
				this.session = session;
				if (null == session)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				movedState = state;
				targetState = newPosition;
				previousState = oldPosition;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession session;
		}
		
		/// <summary>
		/// Creates a new current design state from an operation and a name, and supports removing
		/// and restoring it through the StandardNewItem methods.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class NewCurrentStateItem : com.renvonix.utils.StandardNewItem
		{
			
			/// <summary>
			/// The state created by implementNew. implementRemove and implementRestore both use it,
			/// so implementNew must run before either.
			/// </summary>
			private DesignState state;
			
			/// <summary>
			/// Restorer that the configuration context returns when told about the new state.
			/// Remove and restore both call its restore method.
			/// </summary>
			private com.renvonix.utils.Restorer configurationRestorer;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.DesignOperation stateOperation;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string stateName;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override void  implementNew()
			{
				// Creates the state first, then tells the configuration context about it and keeps
				// the returned restorer.
				state = session.implementNewCurrentState(stateOperation, stateName);
				configurationRestorer = session.design.getConfigurationContext().onNewDesignState(state);
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override com.renvonix.utils.Restorer implementRemove()
			{
				// Removes the state through the session, then runs the configuration restorer, and
				// returns the session's restorer for the state.
				com.renvonix.utils.Restorer stateRestorer = session.implementRemoveState(state);
				configurationRestorer.restore();
				return stateRestorer;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override void  implementRestore(com.renvonix.utils.Restorer stateRestorer)
			{
				// Hands the state and the restorer it was given to the session, then runs the same
				// configuration restorer that implementRemove runs.
				session.implementRestoreState(state, stateRestorer);
				configurationRestorer.restore();
			}
			
			/// <summary>
			/// Only the operation and name are stored. The state object does not exist until
			/// implementNew runs.
			/// </summary>
			public NewCurrentStateItem(DesignSession session, com.renvonix.design.ops.DesignOperation operation, System.String name)
			{
				this.session = session;
				if (null == session)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				stateOperation = operation;
				stateName = name;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession session;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public partial class NewCurrentStatesItem : com.renvonix.utils.StandardNewItem
		{
			
			/// <summary>
			/// This has the same creation logic as NewCurrentStateItem, and it also notifies the other session
			/// members.
			/// </summary>
			private DesignState state;
			
			/// <summary>
			/// Set by implementNew from the configuration context and used again by
			/// implementRemove.
			/// </summary>
			private com.renvonix.utils.Restorer configurationRestorer;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly System.String stateName;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.DesignOperation stateOperation;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override void  implementNew()
			{
				// The state is created and the configuration context is told, in the same order as
				// in NewCurrentStateItem.
				state = session.implementNewCurrentState(stateOperation, stateName);
				configurationRestorer = session.design.getConfigurationContext().onNewDesignState(state);
				// After the state exists, posts a localized session message through the
				// collaboration agent, with the state name as its argument.
				session.getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_3_0", stateName));
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override com.renvonix.utils.Restorer implementRemove()
			{
				// Removes the state, then runs the configuration restorer. implementNew must have
				// run first, or state and configurationRestorer are null.
				com.renvonix.utils.Restorer stateRestorer = session.implementRemoveState(state);
				configurationRestorer.restore();
				return stateRestorer;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession session;
		}
	}
}
