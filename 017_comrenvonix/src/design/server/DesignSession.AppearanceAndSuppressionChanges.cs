/*
 * Undoable change items for a design session's appearance, visibility, section view and
 * suppression edits, each overriding ChangeItem's implementApply and implementUnapply. The
 * restorer-based items record nothing at construction: their first apply asks the design's
 * configuration context for a Restorer through an onXChanging call, and every later redo or undo
 * calls restore() on that same object, so an undo must follow at least one apply. Most items then
 * walk their member sequence, narrow each element through the orb and post a modify note to the
 * session's observation context. The operation-level items instead keep old and new values given
 * by the caller and write them back through the session's implementSet methods, and
 * ServerVisibilityChange sets a server's flag directly. SuppressionStateChange keeps one restorer
 * per design state, invalidates those states on each switch and regenerates the design when the
 * session's autoRegenerate flag is set.
 */
using System;
using System.ComponentModel;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.executive;
using com.renvonix.net;
using com.renvonix.utils;
using com.ms.com;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
namespace com.renvonix.design.server
{
    public partial class DesignSession : EngineeringSession, IDesignSessionServerOnly
    {
        /// <summary>
        /// Undoable fill-color change for a sequence of members. The color is passed to the
        /// configuration context only on the first apply; after that, switching depends on the
        /// restorer alone.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class MemberColorChange : ChangeItem
        {
            /// <summary>
            /// Null until the first implementApply, so it also marks whether the change has ever
            /// been applied; implementUnapply dereferences it without a check.
            /// </summary>
            private Restorer togglingRestorer;
            
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DesignSession session = null;
            [JavaFlags(16)]
            public readonly int color;
            [JavaFlags(16)]
            public readonly Sequence members;
            
            [JavaFlags(4)]
            public override Object implementApply()
            {
                // First apply: onColorChanging gets the members and the new color and returns the
                // restorer used for every later undo and redo.
                if (togglingRestorer == null)
                {
                    this.togglingRestorer = session.design.getConfigurationContext().onColorChanging(this.members, 
                        this.color);
                }
                else
                {
                    // Redo path: the color field is not read here, because undo and redo both call
                    // restore() on the one object and the code relies on each call switching to
                    // the other state.
                    togglingRestorer.restore();
                }
                // One modify note per member, tagged COLOR, is posted after the switch; an empty
                // sequence posts none.
                for (int index = 0; index < this.members.size(); index++)
                {
                    IDesignMember member = (IDesignMember) this.members.at(index);
                    // Each sequence element is narrowed through the session's orb and cast to
                    // DesignMember, so every element must narrow to that type or the cast throws
                    // InvalidCastException.
                    DesignMember designMember = (DesignMember) this.session.orb.narrow(member);
                    this.session.getObservationContext().newModifyNote(designMember, this.session.design, IEngineeringSession.COLOR);
                }
                return null;
            }
            
            [JavaFlags(4)]
            public override Object implementUnapply()
            {
                // Calling this before any apply throws NullReferenceException, because the
                // restorer is only created in implementApply.
                this.togglingRestorer.restore();
                for (int index = 0; index < this.members.size(); index++)
                {
                    IDesignMember member = (IDesignMember) this.members.at(index);
                    DesignMember designMember = (DesignMember) this.session.orb.narrow(member);
                    this.session.getObservationContext().newModifyNote(designMember, this.session.design, IEngineeringSession.COLOR);
                }
                return null;
            }
            
            public MemberColorChange(DesignSession session, 
                Sequence members, 
                int color)
            {
                this.session = session;
                this.members = members;
                this.color = color;
            }
        }
        
        /// <summary>
        /// Edge-color counterpart of MemberColorChange with the same restorer lifecycle; only the
        /// configuration-context call differs.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class MemberEdgeColorChange : ChangeItem
        {
            
            private Restorer togglingRestorer;
            
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DesignSession session = null;
            [JavaFlags(16)]
            public readonly int edgeColor;
            [JavaFlags(16)]
            public readonly Sequence members;
            
            [JavaFlags(4)]
            public override Object implementApply()
            {
                if (this.togglingRestorer == null)
                {
                    // The edge color is handed over only on this first apply; redo reuses the
                    // restorer and never reads edgeColor again.
                    this.togglingRestorer = this.session.design.getConfigurationContext().onEdgeColorChanging(this.members, 
                        this.edgeColor);
                }
                else
                {
                    this.togglingRestorer.restore();
                }
                for (int index = 0; index < this.members.size(); index++)
                {
                    IDesignMember member = (IDesignMember) this.members.at(index);
                    DesignMember designMember = (DesignMember) this.session.orb.narrow(member);
                    // The notes use the COLOR aspect, the same one a fill-color change posts, so
                    // observers get no separate aspect for edge color.
                    this.session.getObservationContext().newModifyNote(designMember, this.session.design, IEngineeringSession.COLOR);
                }
                return null;
            }
            
            [JavaFlags(4)]
            public override Object implementUnapply()
            {
                // Requires a prior apply; the restorer is null otherwise.
                this.togglingRestorer.restore();
                for (int index = 0; index < this.members.size(); index++)
                {
                    IDesignMember member = (IDesignMember) this.members.at(index);
                    DesignMember designMember = (DesignMember) this.session.orb.narrow(member);
                    this.session.getObservationContext().newModifyNote(designMember, this.session.design, IEngineeringSession.COLOR);
                }
                return null;
            }
            
            public MemberEdgeColorChange(DesignSession session, 
                Sequence members, 
                int edgeColor)
            {
                this.session = session;
                this.members = members;
                this.edgeColor = edgeColor;
            }
        }
        
        /// <summary>
        /// Reflectivity counterpart of MemberColorChange; same restorer lifecycle, but the notes
        /// are tagged REFLECTIVITY instead of COLOR.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class MemberReflectivityChange : ChangeItem
        {
            
            private Restorer togglingRestorer;
            
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSession session = null;
            [JavaFlags(16)]
            public readonly Sequence members;
            [JavaFlags(16)]
            public readonly int reflectivity;
            
            [JavaFlags(4)]
            public override Object implementApply()
            {
                if (this.togglingRestorer == null)
                {
                    // The int reflectivity reaches the configuration context only here, on the
                    // first apply.
                    this.togglingRestorer = this.session.design.getConfigurationContext().onReflectivityChanging(this.members, 
                        this.reflectivity);
                }
                else
                {
                    this.togglingRestorer.restore();
                }
                for (int index = 0; index < this.members.size(); index++)
                {
                    IDesignMember member = (IDesignMember) this.members.at(index);
                    DesignMember designMember = (DesignMember) this.session.orb.narrow(member);
                    this.session.getObservationContext().newModifyNote(designMember, this.session.design, 
                        IEngineeringSession.REFLECTIVITY);
                }
                return null;
            }
            
            [JavaFlags(4)]
            public override Object implementUnapply()
            {
                this.togglingRestorer.restore();
                for (int index = 0; index < this.members.size(); index++)
                {
                    IDesignMember member = (IDesignMember) this.members.at(index);
                    DesignMember designMember = (DesignMember) this.session.orb.narrow(member);
                    this.session.getObservationContext().newModifyNote(designMember, this.session.design, 
                        IEngineeringSession.REFLECTIVITY);
                }
                return null;
            }
            
            public MemberReflectivityChange(DesignSession session, 
                Sequence members, 
                int reflectivity)
            {
                this.session = session;
                this.members = members;
                this.reflectivity = reflectivity;
            }
        }
        /// <summary>
        /// Undoable switch of the hide-feature-colors flag for a member sequence, using the same
        /// restorer lifecycle as the color items and posting COLOR notes.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class HideFeatureColorsChange : ChangeItem
        {
            
            private Restorer togglingRestorer;
            
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DesignSession session = null;
            [JavaFlags(16)]
            public readonly bool hideFeatureColors;
            [JavaFlags(16)]
            public readonly Sequence members;
            
            [JavaFlags(4)]
            public override Object implementApply()
            {
                if (this.togglingRestorer == null)
                {
                    // The bool is passed only on the first apply; redo and undo both go through
                    // the restorer's restore().
                    this.togglingRestorer = this.session.design.getConfigurationContext().onHideFeatureColorsChanging(this.members, 
                        this.hideFeatureColors);
                }
                else
                {
                    this.togglingRestorer.restore();
                }
                for (int index = 0; index < this.members.size(); index++)
                {
                    IDesignMember member = (IDesignMember) this.members.at(index);
                    DesignMember designMember = (DesignMember) this.session.orb.narrow(member);
                    this.session.getObservationContext().newModifyNote(designMember, this.session.design, IEngineeringSession.COLOR);
                }
                return null;
            }
            
            [JavaFlags(4)]
            public override Object implementUnapply()
            {
                this.togglingRestorer.restore();
                for (int index = 0; index < this.members.size(); index++)
                {
                    IDesignMember member = (IDesignMember) this.members.at(index);
                    DesignMember designMember = (DesignMember) this.session.orb.narrow(member);
                    this.session.getObservationContext().newModifyNote(designMember, this.session.design, IEngineeringSession.COLOR);
                }
                return null;
            }
            
            public HideFeatureColorsChange(DesignSession session, 
                Sequence members, 
                bool hideFeatureColors)
            {
                this.session = session;
                this.members = members;
                this.hideFeatureColors = hideFeatureColors;
            }
        }
        
        /// <summary>
        /// Undoable switch of the use-part-color flag for a member sequence; same lifecycle as
        /// HideFeatureColorsChange, also posting COLOR notes.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class UsePartColorChange : ChangeItem
        {
            private Restorer togglingRestorer;
            
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DesignSession session = null;
            [JavaFlags(16)]
            public readonly Sequence members;
            [JavaFlags(16)]
            public readonly bool usePartColor;
            
            [JavaFlags(4)]
            public override Object implementApply()
            {
                if (this.togglingRestorer == null)
                {
                    // First apply captures the restorer; the flag is not read on any later call.
                    this.togglingRestorer = this.session.design.getConfigurationContext().onUsePartColorChanging(this.members, 
                        this.usePartColor);
                }
                else
                {
                    this.togglingRestorer.restore();
                }
                for (int index = 0; index < this.members.size(); index++)
                {
                    IDesignMember member = (IDesignMember) this.members.at(index);
                    DesignMember designMember = (DesignMember) this.session.orb.narrow(member);
                    this.session.getObservationContext().newModifyNote(designMember, this.session.design, IEngineeringSession.COLOR);
                }
                return null;
            }
            
            [JavaFlags(4)]
            public override Object implementUnapply()
            {
                this.togglingRestorer.restore();
                for (int index = 0; index < this.members.size(); index++)
                {
                    IDesignMember member = (IDesignMember) this.members.at(index);
                    DesignMember designMember = (DesignMember) this.session.orb.narrow(member);
                    this.session.getObservationContext().newModifyNote(designMember, this.session.design, IEngineeringSession.COLOR);
                }
                return null;
            }
            
            public UsePartColorChange(DesignSession session, 
                Sequence members, 
                bool usePartColor)
            {
                this.session = session;
                this.members = members;
                this.usePartColor = usePartColor;
            }
        }
        
        /// <summary>
        /// Color change for a single operation with no restorer: the caller supplies both the old
        /// and the new primary and secondary colors, and each direction just writes its fixed pair
        /// through implementSetOperationColors. For example, with new (5, 7) and old (1, 2), apply
        /// writes 5 and 7 and undo writes 1 and 2, no matter how often or in what order they run.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class OperationColorsChange : ChangeItem
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DesignSession session = null;
            [JavaFlags(16)]
            public readonly int newPrimaryColor;
            [JavaFlags(16)]
            public readonly int newSecondaryColor;
            [JavaFlags(16)]
            public readonly int oldPrimaryColor;
            [JavaFlags(16)]
            public readonly int oldSecondaryColor;
            [JavaFlags(16)]
            public readonly IDesignOperation operation;
            
            [JavaFlags(4)]
            public override Object implementApply()
            {
                this.session.implementSetOperationColors(this.operation, this.newPrimaryColor, this.newSecondaryColor);
                return null;
            }
            
            [JavaFlags(4)]
            public override Object implementUnapply()
            {
                this.session.implementSetOperationColors(this.operation, this.oldPrimaryColor, this.oldSecondaryColor);
                return null;
            }
            
            /// <summary>
            /// Argument order is new primary, new secondary, old primary, old secondary; swapping
            /// the pairs makes undo apply and apply undo.
            /// </summary>
            public OperationColorsChange(DesignSession session, 
                IDesignOperation operation, 
                int newPrimaryColor, 
                int newSecondaryColor, 
                int oldPrimaryColor, 
                int oldSecondaryColor)
            {
                this.session = session;
                this.operation = operation;
                this.newPrimaryColor = newPrimaryColor;
                this.newSecondaryColor = newSecondaryColor;
                this.oldPrimaryColor = oldPrimaryColor;
                this.oldSecondaryColor = oldSecondaryColor;
            }
        }
        
        /// <summary>
        /// Reflectivity change for a single operation, built like OperationColorsChange: stored old
        /// and new values written back by implementSetOperationReflectivity, with no restorer.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class OperationReflectivityChange : ChangeItem
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DesignSession session = null;
            [JavaFlags(16)]
            public readonly int oldReflectivity;
            [JavaFlags(16)]
            public readonly IDesignOperation operation;
            [JavaFlags(16)]
            public readonly int newReflectivity;
            
            [JavaFlags(4)]
            public override Object implementApply()
            {
                this.session.implementSetOperationReflectivity(this.operation, 
                    this.newReflectivity);
                return null;
            }
            
            [JavaFlags(4)]
            public override Object implementUnapply()
            {
                this.session.implementSetOperationReflectivity(this.operation, this.oldReflectivity);
                return null;
            }
            
            /// <summary>
            /// Arguments are new then old reflectivity, which is the reverse of the field
            /// declaration order.
            /// </summary>
            public OperationReflectivityChange(DesignSession session, 
                IDesignOperation operation, 
                int newReflectivity, 
                int oldReflectivity)
            {
                this.session = session;
                this.operation = operation;
                this.newReflectivity = newReflectivity;
                this.oldReflectivity = oldReflectivity;
            }
        }
        
        /// <summary>
        /// Visibility change for a single server, applied directly through setVisible with no
        /// captured prior state. Undo writes the negation of visible: with visible = true, apply
        /// sets true and undo sets false, even if the server was already visible before the apply.
        /// Notes are posted against the session's workspace rather than the design.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class ServerVisibilityChange : ChangeItem
        {
            [JavaFlags(16)]
            public readonly IVisibleServer server;
            [JavaFlags(16)]
            public readonly bool visible;
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DesignSession session = null;
            
            [JavaFlags(4)]
            public override Object implementApply()
            {
                this.server.setVisible(this.visible);
                this.session.getObservationContext().newModifyNote(this.server, this.session.workspace, 
                    IEngineeringSession.VISIBILITY);
                return null;
            }
            
            [JavaFlags(4)]
            public override Object implementUnapply()
            {
                this.server.setVisible(!this.visible);
                this.session.getObservationContext().newModifyNote(this.server, this.session.workspace, 
                    IEngineeringSession.VISIBILITY);
                return null;
            }
            
            public ServerVisibilityChange(DesignSession session, IVisibleServer server, bool visible)
            {
                this.session = session;
                this.server = server;
                this.visible = visible;
            }
        }
        
        /// <summary>
        /// Visibility change for a sequence of remote objects, using the restorer lifecycle. Unlike
        /// the member items, it narrows through Orb.getSingleton() instead of session.orb and keeps
        /// the results as IRemote, so elements only have to be IRemote. VISIBILITY notes go against
        /// the workspace.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class VisibilityChange : ChangeItem
        {
            /// <summary>
            /// Public and reset to null by both the initializer and the constructor; a non-null
            /// value means the change has been applied at least once.
            /// </summary>
            [JavaFlags(0)]
            public Restorer togglingRestorer = null;
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DesignSession session = null;
            [JavaFlags(16)]
            public readonly Sequence members;
            [JavaFlags(16)]
            public readonly bool visible;
            
            [JavaFlags(4)]
            public override Object implementApply()
            {
                // Same decision as the color items with the branches in the other order: an
                // existing restorer means this apply is a redo.
                if (this.togglingRestorer != null)
                {
                    this.togglingRestorer.restore();
                }
                else
                {
                    // onVisibilityChanging receives 128 as its third argument, where
                    // MemberVisibilityChange passes 64 to the same call.
                    this.togglingRestorer = this.session.design.getConfigurationContext().onVisibilityChanging(this.members, 
                        this.visible, 128);
                }
                ForwardIterator iterator = this.members.start();
                while (!iterator.atEnd())
                {
                    // Each element is cast to IRemote before narrowing; an element of another type
                    // throws InvalidCastException.
                    IRemote remote = (IRemote) iterator.nextElement();
                    IRemote narrowed = Orb.getSingleton().narrow(remote);
                    this.session.getObservationContext().newModifyNote(narrowed, this.session.workspace, 
                        IEngineeringSession.VISIBILITY);
                }
                return null;
            }
            
            [JavaFlags(4)]
            public override Object implementUnapply()
            {
                // Requires a prior apply; the same restorer serves both directions.
                this.togglingRestorer.restore();
                ForwardIterator iterator = this.members.start();
                while (!iterator.atEnd())
                {
                    IRemote remote = (IRemote) iterator.nextElement();
                    IRemote narrowed = Orb.getSingleton().narrow(remote);
                    this.session.getObservationContext().newModifyNote(narrowed, this.session.workspace, 
                        IEngineeringSession.VISIBILITY);
                }
                return null;
            }
            
            public VisibilityChange(DesignSession session, 
                Sequence members, 
                bool visible)
            {
                this.session = session;
                this.members = members;
                this.visible = visible;
                this.togglingRestorer = null;
            }
        }
        
        /// <summary>
        /// Member visibility change that, after the restorer step, also writes the flag through
        /// implementSetMemberVisibility instead of posting notes itself.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class MemberVisibilityChange : ChangeItem
        {
            [JavaFlags(0)]
            public Restorer togglingRestorer = null;
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DesignSession session = null;
            [JavaFlags(16)]
            public readonly Sequence members;
            [JavaFlags(16)]
            public readonly bool visible;
            
            [JavaFlags(4)]
            public override Object implementApply()
            {
                if (this.togglingRestorer != null)
                {
                    this.togglingRestorer.restore();
                }
                else
                {
                    // Passes 64 as the third argument where VisibilityChange passes 128; the value
                    // is not interpreted here.
                    this.togglingRestorer = this.session.design.getConfigurationContext().onVisibilityChanging(this.members, 
                        this.visible, 64);
                }
                // The restorer is switched first, then the session writes the requested visibility
                // to every member.
                this.session.implementSetMemberVisibility(this.members, this.visible);
                return null;
            }
            
            [JavaFlags(4)]
            public override Object implementUnapply()
            {
                this.togglingRestorer.restore();
                // Undo writes !visible to all members rather than each member's earlier value, so
                // a member that already had the requested visibility ends up with the opposite
                // after undo.
                this.session.implementSetMemberVisibility(this.members, !this.visible);
                return null;
            }
            
            
            public MemberVisibilityChange(DesignSession session, 
                Sequence members, 
                bool visible)
            {
                this.session = session;
                this.members = members;
                this.visible = visible;
                this.togglingRestorer = null;
            }
        }
        
        /// <summary>
        /// Switches the design's section view between two stored views. The restorer is created
        /// from the new view only, and apply and undo call two different session methods:
        /// implementSetCurrentSectionView for the new view and implementSetOldSectionView for the
        /// old one.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class SectionViewChange : ChangeItem
        {
            
            private Restorer togglingRestorer;
            
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DesignSession session = null;
            [JavaFlags(16)]
            public readonly DesignSectionView oldView;
            [JavaFlags(16)]
            public readonly DesignSectionView newView;
            
            [JavaFlags(4)]
            public override Object implementApply()
            {
                if (this.togglingRestorer == null)
                {
                    this.togglingRestorer = this.session.design.getConfigurationContext().onSectionViewChanging(this.newView);
                }
                else
                {
                    this.togglingRestorer.restore();
                }
                // Runs after the restorer step on both the first apply and every redo, so the
                // session's current view is set again each time.
                this.session.implementSetCurrentSectionView(this.newView);
                return null;
            }
            [JavaFlags(4)]
            public override Object implementUnapply()
            {
                this.togglingRestorer.restore();
                // The old view goes through implementSetOldSectionView, not
                // implementSetCurrentSectionView, after the restorer has switched back.
                this.session.implementSetOldSectionView(this.oldView);
                return null;
            }
            public SectionViewChange(DesignSession session, 
                DesignSectionView newView, 
                DesignSectionView oldView)
            {
                this.session = session;
                this.newView = newView;
                this.oldView = oldView;
            }
        }
        
        [JavaFlags(32)]
        [InnerAttribute]
        public partial class SuppressionStateChange : ChangeItem
        {
            
            /// <summary>
            /// Restorers for a suppression change, one per member that is an IDesignState, kept in
            /// iteration order; the list stays null if no member is a design state.
            /// </summary>
            [JavaFlags(0)]
            public Sequence togglingRestorers = null;
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSession session = null;
            [JavaFlags(16)]
            public readonly bool suppressed;
            [JavaFlags(16)]
            public readonly Sequence members;
            
            [JavaFlags(4)]
            public override Object implementApply()
            {
                // Every design-state member is invalidated before suppression switches, on apply
                // and undo alike; other members are skipped here.
                ForwardIterator iterator = this.members.start();
                while (!iterator.atEnd())
                {
                    Object element = iterator.nextElement();
                    if (element is IDesignState)
                    {
                        ((DesignState) element).invalidate();
                    }
                }
                // Redo path: stored restorers are replayed from first to last.
                if (this.togglingRestorers != null)
                {
                    ForwardIterator restorerIterator = this.togglingRestorers.start();
                    while (!restorerIterator.atEnd())
                    {
                        ((Restorer) restorerIterator.nextElement()).restore();
                    }
                }
                else
                {
                    // First apply: walks the members again and asks the configuration context for
                    // one restorer per design state, passing the stored suppressed flag.
                    iterator = this.members.start();
                    while (!iterator.atEnd())
                    {
                        Object state = iterator.nextElement();
                        if (state is IDesignState)
                        {
                            // The list is created only when the first design state is found. With
                            // no design states it stays null, and each later apply takes this
                            // branch again and again finds none.
                            if (this.togglingRestorers == null)
                                this.togglingRestorers = new com.fenvovio.jgl.Array();
                            this.togglingRestorers.@add(this.session.design.getConfigurationContext().onSuppressionStateChanging(state, 
                                this.suppressed));
                        }
                    }
                }
                // Regeneration runs after the restorers, so it sees the new suppression state;
                // when autoRegenerate is false, nothing is regenerated here.
                if (this.session.autoRegenerate)
                {
                    this.session.regenerateDesignInternal(true, false);
                }
                // Only the first member is reported, and the change item itself, not the design or
                // workspace, is passed as the second argument; the aspect is VISIBILITY.
                this.session.getObservationContext().newModifyNote(this.members.front(), this, 
                    IEngineeringSession.VISIBILITY);
                return null;
            }
            
            [JavaFlags(4)]
            public override Object implementUnapply()
            {
                ForwardIterator iterator = this.members.start();
                while (!iterator.atEnd())
                {
                    Object element = iterator.nextElement();
                    if (element is IDesignState)
                    {
                        ((DesignState) element).invalidate();
                    }
                }
                // Null when the first apply found no design states, in which case undo only
                // invalidates and optionally regenerates.
                if (this.togglingRestorers != null)
                {
                    int count = this.togglingRestorers.size();
                    // Restorers are undone last to first. With restorers [rA, rB], undo calls rB
                    // then rA, while redo calls rA then rB.
                    for (int index = count - 1; index >= 0; index--)
                    {
                        Restorer restorer = (Restorer) this.togglingRestorers.at(index);
                        restorer.restore();
                    }
                }
                if (this.session.autoRegenerate)
                {
                    this.session.regenerateDesignInternal(true, false);
                }
                this.session.getObservationContext().newModifyNote(this.members.front(), this, 
                    IEngineeringSession.VISIBILITY);
                return null;
            }
            
            /// <summary>
            /// Captures no suppression state at construction; restorers are gathered on the first
            /// apply.
            /// </summary>
            public SuppressionStateChange(DesignSession session, 
                Sequence members, 
                bool suppressed)
            {
                this.session = session;
                this.members = members;
                this.suppressed = suppressed;
                this.togglingRestorers = null;
            }
        }
    }
}
