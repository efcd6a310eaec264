using System;

using com.ms.com;
using com.ms.win32;

namespace com.renvonix.design.server
{
	public partial class DesignSession : com.renvonix.engineering.server.EngineeringSession, IDesignSessionServerOnly
	{
		/// <summary>
		/// Undoable change to an assembly mating. It holds the member, operation and name from both
		/// before and after the change, and applies one set or the other to the same mating.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ov : com.renvonix.utils.ChangeItem
		{
			
			/// <summary>
			/// This is false until the first unapply, so the first apply does not redo the
			/// parameter changes. After an unapply it is true only when a change context was
			/// supplied.
			/// </summary>
			private bool reApplyParameterChanges;
			
			/// <summary>
			/// Each implementModifyMating call takes the restorer returned by the previous call and
			/// gives back the next one. Apply and unapply must therefore alternate on this one
			/// field.
			/// </summary>
			private com.renvonix.utils.Restorer previousRestorer;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly IMember btu;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly Mating btv;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string btw;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.DesignAssemblyOperation btx;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly IMember bty;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string btz;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.DesignAssemblyOperation bua;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.utils.ChangeContext bub;
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementApply()
			{
				// The parameter changes are redone before the mating is modified, so the mating is
				// rebuilt against the redone parameter values.
				if (reApplyParameterChanges)
				{
					bub.redo();
					// Parameter owners are refreshed after the redo, so they match the table
					// before the mating uses it.
					session.design.getParameterTable().updateOwners();
				}
				
				// The member passed is null and the transform is null, so only the mating's
				// member, operation and name change here.
				previousRestorer = session.implementModifyMating(btu, (IDesignMember) null, (com.renvonix.geometry.TransformXYZ) null, previousRestorer, btv, btx, btw, false);
				object dummy = null;
				return dummy;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				System.Boolean tempBool;
				// A null change context means this edit recorded no parameter changes, so undo and
				// redo of parameters are both skipped.
				if (null == bub)
					tempBool = false;
				else
					tempBool = true;
				bool tempBool2;
				tempBool2 = tempBool;
				// The flag is recorded here so that the next apply knows it must redo what this
				// unapply undoes.
				this.reApplyParameterChanges = tempBool;
				
				if (tempBool2)
				{
					// The parameters are undone before the mating is restored, which mirrors the
					// order used in implementApply.
					bub.undo();
					session.design.getParameterTable().updateOwners();
				}
				
				previousRestorer = session.implementModifyMating(bty, (IDesignMember) null, (com.renvonix.geometry.TransformXYZ) null, previousRestorer, btv, bua, btz, false);
				object dummy = null;
				return dummy;
			}
			
			public ov(DesignSession session, com.renvonix.utils.ChangeContext parameterChanges, IMember newMember, Mating mating, com.renvonix.design.ops.DesignAssemblyOperation newOperation, string newName, IMember oldMember, com.renvonix.design.ops.DesignAssemblyOperation oldOperation, string oldName)
			{
				this.session = session;
				// Calling getClass on a null reference throws, so a null session fails here at
				// construction rather than later during apply.
				if (null == session)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				bub = parameterChanges;
				btu = newMember;
				btv = mating;
				btx = newOperation;
				btw = newName;
				bty = oldMember;
				bua = oldOperation;
				btz = oldName;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String dataStr = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return dataStr;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession session;
		}
		
		/// <summary>
		/// Undoable change to a circular pattern mating. It holds the name, patternable, target,
		/// two options and angle from both before and after the change.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ow : com.renvonix.utils.ChangeItem
		{
			
			/// <summary>
			/// This is false until the first unapply, so the first apply does not redo the
			/// parameter changes.
			/// </summary>
			private bool reApplyParameterChanges;
			
			private com.renvonix.utils.Restorer previousRestorer;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool bud;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.OperationTargetProxy bue;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.parametrics.IAngleParameter buf;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool bug;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly PatternMating buh;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly IPatternable bui;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string buj;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool buk;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.OperationTargetProxy bul;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.parametrics.IAngleParameter bum;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool bun;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string buo;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly IPatternable bup;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.utils.ChangeContext buq;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override object implementApply()
			{
				if (reApplyParameterChanges)
				{
					buq.redo();
					session.design.getParameterTable().updateOwners();
				}
				
				// The cast assumes that the operation of a pattern mating is always a
				// ComponentPatternOperation. Any other operation type throws here.
				com.renvonix.design.ops.ComponentPatternOperation patternOp = (com.renvonix.design.ops.ComponentPatternOperation) (object) buh.getOperation();
				
				// The cached dimensions are read before the mating is modified. The configuration
				// context is then given the values from before the change, together with the
				// mating as changed.
				com.fenvovio.jgl.Sequence pdims = patternOp.getCachedPatternDimensionsForAllConfigs();
				
				// The restorer is threaded through the calls in the same way as in the other
				// mating changes. Apply and unapply must alternate.
				previousRestorer = session.implementModifyCircularPatternMating(previousRestorer, buh, buj, bui, bue, bud, bug, buf);
				session.design.getConfigurationContext().onModifyPatternMating(buh, pdims);
				
				object dummy = null;
				return dummy;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override object implementUnapply()
			{
				System.Boolean tempBool;
				// A null change context means that no parameter changes were recorded, so they are
				// skipped on both undo and redo.
				if (null == buq)
					tempBool = false;
				else
					tempBool = true;
				bool tempBool2;
				tempBool2 = tempBool;
				this.reApplyParameterChanges = tempBool;
				
				if (tempBool2)
				{
					buq.undo();
					session.design.getParameterTable().updateOwners();
				}
				
				com.renvonix.design.ops.ComponentPatternOperation patternOp = (com.renvonix.design.ops.ComponentPatternOperation) (object) buh.getOperation();
				
				// These dimensions are read before the old values are restored, for the same
				// reason as in implementApply.
				com.fenvovio.jgl.Sequence pdims = patternOp.getCachedPatternDimensionsForAllConfigs();
				
				previousRestorer = session.implementModifyCircularPatternMating(previousRestorer, buh, buo, bup, bul, buk, bun, bum);
				session.design.getConfigurationContext().onModifyPatternMating(buh, pdims);
				
				object dummy = null;
				return dummy;
			}
			
			public ow(DesignSession session, com.renvonix.utils.ChangeContext parameterChanges, PatternMating mating, string newName, IPatternable newPatternable, com.renvonix.design.ops.OperationTargetProxy newTarget, bool newFirstOption, bool newSecondOption, com.renvonix.parametrics.IAngleParameter newAngle, string oldName, IPatternable oldPatternable, com.renvonix.design.ops.OperationTargetProxy oldTarget, bool oldFirstOption, bool oldSecondOption, com.renvonix.parametrics.IAngleParameter oldAngle)
			{
				this.session = session;
				if (null == session)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				buq = parameterChanges;
				buh = mating;
				buj = newName;
				bui = newPatternable;
				bue = newTarget;
				bud = newFirstOption;
				bug = newSecondOption;
				buf = newAngle;
				buo = oldName;
				bup = oldPatternable;
				bul = oldTarget;
				buk = oldFirstOption;
				bun = oldSecondOption;
				bum = oldAngle;
				// previousRestorer starts as null, so the first modify call has no earlier
				// restorer to consume.
				previousRestorer = null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String dataStr = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return dataStr;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession session;
		}
		
		/// <summary>
		/// Undoable edit to a part configuration's name, custom locks and default colour. It can
		/// also optionally change which configuration is active.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ox : com.renvonix.utils.ChangeItem
		{
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool bus;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int but;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int buu;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string buv;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignConfiguration buw;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int bux;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int buy;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string buz;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignPartConfiguration bva;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override object implementApply()
			{
				// Name, locks and colour are set before the active configuration is switched, so
				// the switch sees the new values.
				bva.setName(buv);
				bva.setCustomLocks(but);
				bva.setDefaultColor(buu);
				
				// The same other configuration is passed to both apply and unapply. Only the
				// called method differs, so that method decides the direction of the switch.
				if (bus)
					session.implementApplySetActiveDesignConfiguration(bva, buw);
				
				// Observers are notified after every change in this item has been made, so they
				// see a single, complete modification.
				session.getObservationContext().newModifyNote((System.Object) bva, null);
				object dummy = null;
				return dummy;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				// The old name, locks and colour are restored before the active configuration is
				// switched back.
				bva.setName(buz);
				bva.setCustomLocks(bux);
				bva.setDefaultColor(buy);
				
				if (bus)
					session.implementUnapplySetActiveDesignConfiguration(bva, buw);
				
				session.getObservationContext().newModifyNote((System.Object) bva, null);
				object dummy = null;
				return dummy;
			}
			
			public ox(DesignSession session, DesignPartConfiguration configuration, string newName, int newCustomLocks, int newDefaultColor, bool changeActive, DesignConfiguration otherConfiguration, string oldName, int oldCustomLocks, int oldDefaultColor)
			{
				this.session = session;
				if (null == session)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				bva = configuration;
				buv = newName;
				but = newCustomLocks;
				buu = newDefaultColor;
				bus = changeActive;
				buw = otherConfiguration;
				buz = oldName;
				bux = oldCustomLocks;
				buy = oldDefaultColor;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String dataStr = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return dataStr;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession session;
		}
		
		/// <summary>
		/// This is the same edit as ox, applied to an assembly configuration instead of a part
		/// configuration.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class oy : com.renvonix.utils.ChangeItem
		{
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool bvc;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int bvd;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int bve;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string bvf;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignConfiguration bvg;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int bvh;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int bvi;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string bvj;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignAssemblyConfiguration bvk;
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementApply()
			{
				// Name, locks and colour are set before the active configuration is switched.
				bvk.setName(bvf);
				bvk.setCustomLocks(bvd);
				bvk.setDefaultColor(bve);
				
				if (bvc)
					session.implementApplySetActiveDesignConfiguration(bvk, bvg);
				
				session.getObservationContext().newModifyNote((System.Object) bvk, null);
				object dummy = null;
				return dummy;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override object implementUnapply()
			{
				bvk.setName(bvj);
				bvk.setCustomLocks(bvh);
				bvk.setDefaultColor(bvi);
				
				// The same other configuration is passed to both directions of the switch.
				if (bvc)
					session.implementUnapplySetActiveDesignConfiguration(bvk, bvg);
				
				session.getObservationContext().newModifyNote((System.Object) bvk, null);
				object dummy = null;
				return dummy;
			}
			
			public oy(DesignSession session, DesignAssemblyConfiguration configuration, string newName, int newCustomLocks, int newDefaultColor, bool changeActive, DesignConfiguration otherConfiguration, string oldName, int oldCustomLocks, int oldDefaultColor)
			{
				this.session = session;
				if (null == session)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				bvk = configuration;
				bvf = newName;
				bvd = newCustomLocks;
				bve = newDefaultColor;
				bvc = changeActive;
				bvg = otherConfiguration;
				bvj = oldName;
				bvh = oldCustomLocks;
				bvi = oldDefaultColor;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String dataStr = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return dataStr;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession session;
		}
		
		/// <summary>
		/// Undoable change to a linear pattern mating. It holds the name, patternable, three
		/// targets and three options from both before and after the change.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class oz : com.renvonix.utils.ChangeItem
		{
			
			/// <summary>
			/// This is false until the first unapply, so the first apply does not redo the
			/// parameter changes.
			/// </summary>
			private bool reApplyParameterChanges;
			
			private com.renvonix.utils.Restorer previousRestorer;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.OperationTargetProxy bvm;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool bvn;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.OperationTargetProxy bvo;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool bvp;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly PatternMating bvq;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly IPatternable bvr;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string bvs;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.OperationTargetProxy bvt;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool bvu;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.OperationTargetProxy bvv;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool bvw;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string bvx;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly IPatternable bvy;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.OperationTargetProxy bvz;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool bwa;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.utils.ChangeContext bwb;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.OperationTargetProxy bwc;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool bwd;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override object implementApply()
			{
				if (reApplyParameterChanges)
				{
					bwb.redo();
					session.design.getParameterTable().updateOwners();
				}
				
				// The cast assumes the operation is a ComponentPatternOperation.
				com.renvonix.design.ops.ComponentPatternOperation patternOp = (com.renvonix.design.ops.ComponentPatternOperation) (object) bvq.getOperation();
				
				// Pattern dimensions are captured before the mating is modified, so the
				// configuration context receives the values from before the change.
				com.fenvovio.jgl.Sequence pdims = patternOp.getCachedPatternDimensionsForAllConfigs();
				
				// The argument order is restorer, mating, name, patternable, then the first,
				// second and third targets, then the first, second and third options. The field
				// names do not follow that order, so keep this list aligned with the constructor
				// assignments.
				previousRestorer = session.implementModifyLinearPatternMating(previousRestorer, bvq, bvs, bvr, bwc, bvm, bvo, bwd, bvn, bvp);
				session.design.getConfigurationContext().onModifyPatternMating(bvq, pdims);
				
				object dummy = null;
				return dummy;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				System.Boolean tempBool;
				if (null == bwb)
					tempBool = false;
				else
					tempBool = true;
				bool tempBool2;
				tempBool2 = tempBool;
				this.reApplyParameterChanges = tempBool;
				
				if (tempBool2)
				{
					bwb.undo();
					session.design.getParameterTable().updateOwners();
				}
				
				com.renvonix.design.ops.ComponentPatternOperation patternOp = (com.renvonix.design.ops.ComponentPatternOperation) (object) bvq.getOperation();
				
				com.fenvovio.jgl.Sequence pdims = patternOp.getCachedPatternDimensionsForAllConfigs();
				
				// The old values go in the same positions as the new values in implementApply.
				previousRestorer = session.implementModifyLinearPatternMating(previousRestorer, bvq, bvx, bvy, bvz, bvt, bvv, bwa, bvu, bvw);
				session.design.getConfigurationContext().onModifyPatternMating(bvq, pdims);
				
				object dummy = null;
				return dummy;
			}
			
			public oz(DesignSession session, com.renvonix.utils.ChangeContext parameterChanges, PatternMating mating, string newName, IPatternable newPatternable, com.renvonix.design.ops.OperationTargetProxy newFirstTarget, com.renvonix.design.ops.OperationTargetProxy newSecondTarget, com.renvonix.design.ops.OperationTargetProxy newThirdTarget, bool newFirstOption, bool newSecondOption, bool newThirdOption, string oldName, IPatternable oldPatternable, com.renvonix.design.ops.OperationTargetProxy oldFirstTarget, com.renvonix.design.ops.OperationTargetProxy oldSecondTarget, com.renvonix.design.ops.OperationTargetProxy oldThirdTarget, bool oldFirstOption, bool oldSecondOption, bool oldThirdOption)
			{
				this.session = session;
				if (null == session)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				// Each field gets its own constructor argument. Swapping any two of the same type
				// compiles but corrupts the undo.
				bwb = parameterChanges;
				bvq = mating;
				bvs = newName;
				bvr = newPatternable;
				bwc = newFirstTarget;
				bvm = newSecondTarget;
				bvo = newThirdTarget;
				bwd = newFirstOption;
				bvn = newSecondOption;
				bvp = newThirdOption;
				bvx = oldName;
				bvy = oldPatternable;
				bvz = oldFirstTarget;
				bvt = oldSecondTarget;
				bvv = oldThirdTarget;
				bwa = oldFirstOption;
				bvu = oldSecondOption;
				bvw = oldThirdOption;
				previousRestorer = null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String dataStr = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return dataStr;
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignSession session;
		}
		
		/// <summary>
		/// Undoable move of an annotation's anchor point, the from point of its first leader, and
		/// the to point of one leader chosen by index.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class pa : com.renvonix.utils.ChangeItem
		{
			
			/// <summary>
			/// The old points are captured during apply, not in the constructor, so undo restores
			/// whatever values were present when the edit was last applied.
			/// </summary>
			private com.renvonix.geometry.IPointProducerXYZ oldAnchor;
			
			private com.renvonix.geometry.IPointProducerXYZ oldRoot;
			
			private com.renvonix.geometry.IPointProducerXYZ oldFromPoint;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.Annotation bwf;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int bwg;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.geometry.IPointProducerXYZ bwh;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.geometry.IPointProducerXYZ bwi;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.geometry.IPointProducerXYZ bwj;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementApply()
			{
				oldAnchor = ((com.renvonix.engineering.AbstractAnnotation) bwf).getAnchorPoint();
				bwf.setAnchorPoint(bwh);
				
				// The first leader's from point is changed only when the annotation has a leader
				// and a from point was given. Otherwise oldFromPoint keeps its previous value.
				if (bwf.hasLeader() && bwi != null)
				{
					com.renvonix.engineering.Leader firstLeader = (com.renvonix.engineering.Leader) (object) bwf.getLeaders().front();
					oldFromPoint = firstLeader.getFromPoint();
					firstLeader.setFromPoint(bwi);
				}
				
				// A negative leader index means no leader's to point is changed. A non-negative
				// index must be within the range of the leader sequence.
				if (bwg >= 0)
				{
					oldRoot = ((com.renvonix.engineering.Leader) (object) bwf.getLeaders().at(bwg)).getToPoint();
					((com.renvonix.engineering.Leader) (object) bwf.getLeaders().at(bwg)).setToPoint(bwj);
				}
				
				// The design is passed with the note so that observers can relate the modified
				// annotation to its design.
				session.getObservationContext().newModifyNote((System.Object) bwf, (System.Object) session.design);
				object dummy = null;
				return dummy;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				// The anchor is always restored. The to point is restored only when a leader
				// index was given, and the first leader's from point only when apply changed it.
				bwf.setAnchorPoint(oldAnchor);
				
				if (bwg >= 0)
				{
					((com.renvonix.engineering.Leader) (object) bwf.getLeaders().at(bwg)).setToPoint(oldRoot);
				}
				
				if (bwf.hasLeader() && bwi != null)
				{
					((com.renvonix.engineering.Leader) (object) bwf.getLeaders().front()).setFromPoint(oldFromPoint);
				}
				
				session.getObservationContext().newModifyNote((System.Object) bwf, (System.Object) session.design);
				object dummy = null;
				return dummy;
			}
			
			public pa(DesignSession session, com.renvonix.engineering.Annotation annotation, com.renvonix.geometry.IPointProducerXYZ anchorPoint, com.renvonix.geometry.IPointProducerXYZ fromPoint, int leaderIndex, com.renvonix.geometry.IPointProducerXYZ toPoint)
			{
				this.session = session;
				if (null == session)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				bwf = annotation;
				bwh = anchorPoint;
				bwi = fromPoint;
				bwg = leaderIndex;
				bwj = toPoint;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String dataStr = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return dataStr;
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignSession session;
		}
		
		/// <summary>
		/// Undoable move of a design state. It holds the state together with the positions after
		/// and before the move.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class pb : com.renvonix.utils.ChangeItem
		{
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignState bwl;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignState bwm;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignState bwn;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementApply()
			{
				// The sequence returned by the move goes straight to the configuration context, so
				// that context is updated for exactly the states affected by this move.
				com.fenvovio.jgl.Sequence pdims = session.implementMoveState(bwl, bwm);
				session.design.getConfigurationContext().onMoveDesignState(pdims);
				object dummy = null;
				return dummy;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				// Undo is the same move with the old position as its target.
				com.fenvovio.jgl.Sequence pdims = session.implementMoveState(bwl, bwn);
				session.design.getConfigurationContext().onMoveDesignState(pdims);
				object dummy = null;
				return dummy;
			}
			
			public pb(DesignSession session, DesignState state, DesignState newPosition, DesignState oldPosition)
			{
				this.session = session;
				if (null == session)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				bwl = state;
				bwm = newPosition;
				bwn = oldPosition;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String dataStr = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return dataStr;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession session;
		}
		
		/// <summary>
		/// Creates a new current design state that can be removed and restored again.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class pc : com.renvonix.utils.StandardNewItem
		{
			
			private DesignState state;
			
			private com.renvonix.utils.Restorer configurationRestorer;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.DesignOperation bwp;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string bwq;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override void  implementNew()
			{
				// The state is created before the configuration context is told about it. The
				// restorer returned by that notice is kept so that remove can reverse it.
				state = session.implementNewCurrentState(bwp, bwq);
				configurationRestorer = session.design.getConfigurationContext().onNewDesignState(state);
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override com.renvonix.utils.Restorer implementRemove()
			{
				// The state is removed first and its configuration changes are reversed
				// afterwards. The state's restorer is returned so it can be passed back to
				// implementRestore.
				com.renvonix.utils.Restorer stateRestorer = session.implementRemoveState(state);
				configurationRestorer.restore();
				com.renvonix.utils.Restorer result = stateRestorer;
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override void  implementRestore(com.renvonix.utils.Restorer stateRestorer)
			{
				// Restoring the state uses the restorer that implementRemove returned.
				// configurationRestorer is then run again.
				session.implementRestoreState(state, stateRestorer);
				configurationRestorer.restore();
			}
			
			public pc(DesignSession session, com.renvonix.design.ops.DesignOperation operation, System.String name)
			{
				this.session = session;
				if (null == session)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				bwp = operation;
				bwq = name;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String dataStr = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return dataStr;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession session;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public partial class pd : com.renvonix.utils.StandardNewItem
		{
			
			/// <summary>
			/// This has the same creation logic as pc, and it also notifies the other session
			/// members.
			/// </summary>
			private DesignState state;
			
			private com.renvonix.utils.Restorer configurationRestorer;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly System.String bws;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.design.ops.DesignOperation bwt;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override void  implementNew()
			{
				// The state is created and registered with the configuration context before the
				// message is posted, so members learn of a state that already exists.
				state = session.implementNewCurrentState(bwt, bws);
				configurationRestorer = session.design.getConfigurationContext().onNewDesignState(state);
				// The message is posted only when the state is created. Removing it posts nothing.
				session.getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_3_0", (object) bws));
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public override com.renvonix.utils.Restorer implementRemove()
			{
				// The state is removed first and its configuration changes are reversed
				// afterwards. The state's restorer is returned.
				com.renvonix.utils.Restorer stateRestorer = session.implementRemoveState(state);
				configurationRestorer.restore();
				com.renvonix.utils.Restorer result = stateRestorer;
				return result;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSession session;
		}
	}
}
