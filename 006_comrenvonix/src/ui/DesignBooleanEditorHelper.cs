/*
 * Drives the boolean unite, subtract and intersect workflow around a dedicated assembly session.
 * Each show method activates the mediator, sets its operator and calls
 * editDedicatedAssemblySession, which creates the dedicated session and opens it for editing under
 * a busy indicator; the show method then deactivates the mediator. commitOperation and
 * cancelOperation read the session's boolean info holder and clean up the dedicated session.
 * Commit copies the result into the mediator and commits it, while cancel cancels an existing
 * operation. The mediator is the shared state: a non-null assembly workspace in it marks an edit
 * of an existing operation, and both end methods reset that workspace to null.
 */
using System;
using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.net.collaboration;
using com.renvonix.topology;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.ui;
using com.ms.vjsharp.lang;
using com.ms.win32;

namespace com.renvonix.ui
{	
    /// <summary>
    /// DesignBooleanEditorHelper will help with whatever
    /// of the boolean editing that can't be conveniently
    /// be done in a dialog box.
    /// While the design boolean editor ui is showing,
    /// The main design session is locked from updates
    /// The design boolean helper coordinates dedicated
    /// assembly session starting and updates with the rest
    /// of the system
    /// </summary>
    public sealed class DesignBooleanEditorHelper : IDesignBooleanEditorHelper
    {
        /// <summary>
        /// Holds the operator, name, current operation and assembly workspace; the private getters
        /// at the end of the class read straight from it.
        /// </summary>
        private DesignBooleanMediator mediator;
        private DesignEditor editor;
        /// <summary>
        /// Operation handed to the session when editing starts; it is only set through
        /// setOperation.
        /// </summary>
        private IDesignOperation operation;

        public DesignBooleanEditorHelper(DesignEditor editor, DesignBooleanMediator mediator)
        {
            this.mediator = mediator;
            this.editor = editor;
			// An unnamed mediator gets an indexed name built from the localized boolean operation
			// label.
			if (mediator.getName() == null)
				mediator.setName(mediator.getIndexedName(LString.getLocalizedString("DLG_BOOLEAN_OPERATION")));
        }

        //=====================================================================
        public void showBooleanUniteEditor()
        {
            // Activation spans only the call to editDedicatedAssemblySession, which catches its
            // own exceptions.
            mediator.activate();

            mediator.setOperator(BooleanOperator.UNION_OPERATOR);
            editDedicatedAssemblySession();

            mediator.deactivate();
        }

        //=====================================================================
        public void showBooleanSubtractEditor()
        {
            mediator.activate();

            mediator.setOperator(BooleanOperator.SUBTRACTION_OPERATOR);
            editDedicatedAssemblySession();

            mediator.deactivate();
        }

        //=====================================================================
        public void showBooleanIntersectEditor()
        {
            mediator.activate();

            mediator.setOperator(BooleanOperator.INTERSECTION_OPERATOR);
            editDedicatedAssemblySession();

            mediator.deactivate();
        }

        //====================================================================
        public void editDedicatedAssemblySession()
        {
            // Only a workspace whose owned design is an IDesignPart proceeds. This return happens
            // before the busy indicator starts, so there is nothing to stop.
            if (!(editor.getCurrentSession().getWorkspace().getOwnedDesign() is IDesignPart))
            {
                return;
            }

            //We need to disable the UI while we wait for the peerbrowser and local session.
            IBusyBodyContextObject busyBody = editor.getCurrentSession().getRootSession().getBusyBodyContext();
            try
            {
                // The indicator is started with a three-entry array; consume is called further
                // down once the dedicated session exists.
                BusyBodyManager.start(busyBody, new int[] { 50, 25, 25});
                BusyBodyManager.setProgressText(
                        busyBody,
                        LString.getLocalizedString(
                                "DLG_ClientShell_194"));
                editor.getActiveSceneViewer().activateDefaultListener();

                String opName = getName();
                // This is null unless the mediator already holds an assembly workspace, which is
                // also the condition that makes isEditingOperation true.
                IDesignWorkspace dedicatedAssemblyWorkspace = getDedicatedAssemblyWorkspace();

                ClientContext c = ClientContext.getSingleton();
               
                IDesignSession das = editor.getCurrentSession().createDedicatedAssemblySession(c.getUserProfile(), 
                    opName, dedicatedAssemblyWorkspace);
                

                // A failed creation is only logged. The return still runs the finally block, which
                // stops and terminates the busy indicator.
                if (das == null) 
                {
                    ApplicationContext.getSingleton().getProblemReporter().log("createDedicatedAssemblySession::Failed to create dedicated assembly session.");
                    return;
                }

                BusyBodyManager.consume(busyBody);
                BusyBodyManager.setProgressText(
                        busyBody,
                        LString.getLocalizedString(
                                "DLG_ClientShell_195"));

                // Passes the stored operation, the edit flag, the mediator name and the operator's
                // hash code. If the call returns false, the dedicated session is cleaned up with
                // false before returning.
                if (editor.getCurrentSession().editDedicatedAssemblySession(das.getWorkspace(),
                    operation,
                    isEditingOperation(),
                    getName(),
                    getOperatorType(), true) == false)
                {
                    ApplicationContext.getSingleton().getProblemReporter().log("editDedicatedAssemblySession::Failed to edit dedicated assembly session.");
                    editor.getCurrentSession().cleanupDedicatedAssemblySession(false);
                    return;
                }

                CollaborationContext collabContext = editor.getContext().getCollaborationContextHolder().getCollaborationContext();
                // Other collaborators are told only when collaborating with a context present.
                // Editing an existing operation posts the member and the operation name; a new
                // operation posts the member alone.
                if (editor.getContext().isCollaborating() && collabContext != null)
                {
                    String memberStr = collabContext.getSelfMember().ToString();
                    if (isEditingOperation())
                        collabContext.postSessionMessage(new LStringWithArguments("DLG_DesignCommandFactory_5", new Object[] { memberStr, opName }));
                    else
                        collabContext.postSessionMessage(new LStringWithArguments("DLG_DesignCommandFactory_4", memberStr));
                }

            }
            catch (Exception e)
            {
                Exception exception = e;
                ApplicationContext.getSingleton().getProblemReporter().report(ThrowableWrapper.wrapThrowable(exception));
                // Any exception is reported and the dedicated session is cleaned up with false, so
                // the exception does not leave this method.
                editor.getCurrentSession().cleanupDedicatedAssemblySession(false);
            }
            finally
            {
                // Runs on every exit from the try block, including the early returns.
                BusyBodyManager.stop(busyBody);
                BusyBodyManager.terminate(busyBody);
            }
            
        }

        //=====================================================================	
        //
        public void commitOperation()
        {
            // Finalizes the dedicated session and commits its result through the mediator, showing
            // a wait cursor in the meantime.
            Cursor oldCursor = editor.getCursor();
            try
            {
                editor.setCursor(Cursor.WAIT);


                // The info holder is read before cleanup. Cleanup is called with true here, while
                // both failure paths in editDedicatedAssemblySession pass false.
                IDesignBooleanInfoHolder das = editor.getCurrentSession().getCurrentDesignBooleanInfoHolder();
                editor.getCurrentSession().cleanupDedicatedAssemblySession(true);

                mediator.setCurrentOperation(das.getOperation());
                mediator.setAssemblyWorkspace(das.getDedicatedAssembly().getOwner());
                mediator.setName(das.getName());
                // Maps the stored operator code back to a BooleanOperator; any unknown code falls
                // back to union.
                switch (das.getBooleanOperator())
                {
                    case 0: // BooleanOperator.UNION_OPERATOR.operationCode
                        mediator.setOperator(BooleanOperator.UNION_OPERATOR);
                        break;
                    case 2: // BooleanOperator.SUBTRACTION_OPERATOR.operationCode
                        mediator.setOperator(BooleanOperator.SUBTRACTION_OPERATOR);
                        break;
                    case 1: // BooleanOperator.INTERSECTION_OPERATOR.operationCode
                        mediator.setOperator(BooleanOperator.INTERSECTION_OPERATOR);
                        break;
                    default:
                        mediator.setOperator(BooleanOperator.UNION_OPERATOR);
                        break;
                }

                mediator.commit();
            }
            finally
            {
                // Clearing the workspace makes isEditingOperation false for the next run. The
                // cursor is restored and the mediator deactivated even if commit throws.
                mediator.setAssemblyWorkspace(null);
                editor.setCursor(oldCursor);
                mediator.deactivate();
            }
        }

        //=====================================================================	
        public void cancelOperation()
        {
            // flag is always true, so the check below simply asks whether the holder is editing an
            // existing operation.
            bool flag = true;

            Cursor oldCursor = editor.getCursor();
            try
            {
                editor.setCursor(Cursor.WAIT);

                IDesignBooleanInfoHolder das = editor.getCurrentSession().getCurrentDesignBooleanInfoHolder();

                // Cleanup with false happens on every cancel, before the editing check.
                editor.getCurrentSession().cleanupDedicatedAssemblySession(false);

                // Only an edit of an existing operation sets the mediator's current operation and
                // cancels it. For a new operation, only the cleanup and the collaboration message
                // happen.
                if (das.isEditing() == flag)
                {
                    mediator.setCurrentOperation(das.getOperation());
                    mediator.cancel();
                }

                CollaborationContext collabContext = editor.getContext().getCollaborationContextHolder().getCollaborationContext();
                if (editor.getContext().isCollaborating() && collabContext != null)
                {
                    String memberStr = collabContext.getSelfMember().ToString();
                    if (das.isEditing())
                        collabContext.postSessionMessage(new LStringWithArguments("DLG_DesignCommandFactory_6", new Object[] { memberStr, das.getName() }));
                    else
                        collabContext.postSessionMessage(new LStringWithArguments("DLG_DesignCommandFactory_7", memberStr));
                }
            }
            catch (Exception e)
            {
                Exception exception = e;
                // Errors are reported and not rethrown.
                ApplicationContext.getSingleton().getProblemReporter().report(ThrowableWrapper.wrapThrowable(exception));
            }
            finally
            {
                // Clears the assembly workspace so a later run starts as a new operation, and
                // restores the saved cursor.
                mediator.setAssemblyWorkspace(null);
                editor.setCursor(oldCursor);
            }
        }

        //=====================================================================
        public void setOperation(IDesignOperation operation)
        {
            // The stored operation is passed unchanged to the session on the next
            // editDedicatedAssemblySession call.
            this.operation = operation;
        }

        //=====================================================================
        /// <summary>
        ///  Get the dedicated assembly title including the operator, assembly, and part names.
        /// Used for the dedicated assembly viewport title and the design tree dedicated assembly node.
        /// </summary>
        /// <param name="booleanOperatorCode">The operator code, see BooleanOperator</param>
        /// <param name="assemblyName">The dedicated assembly name</param>
        /// <param name="parentPartName">The parent part name, should be the current default display part name in the design session</param>
        /// <returns>The title</returns>
        //=====================================================================
        public static String getDedicatedAssemblyTitleString(int booleanOperatorCode, String assemblyName, String parentPartName)
        {
            String name = null;
            String operatorLabel = null;
            // Picks the localized operator label, and codes other than 0, 1 and 2 use the unite
            // label. For example, code 2 with assembly name A and part name P yields
            // DLG_DESIGN_BOOLEAN_NAME formatted with P, A and the subtract label.
            switch(booleanOperatorCode)
            {
            case 0: // BooleanOperator.UNION_OPERATOR.operationCode
                operatorLabel = LString.getLocalizedString("DLG_DESIGN_BOOLEAN_UNITE");
                break;
            case 2: // BooleanOperator.SUBTRACTION_OPERATOR.operationCode
                operatorLabel = LString.getLocalizedString("DLG_DESIGN_BOOLEAN_SUBTRACT");
                break;
            case 1: // BooleanOperator.INTERSECTION_OPERATOR.operationCode
                operatorLabel = LString.getLocalizedString("DLG_DESIGN_BOOLEAN_INTERSECT");
                break;
            default:
                operatorLabel = LString.getLocalizedString("DLG_DESIGN_BOOLEAN_UNITE");
                break;
            }
            name = LString.getLocalizedString("DLG_DESIGN_BOOLEAN_NAME", parentPartName, assemblyName, operatorLabel);
            return name;
        }

        private Boolean isEditingOperation()
        {
            // True exactly when the mediator holds an assembly workspace.
            return (mediator.getAssemblyWorkspace() != null ? true : false);
        }


        private int getOperatorType()
        {
            // The operator code sent to the session is the operator's GetHashCode value.
            return mediator.getOperator().GetHashCode();
        }

        private String getName()
        {
            return mediator.getName();
        }

        private IDesignWorkspace getDedicatedAssemblyWorkspace()
        {
            return mediator.getAssemblyWorkspace();
        }
    }
}
