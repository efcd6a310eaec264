/*
 * Static factory methods build the menu commands for a design editor's dimension, block and sketch
 * tools. Each command is a private nested MenuCommand or SketchPluginCommand that holds the
 * editor. The three sketch commands hand their plugin type, as a java.lang.Class, to the base
 * command. Axis and point insertion share blockSketchBasedReferenceGeometry, which stops with a
 * warning box when the editor is sketching but has no current sketch. After the base command runs,
 * each sketch command opens its matching specification page, but only if the editor is still
 * sketching.
 */
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.executive.locale;
using com.renvonix.ui;

namespace com.renvonix.design.app
{
    public class SketchCommandFactory
    {
        public static MenuCommand newEditDimension(DesignEditor editor)
        {
            return new EditDimensionCommand(editor);
        }

        public static MenuCommand newExplodeBlock(DesignEditor editor)
        {
            return new ExplodeBlockCommand(editor);
        }

        /// <summary>
        /// Shows a message box with the given strings and returns true only when the editor is
        /// sketching and the sketch context has no current sketch. When the editor is not
        /// sketching, or a sketch exists, it returns false and the caller carries on. While
        /// sketching, the editor's block listener is cast to SketchListener and its context to
        /// SketchContext.
        /// </summary>
        private static bool blockSketchBasedReferenceGeometry(
            DesignEditor editor,
            string captionString,
            string titleString)
        {
            if (editor.isSketching())
            {
                SketchListener listener =
                    (SketchListener)editor.getBlockListener();
                com.renvonix.design.client.SketchContext context =
                    (com.renvonix.design.client.SketchContext)
                        listener.getContext();
                IDesignSketch sketch =
                    context.getCurrentSketch();
                if (sketch == null)
                {
                    FlatMessageBox.show(editor, captionString, titleString, 48);
                    return true;
                }
            }
            return false;
        }

        public static MenuCommand newSketchInsertAxis(DesignEditor editor)
        {
            return new SketchInsertAxisCommand(editor,
                                               java.lang.Class.FromType(typeof(SketchAxisSpecificationPlugin)));
        }

        public static MenuCommand newSketchInsertPoint(DesignEditor editor)
        {
            return new SketchInsertPointCommand(editor,
                                                java.lang.Class.FromType(typeof(SketchPointSpecificationPlugin)));
        }

        public static MenuCommand newSketchProject(DesignEditor editor)
        {
            return new SketchProjectCommand(editor,
                                            java.lang.Class.FromType(typeof(ProjectToSketchPlugin)));
        }

        private class EditDimensionCommand : MenuCommand
        {
            private readonly DesignEditor editor;

            public EditDimensionCommand(DesignEditor editor)
            {
                this.editor = editor;
            }

            public override void execute()
            {
                // Acts on whatever the block definition context reports under the cursor; anything
                // that is not an IBlockDimension makes this a no-op.
                object rollover = editor.getBlockDefinitionContext().getRollover();
                if (rollover is IBlockDimension)
                {
                    editor.getBlockListener().updateDimension((IBlockDimension)rollover,
                                                              null,
                                                              true);
                }
            }

            /// <summary>
            /// Offered only when the object under the cursor is a dimension whose dimension is
            /// driving, so driven dimensions do not show the command.
            /// </summary>
            public override bool isAvailable()
            {
                object rollover = editor.getBlockDefinitionContext().getRollover();
                return rollover is IBlockDimension &&
                       ((IBlockDimension)rollover).getDimension().isDriving();
            }
        }

        private class ExplodeBlockCommand : MenuCommand
        {
            private readonly DesignEditor editor;

            public ExplodeBlockCommand(DesignEditor editor)
            {
                this.editor = editor;
            }

            public override void execute()
            {
                object rollover = editor.getBlockDefinitionContext().getRollover();
                if (rollover is IBlockInstance)
                {
                    editor.getBlockDefinitionContext().getSession();
                }
            }

            /// <summary>
            /// Available only when the object under the cursor is an IBlockInstance.
            /// </summary>
            public override bool isAvailable()
            {
                object rollover =
                    editor.getBlockDefinitionContext().getRollover();
                return editor.getBlockDefinitionContext().getRollover() is IBlockInstance;
            }
        }

        private class SketchInsertAxisCommand : SketchPluginCommand
        {
            private readonly DesignEditor editor;

            public SketchInsertAxisCommand(DesignEditor editor, java.lang.Class pluginClass)
                : base(editor, pluginClass)
            {
                this.editor = editor;
            }

            /// <summary>
            /// The guard runs twice. The first check keeps the plugin from starting without a
            /// sketch. The second check, after base.execute, keeps the axis page from opening if
            /// running the plugin left no current sketch.
            /// </summary>
            public override void execute(object argument)
            {
                if (blockSketchBasedReferenceGeometry(editor,
                                                      LString.getLocalizedString("SKETCH_REFERENCE_AXIS_WARNING_CAPTION"),
                                                      LString.getLocalizedString("SKETCH_REFERENCE_AXIS_WARNING_TITLE")))
                {
                    return;
                }
                base.execute(argument);
                if (blockSketchBasedReferenceGeometry(editor,
                                                      LString.getLocalizedString("SKETCH_REFERENCE_AXIS_WARNING_CAPTION"),
                                                      LString.getLocalizedString("SKETCH_REFERENCE_AXIS_WARNING_TITLE")))
                {
                    return;
                }
                // The specification page opens only if the editor is still sketching after the
                // plugin has run.
                if (editor.isSketching())
                {
                    SketchAxisSpecificationPage.show(editor,
                                                     editor.getBlockListener(),
                                                     editor.getBlockDefinitionContext());
                }
            }

            /// <summary>
            /// Reports a minimum primitive count of 1 to the SketchPluginCommand base.
            /// </summary>
            public override int getMinPrimitiveCount()
            {
                return 1;
            }
        }

        private class SketchInsertPointCommand : SketchPluginCommand
        {
            private readonly DesignEditor editor;

            public SketchInsertPointCommand(DesignEditor editor, java.lang.Class pluginClass)
                : base(editor, pluginClass)
            {
                this.editor = editor;
            }

            /// <summary>
            /// Uses the same two-stage guard as axis insertion, with the point warning strings.
            /// </summary>
            public override void execute(object argument)
            {
                if (blockSketchBasedReferenceGeometry(editor,
                                                      LString.getLocalizedString("SKETCH_REFERENCE_POINT_WARNING_CAPTION"),
                                                      LString.getLocalizedString("SKETCH_REFERENCE_POINT_WARNING_TITLE")))
                {
                    return;
                }
                base.execute(argument);
                if (blockSketchBasedReferenceGeometry(editor,
                                                      LString.getLocalizedString("SKETCH_REFERENCE_POINT_WARNING_CAPTION"),
                                                      LString.getLocalizedString("SKETCH_REFERENCE_POINT_WARNING_TITLE")))
                {
                    return;
                }
                if (editor.isSketching())
                {
                    SketchPointSpecificationPage.show(editor,
                                                      editor.getBlockListener(),
                                                      editor.getBlockDefinitionContext());
                }
            }

            /// <summary>
            /// Like the axis command, reports a minimum primitive count of 1.
            /// </summary>
            public override int getMinPrimitiveCount()
            {
                return 1;
            }
        }

        private class SketchProjectCommand : SketchPluginCommand
        {
            private readonly DesignEditor editor;

            public SketchProjectCommand(DesignEditor editor, java.lang.Class pluginClass)
                : base(editor, pluginClass)
            {
                this.editor = editor;
            }

            /// <summary>
            /// Unlike the axis and point commands, projection has no current-sketch guard, and it
            /// does not override getMinPrimitiveCount.
            /// </summary>
            public override void execute(object argument)
            {
                base.execute(argument);
                if (editor.isSketching())
                {
                    ProjectToSketchPage.show(editor,
                                             editor.getBlockListener(),
                                             editor.getBlockDefinitionContext());
                }
            }
        }
    }
}
