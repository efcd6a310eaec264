/*
 * Builds the menu commands for sheet-metal operations, one static factory per command, each taking
 * the design editor. Seven factories wrap a page type and a listener type as Class objects in a
 * FlattenMenuCommand, newFlange does the same with FlangeCommand, and the rest create the nested
 * command classes below. Those nested commands start a listener on the editor's active scene
 * viewer through getViewer and then show a page. FlangeMenuCommand does this by reflection from
 * stored Class objects, first possibly showing a legacy flange notice whose OK result writes the
 * notice setting back to the session. Where availability is overridden, it depends on the
 * context's flattened state and on whether the current part has a solid body.
 */
using System;
using com.renvonix.utils;
using com.renvonix.client;
using com.renvonix.design.client;
using com.renvonix.design.app;
using com.renvonix.ui;
using com.renvonix.design.ui;
using com.renvonix.design.app.SM;
using Class = java.lang.Class;

namespace com.renvonix.design.app {

public partial class SheetMetalCommandFactory {
        /// <summary>
        /// Passes the same editor twice: the first goes to the FlattenMenuCommand base constructor,
        /// the second is kept in the command's own editor field and read by execute.
        /// </summary>
        public static MenuCommand newCornerChamfer(DesignEditor editor) {
                return new CornerChamferMenuCommand(editor, editor);
        }
        public static MenuCommand newCornerRound(DesignEditor editor) {
                // Hands the corner-round page and listener over as Class objects rather than
                // instances, so no page or listener object is created by this factory.
                MenuCommand cmd = new FlattenMenuCommand(editor,
                        Class.FromType(typeof(com.renvonix.design.app.SM.CornerRoundPage)),
                        Class.FromType(typeof(com.renvonix.design.app.SM.CornerRoundListener)));
                return cmd;
        }
        public static MenuCommand newCornerSeam(DesignEditor editor) {
                MenuCommand cmd = new FlattenMenuCommand(editor,
                        Class.FromType(typeof(com.renvonix.design.app.SM.ClosedCornerPage)),
                        Class.FromType(typeof(com.renvonix.design.app.SM.ClosedCornerListener)));
                return cmd;
        }
        /// <summary>
        /// Uses FlangeCommand rather than the nested FlangeMenuCommand, with the same
        /// page-then-listener argument order as the FlattenMenuCommand factories.
        /// </summary>
        public static MenuCommand newFlange(DesignEditor editor) {
                MenuCommand cmd = new FlangeCommand(editor,
                        Class.FromType(typeof(com.renvonix.design.app.SM.FlangePage)),
                        Class.FromType(typeof(com.renvonix.design.app.SM.FlangeListener)));
                return cmd;
        }
        /// <summary>
        /// One command serves both directions; execute flattens or unflattens depending on the
        /// context's current state.
        /// </summary>
        public static MenuCommand newFlatten(DesignEditor editor) {
                return new FlattenToggleMenuCommand(editor);
        }
        public static MenuCommand newFormDimple(DesignEditor editor) {
                MenuCommand cmd = new FlattenMenuCommand(editor,
                        Class.FromType(typeof(com.renvonix.design.app.SM.DimpleOperationPage)),
                        Class.FromType(typeof(com.renvonix.design.app.SM.DimpleListener)));
                return cmd;
        }
        public static MenuCommand newInsertStock(DesignEditor editor) {
                return new InsertStockMenuCommand(editor);
        }
        public static MenuCommand newPunch(DesignEditor editor) {
                MenuCommand cmd = new FlattenMenuCommand(editor,
                        Class.FromType(typeof(com.renvonix.design.app.SM.PunchPage)),
                        Class.FromType(typeof(com.renvonix.design.app.SM.PunchListener)));
                return cmd;
        }
        public static MenuCommand newRebend(DesignEditor editor) {
                MenuCommand cmd = new FlattenMenuCommand(editor,
                        Class.FromType(typeof(com.renvonix.design.app.SM.RebendPage)),
                        Class.FromType(typeof(com.renvonix.design.app.SM.RebendListener)));
                return cmd;
        }
        public static MenuCommand newSetParameters(DesignEditor editor) {
                return new SetParametersMenuCommand(editor);
        }
        public static MenuCommand newTab(DesignEditor editor) {
                MenuCommand cmd = new FlattenMenuCommand(editor,
                        Class.FromType(typeof(com.renvonix.design.app.SM.TabOperationPage)),
                        Class.FromType(typeof(com.renvonix.design.app.SM.TabListener)));
                return cmd;
        }
        public static MenuCommand newUnbend(DesignEditor editor) {
                MenuCommand cmd = new FlattenMenuCommand(editor,
                        Class.FromType(typeof(com.renvonix.design.app.SM.UnbendPage)),
                        Class.FromType(typeof(com.renvonix.design.app.SM.UnbendListener)));
                return cmd;
        }
        public static MenuCommand newContourBaseFlange(DesignEditor editor) {
                return new ContourBaseFlangeMenuCommand(editor);
        }
        public static MenuCommand newLoftedFlange(DesignEditor editor) {
                return new LoftedFlangeMenuCommand(editor);
        }

        /// <summary>
        /// The nested command classes can call this private helper. Each call reads the viewer that
        /// is active at that moment, not one captured when the command was created.
        /// </summary>
        private static DesignSceneViewer getViewer(DesignEditor editor) {
                return editor.getActiveSceneViewer();
        }

        /// <summary>
        /// Runs a flange operation chosen by Class objects: execute may first show the legacy
        /// flange notice, then builds the listener and the page by reflection. Being abstract, it
        /// is only created through subclasses.
        /// </summary>
        public abstract class FlangeMenuCommand: MenuCommand {
                private DesignEditor editor;
                /// <summary>
                /// Must name a StandardPage type with a public constructor taking a DesignEditor,
                /// because execute casts the new object to StandardPage.
                /// </summary>
                private Class pageClass;
                /// <summary>
                /// Must name a type with a public constructor taking exactly one DesignSceneViewer.
                /// </summary>
                private Class listenerClass;

                public FlangeMenuCommand(DesignEditor editor, Class pageClass, Class listenerClass) {
                        this.editor = editor;
                        this.pageClass = pageClass;
                        this.listenerClass = listenerClass;
                }

                /// <summary>
                /// Leaves editor and both Class fields null, so a subclass using this constructor
                /// cannot rely on the base execute, DisplayLegacyFlangeWarning, isAvailable or
                /// getAlerter, all of which read editor.
                /// </summary>
                protected FlangeMenuCommand() {
                }

                /// <summary>
                /// Gives the legacy flange notice, then starts the listener class on the active
                /// viewer and shows the page class for the editor.
                /// </summary>
                public override void execute() {
                        // The notice comes first, and the listener is built before the page, so
                        // the listener exists by the time the page is shown.
                        DisplayLegacyFlangeWarning();
                        // Looks up the public one-argument constructor and calls it with the
                        // currently active viewer; this method keeps no reference to the result.
                        // If the lookup throws, the page below is never shown.
                        listenerClass.getConstructor(new Class[] { Class.FromType(typeof(DesignSceneViewer)) }).newInstance(new object[] { getViewer(editor) });
                        ((StandardPage)pageClass.getConstructor(new Class[] { Class.FromType(typeof(DesignEditor)) }).newInstance(new object[] { editor })).showPage();
                }

                /// <summary>
                /// Virtual, so a subclass may replace or suppress the notice.
                /// </summary>
                public virtual void DisplayLegacyFlangeWarning() {
                        LegacyFlangeWarningPage warningPage = 
                                new LegacyFlangeWarningPage();
                        IDesignSession session = editor.getCurrentSession();
                        bool preV91FlangesArePreserved = 
                                session.getPreservePreV91Flanges();
                        bool showWarningMessage =
                                session.getShowLegacyFlangeWarning();
                        // Shows the dialog only when both flags are true. For example, with
                        // preserved true and show false, it returns here, so a user who turned the
                        // notice off is not asked again.
                        if (!(preV91FlangesArePreserved && 
                                     showWarningMessage)) return;
                        
                        IDialogObserver warningDialogObserver =
                        new AnonymousIDialogObserver(this);
                        // No parent is passed. The page and the observer are given to the dialog,
                        // and the next lines also link the page back to it.
                        StandardDialog dlg = new StandardDialog(null, 
                                warningPage, warningDialogObserver, 
                                        67);
                        dlg.checkOk();
                        warningPage.setStandardDialog(dlg);
                        // The handler carries the page and the session so that OK can copy the
                        // page's show-warning state into the session. Only onOk is overridden in
                        // the handler.
                        dlg.showDialog(null,new AnonymousDialogResultHandler(
                                                        this, warningPage,
                                                        session));
                }

                /// <summary>
                /// Flattened XOR true is the negation of flattened: a flattened context gives false
                /// and an unflattened one gives true.
                /// </summary>
                public override bool isAvailable() {
                        bool on = true;
                        return editor.getContext().isFlattened() ^ on;
                }
                public override Alerter getAlerter() {
                        return editor.getChangeAlerter();
                }

                /// <summary>
                /// This dialog observer never blocks: OK is always enabled and always accepted, and
                /// cancel does nothing.
                /// </summary>
                public class AnonymousIDialogObserver: 
                                                        com.renvonix.ui.IDialogObserver {
                        private FlangeMenuCommand outer; 

                        public virtual bool canEnableOk(StandardDialog dialog) {
                                return true;
                        }

                        public virtual bool processOk(StandardDialog dialog) {
                                return true;
                        }

                        public virtual void processCancel(StandardDialog dialog) {
                        }

                        /// <summary>
                        /// Assigns the field and then throws NullReferenceException for a null
                        /// outer, so no observer is returned without an enclosing command.
                        /// </summary>
                        public AnonymousIDialogObserver(FlangeMenuCommand outer) {
                                this.outer = outer;
                                if (outer == null) {
                                        throw new NullReferenceException();
                                }
                        }
                }

                /// <summary>
                /// Applies the notice page's setting to the session when the dialog ends with OK.
                /// </summary>
                public class AnonymousDialogResultHandler: com.renvonix.ui.DialogResultHandler {
                        private FlangeMenuCommand outer;
                        public readonly LegacyFlangeWarningPage warningPage;
                        public readonly IDesignSession session;

                        /// <summary>
                        /// The if/else writes getShowWarning() into the session unchanged. True
                        /// keeps the notice on for later flange commands; false makes the next
                        /// DisplayLegacyFlangeWarning return early.
                        /// </summary>
                        public override void onOk() {
                                if (warningPage.getShowWarning()) {
                                    session.setShowLegacyFlangeWarning(true);
                                }
                                else {
                                    session.setShowLegacyFlangeWarning(false);
                                }
                        }

                        /// <summary>
                        /// Only outer is checked for null; warningPage and session are stored as
                        /// given and first read in onOk.
                        /// </summary>
                        public AnonymousDialogResultHandler(FlangeMenuCommand outer,
                                        LegacyFlangeWarningPage warningPage,
                                        IDesignSession session) {
                                this.outer = outer;
                                if (outer == null) {
                                        throw new NullReferenceException();
                                }
                                this.warningPage = warningPage;
                                this.session = session;
                        }
                }
        }

        /// <summary>
        /// Creates its listener and page directly instead of through Class objects, and passes true
        /// as ChamferDDPage's second argument. Availability comes from the base class.
        /// </summary>
        public class CornerChamferMenuCommand: com.renvonix.design.ui.FlattenMenuCommand {
                public readonly DesignEditor editor;

                public override void execute() {
                    CornerChamferListener listener = new 
                                    CornerChamferListener(getViewer(editor));
                    ChamferDDPage page = new ChamferDDPage(editor, true);
                    page.showPage();
                }
                public CornerChamferMenuCommand(DesignEditor dummy0, DesignEditor editor): 
                                base(dummy0) {
                        this.editor = editor;
                }
        }

        /// <summary>
        /// The flatten state is read from the editor context on every call, so execute, isActive
        /// and isAvailable always reflect the context's current state.
        /// </summary>
        public class FlattenToggleMenuCommand: com.renvonix.ui.MenuCommand {
                public readonly DesignEditor editor;

                public override void execute() {
                        // Returns the active viewer to its default listener before the model is
                        // flattened or unflattened.
                        editor.getActiveSceneViewer().activateDefaultListener();
                        IDesignSession session = editor.getContext().getCurrentSession();
                        DesignContext context = editor.getContext();
                        // The direction comes from the context: unflattened calls flatten and
                        // flattened calls unFlatten. The session here is taken from the context,
                        // not from editor.getCurrentSession().
                        if (!context.isFlattened()) {
                                session.flatten();
                        } else {
                                session.unFlatten();
                        }
                // Notes changes on the editor's change alerter after either direction.
                editor.getChangeAlerter().noteChanges();
                }

                /// <summary>
                /// The active state is the flattened state, and isStateful returning true marks
                /// this command as one that has such a state.
                /// </summary>
                public override bool isActive() {
                        return editor.getContext().isFlattened();
                }
                /// <summary>
                /// Requires a PartInstance whose own getSolidBody is non-null. A null design fails
                /// the is test and gives false without a cast. The contour and lofted commands
                /// require the opposite, a part with no body.
                /// </summary>
                public override bool isAvailable() {
                        DesignInstance currentDesign = 
                                editor.getContext().getCurrentDesign();
                        bool available = 
                                (((currentDesign is PartInstance))&&
                                 (((((PartInstance)currentDesign).getSolidBody())
                                     != null)));
                        return available;
                }
                public override bool isStateful() {
                        return true;
                }
                /// <summary>
                /// The context itself is the alerter here, whereas FlangeMenuCommand returns the
                /// editor's change alerter.
                /// </summary>
                public override Alerter getAlerter() {
                        return editor.getContext();
                }

                public FlattenToggleMenuCommand(DesignEditor editor) {
                        this.editor = editor;
                }
        }

        /// <summary>
        /// Execute only shows a fixed message box and creates no listener or page. Availability
        /// comes from the base class.
        /// </summary>
        public class InsertStockMenuCommand: com.renvonix.design.ui.FlattenMenuCommand {
                public override void execute() {
                        FlatMessageBox.show("Insert Stock - Not Yet Implemented.");
                }
                public InsertStockMenuCommand(DesignEditor dummy0): base(dummy0) {
                }
        }

        /// <summary>
        /// Opens the design properties page on tab index 0 for the editor. This command does not
        /// override isAvailable.
        /// </summary>
        public class SetParametersMenuCommand: com.renvonix.ui.MenuCommand {
                public readonly DesignEditor editor;

                public override void execute() {
                        DesignPropertiesPage page = new DesignPropertiesPage(editor);
                        page.setSelectedTab(0);
                        page.show(editor);
                }
                public SetParametersMenuCommand(DesignEditor editor) {
                        this.editor = editor;
                }
        }

        /// <summary>
        /// Available only before a part has a body. A PartInstance whose part has no solid body, in
        /// an unflattened context, gives true; the same part once it has a body, or after
        /// flattening, gives false.
        /// </summary>
        public class ContourBaseFlangeMenuCommand: com.renvonix.ui.MenuCommand {
                public readonly DesignEditor editor;

                public override void execute() {
                    ContourFlangeListener listener = new 
                                ContourFlangeListener(getViewer(editor));
                    com.renvonix.design.app.SM.ContourFlangePage page = 
                            new com.renvonix.design.app.SM.ContourFlangePage(editor);
                    page.showPage();
                }

                public override bool isAvailable() {
                        DesignInstance currentDesign = 
                                editor.getContext().getCurrentDesign();
                        bool available = false;
                        // Any design other than a part disables it; for a part, the part's body is
                        // read here, not the instance's.
                        if (!(currentDesign is PartInstance) ||
                                ((((PartInstance)currentDesign).getPart().getSolidBody())
                                        != null)) {
                                available = false;
                        } else if (editor.getContext().isFlattened()) {
                                available = false;
                        } else {
                                available = true;
                        }
                        return available;
                }
                /// <summary>
                /// The alerter comes from editor.getViewer(), not from the active scene viewer that
                /// getViewer(editor) returns.
                /// </summary>
                public override Alerter getAlerter() {
                        return editor.getViewer().getAlerter();
                }

                public ContourBaseFlangeMenuCommand(DesignEditor editor) {
                        this.editor = editor;
                }
        }

        /// <summary>
        /// Uses the same availability rule and alerter source as ContourBaseFlangeMenuCommand; only
        /// the listener and page types differ.
        /// </summary>
        public class LoftedFlangeMenuCommand: com.renvonix.ui.MenuCommand {
                public readonly DesignEditor editor;

                public override void execute() {
                    LoftedFlangeListener listener = new 
                                    LoftedFlangeListener(getViewer(editor));
                    com.renvonix.design.app.SM.LoftedFlangePage page = 
                            new com.renvonix.design.app.SM.LoftedFlangePage(editor);
                    page.showPage();
                }

                public override bool isAvailable() {
                        DesignInstance currentDesign = 
                               editor.getContext().getCurrentDesign();
                        bool available = false;
                        // A null current design fails the is test, so the cast and the getPart()
                        // call are skipped and the result is false.
                        if (!(currentDesign is PartInstance) ||
                                ((((PartInstance)currentDesign).getPart().getSolidBody())
                                != null)) {
                                available = false;
                        } else if (editor.getContext().isFlattened()) {
                                available = false;
                        } else {
                                available = true;
                        }
                        return available;
                }

                public override Alerter getAlerter() {
                        return editor.getViewer().getAlerter();
                }

                public LoftedFlangeMenuCommand(DesignEditor editor) {
                        this.editor = editor;
                }
        }
}
}
