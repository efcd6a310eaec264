/*
 * Route connectors for DesignEditor that turn an item picked in the design into an edit or view
 * action. The items handled are sketch-defining operations, dimensions, annotations, redlines,
 * section views, holes, chamfers, threads, booleans, surfaces, faces and contour flanges. Each
 * connector class holds a DesignEditor field and most hold a DesignContext; the constructors shown
 * set both, and execute(instance, argument) casts instance to the one type that connector handles.
 * Most treat argument as a java.lang.Boolean and act, or pass an edit flag, only when it equals
 * Boolean.TRUE. Editing either calls the context's editObject on the target, or loads a mediator
 * from the context with the operation and then creates a listener and shows a page.
 */
namespace com.renvonix.design.app
{
	using System;
	using com.ms.wfc.ui;
	using com.renvonix.design.ui;
	using com.renvonix.ui;
	using com.renvonix.ui.directX;
	using com.renvonix.design.client;
	using com.renvonix.engineering.client;
	using com.renvonix.engineering;
	using com.renvonix.collaboration.ui;
	using com.renvonix.design.client.SM;
	using com.renvonix.design.SM;
	using com.renvonix.design.app.SM;
	using System.Windows.Forms;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.fenvovio.jgl;

	public partial class DesignEditor : DesignBrowser, IDesignSceneOwner
	{
		public partial class PointEditingConnector : com.renvonix.utils.IRouteConnector
		{
			/// <summary>
			/// jgl BinaryFunction that makes a given point the current geometry of a sketch
			/// geometry mediator; the owning PointEditingConnector is kept but execute does not
			/// read it.
			/// </summary>
			[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
			[JavaFlags(32)]
			[InnerAttribute]
			public class SetCurrentPointFunction : BinaryFunction
			{
				[JavaFlags(32770)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private DesignEditor.PointEditingConnector owner;
				/// <summary>
				/// Argument order matters: the first argument is the point and the second the
				/// mediator. A mediator that is not a SketchGeometrySpecificationMediator, or a
				/// point that is not an IDesignAssociatedGeometry, fails the cast. The function
				/// yields no value, so it always returns null.
				/// </summary>
				public virtual object execute(object point, object mediator)
				{
					((SketchGeometrySpecificationMediator) mediator).setCurrentGeometry((IDesignAssociatedGeometry)point);
					return null;
				}
				public SetCurrentPointFunction(DesignEditor.PointEditingConnector b)
					:  base()
				{
					this.owner = b;
					// The owner is assigned before the check, but a null b throws
					// java.lang.NullPointerException, so no instance with a null owner is ever
					// returned.
					if (b == null)
						throw new java.lang.NullPointerException();
				}
				[JavaFlags(4227073)]
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
				[JavaFlags(4227077)]
				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				public virtual object MemberwiseClone()
				{
					// ObjectImpl.clone runs first and may throw CloneNotSupportedException, as the
					// attribute declares. Only if it returns does base.MemberwiseClone make the
					// shallow copy, so the copy shares owner with the original.
					ObjectImpl.clone(this);
					return  base.MemberwiseClone();
				}
			}
		}
		/// <summary>
		/// Opens the sketch defined by an IDefineSketchOperation in the editor when the route asks
		/// for editing.
		/// </summary>
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class DefineSketchEditingConnector : com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignEditor editor;
			/// <summary>
			/// instance must be an IDefineSketchOperation. Only Boolean.TRUE triggers the edit;
			/// Boolean.FALSE, null or any non-Boolean argument makes this a no-op. The sketch is
			/// always opened with the edit flag set to true.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				if (java.lang.Boolean.TRUE.Equals(argument))
				{
					((EngineeringContext) this.context).editObject(((IDefineSketchOperation) instance).getDefinedSketch(), true);
				}
			}
			/// <summary>
			/// Only the editor is null-checked; c is stored as given. Every execute that casts
			/// context to EngineeringContext therefore needs a non-null context whose runtime type
			/// is also an EngineeringContext.
			/// </summary>
			public DefineSketchEditingConnector(DesignEditor b, com.renvonix.design.client.DesignContext c)
				:  base()
			{
				this.editor = b;
				if (b == null)
					throw new java.lang.NullPointerException();
				this.context = c;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return  base.MemberwiseClone();
			}
			/// <summary>
			/// Readonly, so the context is fixed for the connector's lifetime once the constructor
			/// sets it.
			/// </summary>
			[JavaFlags(16)]
			public readonly com.renvonix.design.client.DesignContext context;
		}
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class DefineSketchXYZEditingConnector : com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignEditor editor;
			/// <summary>
			/// Same flow as DefineSketchEditingConnector, except that instance must be an
			/// IDefineSketchXYZOperation and its defined XYZ sketch is the object edited.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				if (java.lang.Boolean.TRUE.Equals(argument))
				{
					((EngineeringContext) this.context).editObject(((IDefineSketchXYZOperation) instance).getDefinedSketchXYZ(), true);
				}
			}
			public DefineSketchXYZEditingConnector(DesignEditor b, com.renvonix.design.client.DesignContext c)
				:  base()
			{
				this.editor = b;
				if (b == null)
					throw new java.lang.NullPointerException();
				this.context = c;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return  base.MemberwiseClone();
			}
			[JavaFlags(16)]
			public readonly com.renvonix.design.client.DesignContext context;
		}
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class DesignDimensionEditingConnector : com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignEditor editor;
			/// <summary>
			/// Unlike the sketch connectors, this always edits; argument only becomes the edit
			/// flag, true when it equals Boolean.TRUE and false for FALSE, null or anything else.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				// The dimension itself is not edited. The current design is asked which object the
				// IDesignDimension comes from, and that source object is what editObject receives.
				object definingOperation = context.getCurrentDesign().getDesign().findDimensionSource((IDesignDimension) instance);
				((EngineeringContext) this.context).editObject(definingOperation, java.lang.Boolean.TRUE.Equals(argument));
			}
			public DesignDimensionEditingConnector(DesignEditor b, com.renvonix.design.client.DesignContext c)
				:  base()
			{
				this.editor = b;
				if (b == null)
					throw new java.lang.NullPointerException();
				this.context = c;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return  base.MemberwiseClone();
			}
			[JavaFlags(16)]
			public readonly com.renvonix.design.client.DesignContext context;
		}
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class AnnotationHolderEditingConnector : com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignEditor editor;
			/// <summary>
			/// argument is ignored here. The annotation taken from the IAnnotationHolder is always
			/// edited with the flag true.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				com.renvonix.engineering.Annotation annotation = ((IAnnotationHolder) instance).getAnnotation();
				((EngineeringContext) this.context).editObject(annotation, true);
			}
			public AnnotationHolderEditingConnector(DesignEditor b, com.renvonix.design.client.DesignContext c)
				:  base()
			{
				this.editor = b;
				if (b == null)
					throw new java.lang.NullPointerException();
				this.context = c;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return  base.MemberwiseClone();
			}
			[JavaFlags(16)]
			public readonly com.renvonix.design.client.DesignContext context;
		}
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class RedlineHolderViewingConnector : com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignEditor editor;
			/// <summary>
			/// Viewing only: argument is ignored and nothing is edited. The active canvas of the
			/// active scene viewer takes the redline's orientation as its scene transform.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				Redline redline = ((IRedlineHolder) instance).getRedline();
				com.renvonix.ui.directX.GeometryCanvas gc = editor.getActiveSceneViewer().getActiveCanvas();
				gc.setSceneTransform(redline.getOrientation());
				// Invalidating after the transform change makes the canvas redraw with the new
				// orientation.
				gc.invalidate();
			}
			public RedlineHolderViewingConnector(DesignEditor b)
				:  base()
			{
				this.editor = b;
				if (b == null)
					throw new java.lang.NullPointerException();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return  base.MemberwiseClone();
			}
		}
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class SectionViewViewingConnector : com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignEditor editor;
			/// <summary>
			/// Shows the section view in 3D. Without a collaboration context the view is always
			/// activated; in a collaborative session only the baton holder activates it, and any
			/// other participant gets a no-op.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				com.renvonix.net.collaboration.CollaborationContext cc = editor.getCollaborationContext();
				if (cc == null || cc.isBatonHolder())
				{
						editor.activate3DSectionView((DesignSectionView)instance);
				}
			}
			public SectionViewViewingConnector(DesignEditor b)
				:  base()
			{
				this.editor = b;
				if (b == null)
					throw new java.lang.NullPointerException();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return  base.MemberwiseClone();
			}
		}
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class SectionViewEditingConnector : com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignEditor editor;
			/// <summary>
			/// Unlike most connectors here, argument is cast straight to java.lang.Boolean and
			/// unboxed, so it must be a non-null Boolean. True opens the sectioning page for dsv;
			/// false activates the 3D section view instead, as SectionViewViewingConnector does.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				DesignSectionView dsv = (DesignSectionView) instance;
				if (((java.lang.Boolean)argument).booleanValue())
				{
					// The mediator gets dsv first; the listener and the page are created only
					// after that.
					this.context.getSectioningMediator().setDesignSectionView(dsv);
					// The new SectioningListener is built on the active scene viewer and no
					// reference to it is kept in this method.
					new SectioningListener(editor.getActiveSceneViewer());
					new SectioningPage(editor).showPage();
				}
				else
				{
					editor.activate3DSectionView(dsv);
				}
			}
			public SectionViewEditingConnector(DesignEditor b, com.renvonix.design.client.DesignContext c)
				:  base()
			{
				this.editor = b;
				if (b == null)
					throw new java.lang.NullPointerException();
				this.context = c;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return  base.MemberwiseClone();
			}
			[JavaFlags(16)]
			public readonly com.renvonix.design.client.DesignContext context;
		}
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class HoleEditingConnector : com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignEditor editor;
			/// <summary>
			/// Acts only on Boolean.TRUE. The order is fixed: the hole mediator receives the
			/// operation, then the editor builds a hole listener, and only then is the page shown.
			/// instance must be an IDesignOperation.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				if (java.lang.Boolean.TRUE.Equals(argument))
				{
                    this.context.getHoleMediator().setCurrentOperation((IDesignOperation)instance);
					editor.createHoleListener(true);
					// The false passed here is the same second constructor argument that the other
					// connectors pass to their pages.
					new HolePage(editor, false).showPage();
				}
			}
			public HoleEditingConnector(DesignEditor b, com.renvonix.design.client.DesignContext c)
				:  base()
			{
				this.editor = b;
				if (b == null)
					throw new java.lang.NullPointerException();
				this.context = c;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return  base.MemberwiseClone();
			}
			[JavaFlags(16)]
			public readonly com.renvonix.design.client.DesignContext context;
		}
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class ChamferDDEditingConnector : com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignEditor editor;
			/// <summary>
			/// Acts only on Boolean.TRUE. The operation goes to the context's ChamferDD mediator
			/// before a ChamferListener is built on editor.activeViewer and the page is shown.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				if (java.lang.Boolean.TRUE.Equals(argument))
				{
					IChamferDDOperation iOp = (IChamferDDOperation) instance;
                    this.context.getChamferDDMediator().setCurrentOperation(iOp);
					new ChamferListener(editor.activeViewer);
					// ChamferDDPage is also used by CornerChamferEditingConnector; this connector
					// passes false, that one passes true.
					new ChamferDDPage(editor, false).showPage();
				}
			}
			public ChamferDDEditingConnector(DesignEditor b, com.renvonix.design.client.DesignContext c)
				:  base()
			{
				this.editor = b;
				if (b == null)
					throw new java.lang.NullPointerException();
				this.context = c;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return  base.MemberwiseClone();
			}
			[JavaFlags(16)]
			public readonly com.renvonix.design.client.DesignContext context;
		}
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class ExternalCosmeticThreadEditingConnector : com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignEditor editor;
			/// <summary>
			/// Same sequence as the chamfer connector, on Boolean.TRUE only. The external cosmetic
			/// thread mediator takes the IExternalCosmeticThreadOperation, then its listener is
			/// built on the active viewer and its page is shown.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				if (java.lang.Boolean.TRUE.Equals(argument))
				{
					IExternalCosmeticThreadOperation iOp = (IExternalCosmeticThreadOperation) instance;
                    this.context.getExternalCosmeticThreadMediator().setCurrentOperation(iOp);
					new ExternalCosmeticThreadListener(editor.activeViewer);
					new ExternalCosmeticThreadPage(editor).showPage();
				}
			}
			public ExternalCosmeticThreadEditingConnector(DesignEditor b, com.renvonix.design.client.DesignContext c)
				:  base()
			{
				this.editor = b;
				if (b == null)
					throw new java.lang.NullPointerException();
				this.context = c;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return  base.MemberwiseClone();
			}
			[JavaFlags(16)]
			public readonly com.renvonix.design.client.DesignContext context;
		}
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class CornerChamferEditingConnector : com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignEditor editor;
			/// <summary>
			/// Acts only on Boolean.TRUE. The corner chamfer mediator and CornerChamferListener are
			/// used, but the page is the shared ChamferDDPage with true as its second argument.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				if (java.lang.Boolean.TRUE.Equals(argument))
				{
					ICornerChamferOperation iOp = (ICornerChamferOperation)instance;
                    this.context.getCornerChamferMediator().setCurrentOperation(iOp);
					new CornerChamferListener(editor.activeViewer);
					new ChamferDDPage(editor, true).showPage();
				}
			}
			public CornerChamferEditingConnector(DesignEditor b, com.renvonix.design.client.DesignContext c)
				:  base()
			{
				this.editor = b;
				if (b == null)
					throw new java.lang.NullPointerException();
				this.context = c;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return  base.MemberwiseClone();
			}
			[JavaFlags(16)]
			public readonly com.renvonix.design.client.DesignContext context;
		}
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class DesignBooleanEditingConnector : com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignEditor editor;
			/// <summary>
			/// Loads the boolean mediator from the operation and then hands editing to a
			/// DesignBooleanEditorHelper that works in a dedicated assembly session. Nothing
			/// happens unless argument equals Boolean.TRUE.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				if (java.lang.Boolean.TRUE.Equals(argument))
				{
					IDesignBooleanOperation iOp = (IDesignBooleanOperation) instance;
					// A null instance casts to null and skips this block. It still reaches the
					// reset below, so the mediator's workspace ends up null either way.
					if (iOp != null)
					{
						// The mediator takes the assembly workspace, the state name and the
						// operator from iOp before the helper is built, so the helper, which takes
						// this same mediator, is created after they are set.
						this.context.getDesignBooleanMediator().setAssemblyWorkspace(iOp.getAssemblyWorkspace());
						this.context.getDesignBooleanMediator().setName(iOp.getState().getName());
                        this.context.getDesignBooleanMediator().setOperator(iOp.getOperator());
                        // The current session's state is unapplied before the dedicated assembly
                        // session is entered.
                        this.context.getCurrentSession().unApplyCurrentState();

						IDesignBooleanEditorHelper eHelper = new DesignBooleanEditorHelper(editor, context.getDesignBooleanMediator());
						eHelper.setOperation(iOp);
						// The helper receives the operation first, then opens the dedicated
						// assembly session.
						eHelper.editDedicatedAssemblySession();
					}
					// Runs after editDedicatedAssemblySession returns, so the workspace reference
					// set above does not stay in the mediator after this call.
					context.getDesignBooleanMediator().setAssemblyWorkspace(null);
				}
			}
			public DesignBooleanEditingConnector(DesignEditor b, com.renvonix.design.client.DesignContext c)
				:  base()
			{
				this.editor = b;
				if (b == null)
					throw new java.lang.NullPointerException();
				this.context = c;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return  base.MemberwiseClone();
			}
			[JavaFlags(16)]
			public readonly com.renvonix.design.client.DesignContext context;
		}
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class SurfaceInstanceEditingConnector : com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignEditor editor;
			/// <summary>
			/// Edits the design surface behind a SurfaceInstance rather than the instance itself.
			/// The edit flag is true only when argument equals Boolean.TRUE.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				IDesignSurface dSurface = ((SurfaceInstance) instance).getDesignSurface();
				((EngineeringContext) this.context).editObject(dSurface, java.lang.Boolean.TRUE.Equals(argument));
			}
			public SurfaceInstanceEditingConnector(DesignEditor b, com.renvonix.design.client.DesignContext c)
				:  base()
			{
				this.editor = b;
				if (b == null)
					throw new java.lang.NullPointerException();
				this.context = c;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return  base.MemberwiseClone();
			}
			[JavaFlags(16)]
			public readonly com.renvonix.design.client.DesignContext context;
		}
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class SurfaceEditingConnector : com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignEditor editor;
			/// <summary>
			/// Edits the operation that produced a design surface. Its state is first selected and,
			/// if needed, made the current session state, so that editObject works on a state that
			/// is selected and current.
			/// </summary>
			public virtual void execute(object instance, object argument)	
			{
				IDesignSurface content = (IDesignSurface)instance;
				// The current design resolves the state that owns this surface, and that state's
				// operation is what gets edited below.
				IDesignState state = context.getCurrentDesign().getDesign().findDesignSurfaceState(content);
				((EngineeringContext) this.context).select(state);
				// setCurrentState is called only when the state is not already current, which
				// avoids a redundant switch.
				if (!state.isCurrent())
				{
                    this.context.getCurrentSession().setCurrentState(state);
				}
				((EngineeringContext) this.context).editObject(state.getOperation(), java.lang.Boolean.TRUE.Equals(argument));
			}
			public SurfaceEditingConnector(DesignEditor b, com.renvonix.design.client.DesignContext c)
				:  base()
			{
				this.editor = b;
				if (b == null)
					throw new java.lang.NullPointerException();
				this.context = c;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return  base.MemberwiseClone();
			}
			[JavaFlags(16)]
			public readonly com.renvonix.design.client.DesignContext context;
		}
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class FaceInstanceEditingConnector : com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignEditor editor;
			/// <summary>
			/// Opens the state that produced a face, or the first sketch of its operation. For
			/// example, a face from a topology operation with one sketch that is not a hole opens
			/// that sketch with the flag true. A hole operation, or one with no sketches, opens the
			/// state itself with the argument's flag.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				FaceInstance face = (FaceInstance) instance;
				IDesignState state = context.getCurrentDesign().getDesign().getStateForID(face.getStateID());
				// A child state is replaced by its parent, one level only, so the operation read
				// next belongs to the parent.
				if (state.isChildState())
				{
					state = state.getParent();
				}
				IDesignOperation operation = state.getOperation();
				((EngineeringContext)this.context).clearSelection();
				if (operation is ITopologyOperation)
				{
					Sequence sketches = ((ITopologyOperation) operation).getSketches();
					// Hole operations always take the state branch, even when they have sketches.
					if (sketches.isEmpty() || ( operation is IHoleOperation))
					{
						((EngineeringContext) this.context).editObject(state, java.lang.Boolean.TRUE.Equals(argument));
					}
					else
					{
						((EngineeringContext) this.context).editObject(sketches.front(), true);
					}
				}
			}
			public FaceInstanceEditingConnector(DesignEditor b, com.renvonix.design.client.DesignContext c)
				:  base()
			{
				this.editor = b;
				if (b == null)
					throw new java.lang.NullPointerException();
				this.context = c;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return  base.MemberwiseClone();
			}
			[JavaFlags(16)]
			public readonly com.renvonix.design.client.DesignContext context;
		}
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public partial class ContourFlangeEditingConnector : com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignEditor editor;
			[JavaFlags(16)]
			public readonly com.renvonix.design.client.DesignContext context;
			/// <summary>
			/// Here argument does double duty. If it is an IFlangeOperation, it is the child flange
			/// whose override is edited, and editing is forced with Boolean.TRUE. Otherwise
			/// argument is passed unchanged to an OperationConnector built on the contour flange
			/// mediator.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				if (argument is IFlangeOperation)
				{
					ContourChildFlangeOverrideMediator cMediator = this.context.getContourChildFlangeOverrideMediator();
					// The child flange is stored in the override mediator before the
					// OperationConnector is built on that same mediator.
					cMediator.setCurrentChildFlangeOperationForEdit((IFlangeOperation)argument);
					// OperationConnector is given the editor, the mediator, and the page and
					// listener classes to use for this edit.
					OperationConnector cFlangeRouter = new OperationConnector(editor, cMediator, java.lang.Class.FromType(typeof(OverrideContourFlangePage)), java.lang.Class.FromType(typeof(ContourChildFlangeOverrideListener)));
					cFlangeRouter.execute(instance, java.lang.Boolean.TRUE);
				}
				else
				{
					// Normal contour flange path: the same OperationConnector pattern, but with
					// the plain contour flange mediator, page and listener.
					OperationConnector flangeRouter = new OperationConnector(editor, this.context.getContourFlangeMediator(), java.lang.Class.FromType(typeof(com.renvonix.design.app.SM.ContourFlangePage)), java.lang.Class.FromType(typeof(com.renvonix.design.app.SM.ContourFlangeListener)));
					flangeRouter.execute(instance, argument);
				}
			}
		}
	}
}
