/*
 * Wraps sketch editing commands of the sheet metal edit command map as nested unary function
 * objects, each of which turns a design editor into a new command object. A caller first builds a
 * function with its owning command map, then calls execute with the editor. Execute casts its
 * argument to DesignEditor and returns whatever the chosen static factory method produces, adding
 * no state of its own. Most functions go through EngineeringCommandFactory, while the project,
 * insert axis and insert point functions use SketchCommandFactory. Some factory calls take an
 * extra flag: true for the two spline functions and false for the hole and text functions.
 */
using com.fenvovio.jgl;
using DesignEditor = com.renvonix.design.app.DesignEditor;
using SheetMetalViewCommandMap = com.renvonix.design.app.SheetMetalViewCommandMap;

namespace com.acme.design.app
{
    public partial class SheetMetalEditCommandMap : SheetMetalViewCommandMap
    {
        public partial class SketchFunction : UnaryFunction
        {
        }

        /// <summary>
        /// Produces the B-spline-from-interpolation-points sketch command, and must be given its
        /// owning map at construction.
        /// </summary>
        public class BSplineFromInterpolationPointsFunction : UnaryFunction
        {
            /// <summary>
            /// Set once by the constructor; because the constructor throws on null, this field
            /// holds a non-null map in any instance that was created.
            /// </summary>
            private SheetMetalEditCommandMap commandMap;

            /// <summary>
            /// The argument must be a DesignEditor or null; any other object makes the cast throw
            /// InvalidCastException before the factory is reached.
            /// </summary>
            public virtual object execute(object @object) {
                // Passes true as the second argument, unlike the hole and text functions further
                // down, which pass false.
                return EngineeringCommandFactory.newSketchBSplineFromInterpolationPoints((DesignEditor)@object, true);
            }

            /// <summary>
            /// Rejects a null map up front, so no instance of this function can exist without its
            /// owning map.
            /// </summary>
            public BSplineFromInterpolationPointsFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    // The parameter name given to the exception matches the constructor parameter,
                    // so the message points at the argument the caller passed.
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Same shape as the B-spline function, but builds the spline-from-reference-points
        /// command.
        /// </summary>
        public class SplineFromReferencePointsFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                // Also passes true as the flag; a null argument survives the cast and is handed to
                // the factory as null.
                return EngineeringCommandFactory.newSketchSplineFromReferencePoints((DesignEditor)@object, true);
            }

            /// <summary>
            /// Same null check as the other constructors; a null map throws ArgumentNullException
            /// and no instance is created.
            /// </summary>
            public SplineFromReferencePointsFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Builds the command that converts primitives to regular geometry; its factory call takes
        /// only the editor, with no flag.
        /// </summary>
        public class ConvertRegularPrimitivesFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                // Unlike the spline calls, there is no second argument here, so the factory method
                // alone decides the command's setup.
                return EngineeringCommandFactory.newSketchConvertRegularPrimitives((DesignEditor)@object);
            }

            public ConvertRegularPrimitivesFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Counterpart of the regular conversion, building the command that converts primitives to
        /// construction geometry.
        /// </summary>
        public class ConvertConstructionPrimitivesFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                // Same cast-then-forward path as the other functions; the result is returned
                // unchanged as an object.
                return EngineeringCommandFactory.newSketchConvertConstructionPrimitives((DesignEditor)@object);
            }

            public ConvertConstructionPrimitivesFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Builds the sketch extend command from the editor passed to execute.
        /// </summary>
        public class ExtendFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                // The factory result is returned as object, so callers must cast it back to the
                // command type they expect.
                return EngineeringCommandFactory.newSketchExtend((DesignEditor)@object);
            }

            public ExtendFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Builds the sketch trim command; construction and execution follow the same two-step
        /// order as the extend function.
        /// </summary>
        public class TrimFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                return EngineeringCommandFactory.newSketchTrim((DesignEditor)@object);
            }

            public TrimFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Builds the sketch offset command through EngineeringCommandFactory, with the editor as
        /// the only argument.
        /// </summary>
        public class OffsetFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                return EngineeringCommandFactory.newSketchOffset((DesignEditor)@object);
            }

            public OffsetFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Builds the sketch mirror command; the stored map is set by the constructor in the same
        /// way as in the other functions.
        /// </summary>
        public class MirrorFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                return EngineeringCommandFactory.newSketchMirror((DesignEditor)@object);
            }

            public MirrorFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Builds the sketch fillet command through EngineeringCommandFactory.
        /// </summary>
        public class FilletFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                return EngineeringCommandFactory.newSketchFillet((DesignEditor)@object);
            }

            public FilletFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Builds the sketch project command, but from SketchCommandFactory rather than
        /// EngineeringCommandFactory.
        /// </summary>
        public class ProjectFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                // Changing the factory here changes which command class is produced for project,
                // since no other code in this function picks it.
                return SketchCommandFactory.newSketchProject((DesignEditor)@object);
            }

            public ProjectFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Builds the insert axis command, also through SketchCommandFactory.
        /// </summary>
        public class InsertAxisFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                return SketchCommandFactory.newSketchInsertAxis((DesignEditor)@object);
            }

            public InsertAxisFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Builds the insert point command through SketchCommandFactory, the last of the three
        /// functions that use it.
        /// </summary>
        public class InsertPointFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                return SketchCommandFactory.newSketchInsertPoint((DesignEditor)@object);
            }

            public InsertPointFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Builds the sketch chamfer command, going back to EngineeringCommandFactory with the
        /// editor as the only argument.
        /// </summary>
        public class ChamferFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                return EngineeringCommandFactory.newSketchChamfer((DesignEditor)@object);
            }

            public ChamferFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// First of the hole functions; each one passes false as the flag after the editor.
        /// </summary>
        public class HoleRoundFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                // The false flag here is the same value used by every later hole function and by
                // the text function.
                return EngineeringCommandFactory.newSketchHoleRound((DesignEditor)@object, false);
            }

            public HoleRoundFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Builds the square hole command, with the same false flag as the round hole.
        /// </summary>
        public class HoleSquareFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                return EngineeringCommandFactory.newSketchHoleSquare((DesignEditor)@object, false);
            }

            public HoleSquareFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Builds the ob-round hole command through EngineeringCommandFactory.
        /// </summary>
        public class HoleObRoundFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                return EngineeringCommandFactory.newSketchHoleObRound((DesignEditor)@object, false);
            }

            public HoleObRoundFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Builds the rectangle hole command; the flag is false, as in the other hole functions.
        /// </summary>
        public class HoleRectangleFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                return EngineeringCommandFactory.newSketchHoleRectangle((DesignEditor)@object, false);
            }

            public HoleRectangleFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Builds the rectangle hole with R corner command, again with the false flag.
        /// </summary>
        public class HoleRectangleWithRCornerFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                return EngineeringCommandFactory.newSketchHoleRectangleWithRCorner((DesignEditor)@object, false);
            }

            public HoleRectangleWithRCornerFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Builds the single D hole command, with the editor and a false flag.
        /// </summary>
        public class HoleSingleDFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                return EngineeringCommandFactory.newSketchHoleSingleD((DesignEditor)@object, false);
            }

            public HoleSingleDFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Builds the double D hole command, following the single D function.
        /// </summary>
        public class HoleDoubleDFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                return EngineeringCommandFactory.newSketchHoleDoubleD((DesignEditor)@object, false);
            }

            public HoleDoubleDFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                this.commandMap = commandMap;
            }
        }

        /// <summary>
        /// Builds the sketch text command; it is not a hole function but passes the same false
        /// flag.
        /// </summary>
        public class TextFunction : UnaryFunction
        {
            private SheetMetalEditCommandMap commandMap;

            public virtual object execute(object @object) {
                // As in every execute here, a non-DesignEditor argument throws at the cast and the
                // factory is not called.
                return EngineeringCommandFactory.newSketchText((DesignEditor)@object, false);
            }

            public TextFunction(SheetMetalEditCommandMap commandMap) {
                if (commandMap == null) {
                    throw new System.ArgumentNullException("commandMap");
                }
                // Stored only after the null check, so a failed construction leaves no partially
                // set instance.
                this.commandMap = commandMap;
            }
        }
    }
}
