/*
 * Nested helpers of BlockListener that route actions, canvas callbacks, cursor factories and frame
 * styling back to the owning listener. Each helper keeps a reference to the outer BlockListener
 * and reads its context, editor, selector, popup menu, clipper set or scale factor each time it
 * runs, not when it is built. The route connectors select the instance they are given, then run a
 * browser command or install a plugin and open its page. The frame specializers are called through
 * initialize and then update on frame adapters; several do their initialization by calling update,
 * so both paths leave the frame in the same state. The sub-scene wrapper and the tagged field
 * function join up: the wrapper resolves a canvas to its sub-scene, and the function refreshes
 * tagged field frames in that sub-scene.
 */
using System.ComponentModel;
using com.renvonix.constraint;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using java.lang;
using java.util;

namespace com.renvonix.engineering.app
{
	public abstract partial class BlockListener : PropertyAnnotationListener, ISketchListener
	{
		public partial class AdaptObjectFunction : UnaryFunction
		{
			/// <summary>
			/// Returns the shallow copy made by base.MemberwiseClone, which shares the listener
			/// reference with the original; the result of ObjectImpl.clone is not kept.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Builds the text through the runtime helper ObjectImpl.jloToString instead of the CLR
			/// default type name.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Unary function that passes each argument to the listener's selector through
		/// forceAdapter.
		/// </summary>
		[InnerAttribute(), JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class ForceAdapterFunction : UnaryFunction
		{
			/// <summary>
			/// Outer listener. It is read on each execute call, so the selector used is whatever
			/// the listener holds at that moment.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			public virtual object execute(object argument)
			{
				this.listener.selector.forceAdapter(argument);
				// Always returns null, so a caller that collects results gets nothing back from
				// this function.
				return null;
			}

			/// <summary>
			/// Stores the outer listener that every method here reads. The null branch only hands
			/// the null reference to ObjectImpl.getClass, and the same pattern repeats in each
			/// constructor below.
			/// </summary>
			public ForceAdapterFunction(BlockListener listener)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Route action for a block dimension: it selects the dimension in the engineering context
		/// and, for driving dimensions only, runs the browser's EDIT_DIMENSION command.
		/// </summary>
		[InnerAttribute(), JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class EditDimensionConnector : IRouteConnector
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			public virtual void execute(object instance, object argument)
			{
				((EngineeringContext)this.listener.context).select(instance);
				IBlockDimension blockDimension = (IBlockDimension)instance;
				// Selection happens before this test, so a dimension that is not driving still
				// ends up selected even though no edit command runs.
				if (blockDimension.getDimension().isDriving())
				{
					// The command is looked up by name in the standard browser's command map on
					// every call, with the browser passed along with the name.
					com.renvonix.ui.StandardBrowser standardBrowser = this.listener.getEditor().getStandardBrowser();
					standardBrowser.getCommandMap().getCommand(standardBrowser, "EDIT_DIMENSION").execute();
				}
			}

			public EditDimensionConnector(BlockListener listener)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Route action that selects the given instance and then runs the browser's
		/// ENGINEERING_PROPERTIES command.
		/// </summary>
		[InnerAttribute(), JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class BlockRouteConnector : IRouteConnector
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			public virtual void execute(object instance, object argument)
			{
				// The tagged field is selected so the properties command finds it and opens its page.
				((EngineeringContext)this.listener.context).select(instance);
				com.renvonix.ui.StandardBrowser standardBrowser = this.listener.getEditor().getStandardBrowser();
				standardBrowser.getCommandMap().getCommand(standardBrowser, "ENGINEERING_PROPERTIES").execute();
			}

			public BlockRouteConnector(BlockListener listener)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Route action that opens the insert custom symbol page for a block instance. Unlike the
		/// other connectors it does not select the instance first.
		/// </summary>
		[InnerAttribute(), JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class EditBlockInstanceConnector : IRouteConnector
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			public virtual void execute(object instance, object argument)
			{
				IBlockInstance blockInstance = (IBlockInstance)instance;
				// getContext yields the listener's BlockDefinitionContext, which supplies the
				// stored block mediator. The page title is the localized string under key
				// DLG_BlockListener_975.
				StoredBlockMediator storedBlockMediator = this.listener.getContext().getStoredBlockMediator();
				com.renvonix.ui.StandardBrowser standardBrowser = this.listener.getEditor().getStandardBrowser();
				InsertCustomSymbolPage.show(standardBrowser, blockInstance, storedBlockMediator, this.listener, com.renvonix.executive.locale.LString.getLocalizedString("DLG_BlockListener_975"));
			}

			public EditBlockInstanceConnector(BlockListener listener)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Route action that puts a text primitive into editing: it selects the primitive, loads it
		/// into the sketch text mediator, installs a SketchTextPlugin and shows the text page.
		/// </summary>
		[InnerAttribute(), JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class EditTextConnector : IRouteConnector
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			public virtual void execute(object instance, object argument)
			{
				// Resetting to the default plugin comes before selection, so the text plugin set
				// below replaces the default one rather than whatever was active before.
				this.listener.setDefaultPlugin();
				((EngineeringContext)this.listener.context).select(instance);
				com.renvonix.ui.StandardBrowser standardBrowser = this.listener.getEditor().getStandardBrowser();
				SketchTextMediator sketchTextMediator = this.listener.getContext().getSketchTextMediator();
				// The cast to ITextPrimitive is made after selection. Activation comes before
				// setEditingPrimitive, and both come before the plugin swap and the page.
				ITextPrimitive editingPrimitive = (ITextPrimitive)instance;
                sketchTextMediator.activate();
				sketchTextMediator.setEditingPrimitive(editingPrimitive);
				this.listener.setPlugin(new SketchTextPlugin());
				// Passes the listener's context field itself, while the hole pages in the next
				// connector receive the BlockDefinitionContext returned by getContext.
				SketchTextPage.show(standardBrowser, this.listener, this.listener.context, true);
			}

			public EditTextConnector(BlockListener listener)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Route action for block pattern primitives. It chooses one of seven hole plugin and page
		/// pairs by the runtime type of the pattern's shape.
		/// </summary>
		[InnerAttribute(), JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class SecondBlockRouteConnector : IRouteConnector
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			public virtual void execute(object instance, object argument)
			{
				// As for text: the mediator takes the primitive before the plugin and the page of
				// its hole shape start, and the page opens in editing mode.
				this.listener.setDefaultPlugin();
				((EngineeringContext)this.listener.context).select(instance);
				com.renvonix.ui.StandardBrowser standardBrowser = this.listener.getEditor().getStandardBrowser();
				BlockDefinitionContext context = this.listener.getContext();
				SketchPatternMediator sketchPatternMediator = context.getSketchPatternMediator();
				IBlockPatternPrimitive editingPrimitive = (IBlockPatternPrimitive)instance;
                sketchPatternMediator.activate();
				sketchPatternMediator.setEditingPrimitive(editingPrimitive);
				// The shape is read from the pattern only after the mediator already holds the
				// primitive.
				Standard2DShape shape = editingPrimitive.getPattern().getShape();
				// Type tests run from top to bottom and the first match wins, so a shape that is
				// an instance of more than one listed type takes the earlier branch. For example,
				// a RoundShape installs HoleRoundPlugin and shows HoleRoundPage. A shape matching
				// none of the seven keeps the default plugin set at the start and opens no page.
				if (shape is RoundShape) { this.listener.setPlugin(new HoleRoundPlugin()); HoleRoundPage.show(standardBrowser, this.listener, context, true); }
				else if (shape is ObRoundShape) { this.listener.setPlugin(new HoleObRoundPlugin()); HoleObRoundPage.show(standardBrowser, this.listener, context, true); }
				else if (shape is RectangleWithRCornerShape) { this.listener.setPlugin(new HoleRectangleWithRCornerPlugin()); HoleRectangleWithRCornerPage.show(standardBrowser, this.listener, context, true); }
				else if (shape is RectangleShape) { this.listener.setPlugin(new HoleRectanglePlugin()); HoleRectanglePage.show(standardBrowser, this.listener, context, true); }
				else if (shape is SquareShape) { this.listener.setPlugin(new HoleSquarePlugin()); HoleSquarePage.show(standardBrowser, this.listener, context, true); }
				else if (shape is SingleDShape) { this.listener.setPlugin(new HoleSingleDPlugin()); HoleSingleDPage.show(standardBrowser, this.listener, context, true); }
				else if (shape is DoubleDShape) { this.listener.setPlugin(new HoleDoubleDPlugin()); HoleDoubleDPage.show(standardBrowser, this.listener, context, true); }
			}

			public SecondBlockRouteConnector(BlockListener listener)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Canvas callback that removes any cursor text by setting it to null.
		/// </summary>
		[InnerAttribute(), JavaFlags(32)]
		public class ClearCursorTextFunction : com.renvonix.ui.directX.GeometryCanvasFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			public override void executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
			{
				canvas.setCursorText(null);
			}

			public ClearCursorTextFunction(BlockListener listener)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}
		}

		[InnerAttribute(), JavaFlags(32)]
		public partial class SubSceneCanvasFunction : com.renvonix.ui.directX.GeometryCanvasFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			/// <summary>
			/// Callback that receives the sub-scene belonging to each canvas this wrapper is
			/// executed on.
			/// </summary>
			private BlockListener.IBlockSubSceneFunction function;

			/// <summary>
			/// Resolves the listener's sub-scene for the given canvas at call time and hands it to
			/// the wrapped function. This lets an IBlockSubSceneFunction run per canvas without
			/// dealing with canvases itself.
			/// </summary>
			public override void executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
			{
				this.function.execute(this.listener.getSubSceneForCanvas(canvas));
			}

			/// <summary>
			/// Internal, so only code in the same assembly builds these wrappers.
			/// </summary>
			internal SubSceneCanvasFunction(BlockListener listener, BlockListener.IBlockSubSceneFunction function)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
				this.function = function;
			}
		}

		/// <summary>
		/// Factory sponsor whose instances are cursors for constraint symbols, taken from the
		/// listener's constraint symbol frame builder. The Class argument is passed on to
		/// FactorySponsor.
		/// </summary>
		[InnerAttribute(), JavaFlags(32)]
		public class ConstraintSymbolCursorSponsor : FactorySponsor
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			public override object newInstance(object source)
			{
				// The source must be a ConstraintSymbol; any other object fails the cast.
				return this.listener.constraintSymbolFrameBuilder.getCursor((ConstraintSymbol)source);
			}

			public ConstraintSymbolCursorSponsor(BlockListener listener, Class type) : base(type)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Factory sponsor that supplies rollover cursors for block primitives.
		/// </summary>
		[InnerAttribute(), JavaFlags(32)]
		public class BlockComponentCursorSponsor : FactorySponsor
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			public override object newInstance(object source)
			{
				// The cursor is looked up by the primitive's figure, not by the primitive itself,
				// through the listener's rollover helper. The source must implement IPrimitive.
				return this.listener.rolloverHelper.getCursor(((IPrimitive)source).getFigure());
			}

			public BlockComponentCursorSponsor(BlockListener listener, Class type) : base(type)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Route action that edits layer and line properties for a group of entities. It filters
		/// the group, shows the layer page and applies the chosen values through the session.
		/// </summary>
		[InnerAttribute(), JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class LayerPropertiesConnector : IRouteConnector
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			public virtual void execute(object instance, object argument)
			{
				EntityLayerOptionsMediator entityLayerOptionsMediator = ((EngineeringContext)this.listener.context).getEntityLayerOptionsMediator();
				// With no entity layers loaded, nothing is filtered, shown or changed.
				if (entityLayerOptionsMediator.getEntityLayers() == null)
				{
					return;
				}
				// The instance must be a jgl Container. Its elements are walked once with a
				// forward iterator.
				com.fenvovio.jgl.Container container = (com.fenvovio.jgl.Container)instance;
				com.fenvovio.jgl.Array array = new com.fenvovio.jgl.Array();
				ForwardIterator forwardIterator = container.start();
				while (!forwardIterator.atEnd())
				{
					object obj = forwardIterator.nextElement();
					// Only IHeaderPropertiesOwner elements are kept. For example, a container with
					// three elements of which two own header properties yields an array of two.
					if (obj is IHeaderPropertiesOwner)
					{
						((Sequence)array).add(obj);
					}
				}
				// The page gets both the filtered array and the original container. The delta is
				// built only when the page returns true.
				if (this.listener.showLayerPage(array, container))
				{
					EntityHeaderPropertiesDelta entityHeaderPropertiesDelta = new EntityHeaderPropertiesDelta();
					// With the override check on, the delta carries the layer id plus color,
					// pattern scale, weight and line pattern. Otherwise it carries only the layer
					// id.
					if (entityLayerOptionsMediator.getOverRideCheck())
					{
						entityHeaderPropertiesDelta.setLayerId(entityLayerOptionsMediator.getCurrentId());
						entityHeaderPropertiesDelta.setColor(entityLayerOptionsMediator.getNewColor());
						entityHeaderPropertiesDelta.setLinePatternScale(entityLayerOptionsMediator.getNewScale());
						entityHeaderPropertiesDelta.setLinePatternWeight(entityLayerOptionsMediator.getNewWeight());
						entityHeaderPropertiesDelta.setLinePattern(entityLayerOptionsMediator.getNewLinePattern());
					}
					else
					{
						entityHeaderPropertiesDelta.setLayerId(entityLayerOptionsMediator.getCurrentId());
					}
					// The override flag is cleared before the session call, so the next opening of
					// the page starts with it off. This happens only on the confirmed path.
					entityLayerOptionsMediator.setOverRideCheck(false);
                    // The change is applied to the filtered owners only, not to every element of
                    // the container.
                    this.listener.context.getSession().modifyHeaderProperties(array, entityHeaderPropertiesDelta);
				}
			}

			public LayerPropertiesConnector(BlockListener listener)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// StandardDialog tied to the listener. Its handle create and destroy overrides only
		/// forward to the base class.
		/// </summary>
		[InnerAttribute(), JavaFlags(32)]
		public class BlockStandardDialog : com.renvonix.ui.StandardDialog
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			[JavaFlags(4)]
			public override void onCreateHandle(Event @event)
			{
				base.onCreateHandle(@event);
			}

			[JavaFlags(4)]
			public override void onDestroyHandle(Event @event)
			{
				base.onDestroyHandle(@event);
			}

			public BlockStandardDialog(BlockListener listener, Form parent, com.renvonix.ui.StandardPage page) : base(parent, page)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}
		}

		/// <summary>
		/// Canvas callback that removes the popup menu. SetPopupMenuFunction is its counterpart and
		/// installs the listener's menu.
		/// </summary>
		[InnerAttribute(), JavaFlags(32)]
		public class ClearPopupMenuFunction : com.renvonix.ui.directX.GeometryCanvasFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			public override void executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
			{
				canvas.setPopupMenu(null);
			}

			public ClearPopupMenuFunction(BlockListener listener)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}
		}

		[InnerAttribute(), JavaFlags(32)]
		public class SetPopupMenuFunction : com.renvonix.ui.directX.GeometryCanvasFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			public override void executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas)
			{
				// Reads canvasPopupMenu when run, not when built, so the menu installed is the one
				// the listener holds at that moment. A null field clears the menu just as
				// ClearPopupMenuFunction does.
				canvas.setPopupMenu(this.listener.canvasPopupMenu);
			}

			public SetPopupMenuFunction(BlockListener listener)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}
		}

		/// <summary>
		/// Predicate that rejects text primitive frame adapters and accepts every other argument.
		/// </summary>
		[InnerAttribute(), JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
		public class NonTextFramePredicate : UnaryPredicate
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			public virtual bool execute(object argument)
			{
				// The int flag maps to the result. A TextPrimitiveFrameAdapter gives 0 and so
				// false; anything else, null included, gives 1 and so true.
				int keepFrame;
				if (argument is com.renvonix.engineering.ui.TextPrimitiveFrameAdapter)
				{
					keepFrame = 0;
				}
				else
				{
					keepFrame = 1;
				}
				return keepFrame != 0;
			}

			public NonTextFramePredicate(BlockListener listener)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Styles annotation frames. The line style comes from the annotation's header properties,
		/// and frames are refreshed as decal annotation adapters.
		/// </summary>
		[InnerAttribute(), JavaFlags(32)]
		public class AnnotationFrameSpecializer : com.renvonix.ui.directX.StyledFrameSpecializer
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			public override com.renvonix.geometry.LineStyle getLineStyle(object @object)
			{
				// The object must implement IAnnotationHolder. Its header properties are resolved
				// against the listener's entity layer manager.
				Annotation annotation = ((IAnnotationHolder)@object).getAnnotation();
				return annotation.getHeaderProperties().getLineStyle(this.listener.getEntityLayerManager());
			}

			public override void initialize(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				// Initialization is just an update, so a first build and a later refresh leave the
				// frame alike.
				this.update(frame, @object);
			}

			public override void update(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				// The frame must be a DecalAnnotationFrameAdapter. The default mesh id is
				// reapplied on every update, before updateSource, and it is the same fixed value
				// the tagged field specializer sets.
				com.renvonix.engineering.ui.DecalAnnotationFrameAdapter decalAnnotationFrameAdapter = (com.renvonix.engineering.ui.DecalAnnotationFrameAdapter)(object)frame;
				decalAnnotationFrameAdapter.setDefaultMeshID(33554432);
				decalAnnotationFrameAdapter.updateSource();
			}

			public AnnotationFrameSpecializer(BlockListener listener)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}
		}

		/// <summary>
		/// Frame specializer for plain primitives, with a fixed mesh id and a rebuild flag chosen
		/// at construction.
		/// </summary>
		[InnerAttribute(), JavaFlags(32)]
		public class PrimitiveFrameSpecializer : com.renvonix.ui.directX.FrameSpecializer
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			/// <summary>
			/// Returned by mustReInitialize for every object except text primitives.
			/// </summary>
			[JavaFlags(16)]
			public readonly bool reinitialize;

			[JavaFlags(16)]
			public readonly int meshId;

			public override void initialize(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				// The mesh id is set only here, before updateSource. Later updates refresh the
				// source without setting it again.
				frame.setDefaultMeshID(this.meshId);
				frame.updateSource();
			}

			public override bool mustReInitialize(object @object)
			{
				// Text primitives are never rebuilt. For example, with reinitialize true an
				// ITextPrimitive still gives false, while any other object gives true.
				bool result;
				if (@object is ITextPrimitive)
				{
					result = false;
				}
				else
				{
					result = this.reinitialize;
				}
				return result;
			}

			public override void update(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				frame.updateSource();
			}

			public PrimitiveFrameSpecializer(BlockListener listener, int meshId, bool reinitialize)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
				this.meshId = meshId;
				this.reinitialize = reinitialize;
			}
		}

		/// <summary>
		/// Styles dimension frames. It applies a mesh id and an arrow scale factor, and on each
		/// update the listener's current clipper set.
		/// </summary>
		[InnerAttribute(), JavaFlags(32)]
		public class DimensionFrameSpecializer : com.renvonix.ui.directX.StyledFrameSpecializer
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			/// <summary>
			/// Scale handed to each decal dimension frame, both on initialize and on every update.
			/// </summary>
			[JavaFlags(16)]
			public readonly double arrowScaleFactor;

			[JavaFlags(16)]
			public readonly int meshId;

			public override com.renvonix.geometry.LineStyle getLineStyle(object @object)
			{
				IBlockDimension blockDimension = (IBlockDimension)@object;
				return blockDimension.getDimension().getHeaderProperties().getLineStyle(this.listener.getEntityLayerManager());
			}

			public override void initialize(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				// Initialize sets the mesh id and arrow scale, registers the frame with the
				// listener and then runs update. Registration happens only on this path, not on
				// each refresh.
				frame.setDefaultMeshID(this.meshId);
				((com.renvonix.engineering.ui.DecalDimensionFrameAdapter)(object)frame).setArrowScaleFactor(this.arrowScaleFactor);
				this.listener.registerFrame(frame);
				this.update(frame, @object);
			}

			public override void update(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				// Each update sets the mesh id and arrow scale again and reads the clipper set
				// from the listener, so a clipper change takes effect on the next update. The
				// frame must be a DecalDimensionFrameAdapter.
				frame.setDefaultMeshID(this.meshId);
				((com.renvonix.engineering.ui.DecalDimensionFrameAdapter)(object)frame).setClipperSet(this.listener.getClipperSet());
				((com.renvonix.engineering.ui.DecalDimensionFrameAdapter)(object)frame).setArrowScaleFactor(this.arrowScaleFactor);
				frame.updateSource();
			}

			public DimensionFrameSpecializer(BlockListener listener, int meshId, double arrowScaleFactor)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
				this.meshId = meshId;
				this.arrowScaleFactor = arrowScaleFactor;
			}
		}

		/// <summary>
		/// Frame specializer for constraint reference points. Each visible point gets a billboard
		/// mesh that is added to the listener's constraint hot spots and placed at the point.
		/// </summary>
		[InnerAttribute(), JavaFlags(32)]
		public class ConstraintPointFrameSpecializer : com.renvonix.ui.directX.FrameSpecializer
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			[JavaFlags(16)]
			public readonly bool reinitialize;

			/// <summary>
			/// Points shown with the fixed marked mesh unless ignoreMarkedPoints is set; membership
			/// is tested with contains.
			/// </summary>
			[JavaFlags(16)]
			public readonly Sequence markedPoints;

			[JavaFlags(16)]
			public readonly int meshIndex;

			[JavaFlags(16)]
			public readonly bool visible;

			[JavaFlags(16)]
			public readonly int meshWidth;

			[JavaFlags(16)]
			public readonly int meshHeight;

			/// <summary>
			/// When true, marked points use the configured mesh like any other point.
			/// </summary>
			[JavaFlags(16)]
			public readonly bool ignoreMarkedPoints;

			public override void initialize(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				// The default mesh id is set before the clipping test, so even a clipped point's
				// frame has it.
				frame.setDefaultMeshID(536870912);
				// A point whose clipped position against the listener's clipper set is null gets
				// no mesh, no hot spot entry and no update.
				if (((IReferencePointUV)@object).getPoint().getClippedPoint(this.listener.getClipperSet()) == null)
				{
					return;
				}
				MeshAdapter meshAdapter = null;
				// For example, a marked point with ignoreMarkedPoints false gets mesh 55 at 8 by
				// 8. Any other point gets meshIndex at meshWidth by meshHeight.
				if (!this.ignoreMarkedPoints && this.markedPoints.contains(@object))
				{
					meshAdapter = frame.newPreloadedBillboardMesh(55, 8, 8);
				}
				else
				{
					meshAdapter = frame.newPreloadedBillboardMesh(this.meshIndex, this.meshWidth, this.meshHeight);
				}
				((com.fenvovio.jgl.Container)this.listener.constraintHotSpots).add(meshAdapter);
				this.update(frame, @object);
			}

			/// <summary>
			/// Applies the same rebuild decision to every object.
			/// </summary>
			public override bool mustReInitialize(object @object)
			{
				return this.reinitialize;
			}

			public override void update(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				// The frame is moved to the point's position by a pure translation, and the point
				// is read again on each update.
				frame.setTransform(com.renvonix.geometry.TransformXYZ.newTranslation(((IReferencePointUV)@object).getPoint().asXYZ()));
				frame.updateSource();
				// Visibility is applied after the source refresh, using the fixed flag given at
				// construction.
				frame.setVisible(this.visible);
			}

			public ConstraintPointFrameSpecializer(BlockListener listener, bool ignoreMarkedPoints, Sequence markedPoints, int meshIndex, int meshWidth, int meshHeight, bool reinitialize, bool visible)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
				this.ignoreMarkedPoints = ignoreMarkedPoints;
				this.markedPoints = markedPoints;
				this.meshIndex = meshIndex;
				this.meshWidth = meshWidth;
				this.meshHeight = meshHeight;
				this.reinitialize = reinitialize;
				this.visible = visible;
			}
		}

		/// <summary>
		/// Sub-scene function that refreshes the frames of a set of tagged fields inside the
		/// sub-scene's tagged field set frame.
		/// </summary>
		[InnerAttribute(), JavaFlags(32), JavaInterfaces("1;com/renvonix/engineering/app/BlockListener+IBlockSubSceneFunction;")]
		public class TaggedFieldUpdateFunction : BlockListener.IBlockSubSceneFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private BlockListener listener;

			/// <summary>
			/// Fields to refresh. The sequence is kept by reference, so changes made to it before
			/// execute runs are seen.
			/// </summary>
			[JavaFlags(16)]
			public readonly Sequence fields;

			public virtual void execute(BlockListener.BlockSubScene subScene)
			{
				// A single specializer is built per execute call and shared by all fields in that
				// pass.
				StyledFrameSpecializer fieldSpecializer = new BlockListener.TaggedFieldUpdateFunction.TaggedFieldSpecializer(this);
				Enumeration elements = ((com.fenvovio.jgl.Container)this.fields).elements();
				while (elements.hasMoreElements())
				{
					// Each field's frame is updated under taggedFieldSetFrame, with false and null
					// for the other arguments of updateFrame.
					this.listener.getSceneBuilder().updateFrame(elements.nextElement(), subScene.taggedFieldSetFrame, false, null, fieldSpecializer);
				}
                // The canvas is invalidated once, after every field has been updated, not once per
                // field.
                subScene.canvas.invalidate();
			}

			public TaggedFieldUpdateFunction(BlockListener listener, Sequence fields)
			{
				this.listener = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
				this.fields = fields;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Styles tagged field frames, reaching the listener through the owning update
			/// function.
			/// </summary>
			[InnerAttribute(), JavaFlags(32)]
			public class TaggedFieldSpecializer : com.renvonix.ui.directX.StyledFrameSpecializer
			{
				[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
				private BlockListener.TaggedFieldUpdateFunction owner;

				public override com.renvonix.geometry.LineStyle getLineStyle(object @object)
				{
					// The object must implement IHeaderPropertiesOwner. Its line style is resolved
					// against the listener's entity layer manager.
					IHeaderPropertiesOwner headerPropertiesOwner = (IHeaderPropertiesOwner)@object;
					EntityHeaderProperties headerProperties = headerPropertiesOwner.getHeaderProperties();
					return headerProperties.getLineStyle(this.owner.listener.getEntityLayerManager());
				}

				public override void initialize(com.renvonix.ui.directX.FrameAdapter frame, object @object)
				{
					this.update(frame, @object);
				}

				public override void update(com.renvonix.ui.directX.FrameAdapter frame, object @object)
				{
					com.renvonix.engineering.ui.TaggedFieldAdapter taggedFieldAdapter = (com.renvonix.engineering.ui.TaggedFieldAdapter)(object)frame;
					// The frame must be a TaggedFieldAdapter. It gets the same fixed default mesh
					// id as annotation frames, and the listener's arrowScaleFactor as its block
					// definition scale, read on each update.
					taggedFieldAdapter.setDefaultMeshID(33554432);
					taggedFieldAdapter.setBlockDefinitionScaleFactor(this.owner.listener.arrowScaleFactor);
					taggedFieldAdapter.updateSource();
				}

				public TaggedFieldSpecializer(BlockListener.TaggedFieldUpdateFunction owner)
				{
					this.owner = owner;
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
			}
		}
	}
}
