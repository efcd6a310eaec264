/*
 * Wraps five 3D sketch tools as UnaryFunction objects. Each nested class is built with the command
 * map. When execute is called with an editor object, it casts that object to DesignEditor and
 * returns what the matching SketchXYZCommandFactory method builds. The classes share no state with
 * each other, and the only order they need is construction before execute.
 */
using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
    public partial class SheetMetalEditCommandMap : SheetMetalViewCommandMap
    {
        /// <summary>
        /// Produces the rotate-plane command. The factory result is passed back unchanged, typed as
        /// object, so the caller must cast it to whatever it expects.
        /// </summary>
        public class RotatePlaneFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public RotatePlaneFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            /// <summary>
            /// An argument that is not a DesignEditor throws InvalidCastException at the cast. A
            /// null argument passes the cast and reaches the factory as null.
            /// </summary>
            public virtual object execute(object editorObject)
            {
                return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newRotatePlane((com.renvonix.design.app.DesignEditor)editorObject);
            }
        }

        public class ElevationModeFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public ElevationModeFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            /// <summary>
            /// This follows the same cast-and-delegate pattern as RotatePlaneFunction, and only the
            /// factory method differs. A new sketch tool can be added by copying this shape with
            /// its own factory call.
            /// </summary>
            public virtual object execute(object editorObject)
            {
                return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newElevationMode((com.renvonix.design.app.DesignEditor)editorObject);
            }
        }

        public class ElevationDirectEntryFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public ElevationDirectEntryFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            /// <summary>
            /// The cast rules described for RotatePlaneFunction apply here unchanged.
            /// </summary>
            public virtual object execute(object editorObject)
            {
                return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newElevationDirectEntry((com.renvonix.design.app.DesignEditor)editorObject);
            }
        }

        public class ShowGuideLinesFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public ShowGuideLinesFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            /// <summary>
            /// The cast rules described for RotatePlaneFunction apply here unchanged.
            /// </summary>
            public virtual object execute(object editorObject)
            {
                return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newShowGuideLines((com.renvonix.design.app.DesignEditor)editorObject);
            }
        }

        public class SketchFromFileFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public SketchFromFileFunction(SheetMetalEditCommandMap commandMap)
            {
                this.commandMap = commandMap;
            }

            /// <summary>
            /// The cast rules described for RotatePlaneFunction apply here unchanged.
            /// </summary>
            public virtual object execute(object editorObject)
            {
                return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newSketchFromFile((com.renvonix.design.app.DesignEditor)editorObject);
            }
        }
    }
}
