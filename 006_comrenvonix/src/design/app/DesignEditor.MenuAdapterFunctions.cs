/*
 * Supplies UnaryFunction objects that each turn one argument, passed through genCastToString, into
 * a new menu adapter bound to the enclosing DesignEditor. Each factory keeps only the editor it
 * was constructed with and creates a fresh adapter on every execute call, so nothing is cached
 * between calls. Four factories yield SelectionTextMenuAdapter, SuppressMenuAdapterFactory yields
 * SuppressMenuAdapter, and LoadedAddOnsMenuAdapterFactory yields its nested PartAddOnMenuAdapter,
 * which lists only add-ons whose showInPart is true. ContourFlangeEditingConnector here only holds
 * its editor and DesignContext.
 */
using com.renvonix.addon;
using com.renvonix.addon.app;
using com.renvonix.addon.client;
using com.renvonix.client;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using System.ComponentModel;
using com.renvonix.net;
using com.renvonix.ui;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.io;
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using Application = com.ms.wfc.app.Application;
using Control = com.ms.wfc.ui.Control;
using Cursor = com.ms.wfc.ui.Cursor;
using Form = com.ms.wfc.ui.Form;
using Point = com.ms.wfc.ui.Point;
using Rectangle = com.ms.wfc.ui.Rectangle;

namespace com.renvonix.design.app
{
		public partial class DesignEditor : DesignBrowser, IDesignSceneOwner
		{
				public partial class ContourFlangeEditingConnector : IRouteConnector
				{
						/// <summary>
						/// Stores the owning editor and the given context by reference. The editor
						/// field is assigned before the null branch, so it holds whatever was
						/// passed.
						/// </summary>
						public ContourFlangeEditingConnector(DesignEditor outer, DesignContext context)
						{
								this.editor = outer;
								if (outer == null) {
										ObjectImpl.getClass(outer);
								}

								this.context = context;
						}

						/// <summary>
						/// The value from ObjectImpl.clone is discarded. The returned copy is the
						/// shallow one from base.MemberwiseClone, so the clone refers to the same
						/// editor and context objects as the original.
						/// </summary>
						[JavaThrownExceptions(new object[] {"1;java/lang/CloneNotSupportedException;"}), JavaFlags(4227077)]
						public virtual object MemberwiseClone()
						{
								ObjectImpl.clone(this);
								return base.MemberwiseClone();
						}

						/// <summary>
						/// The text comes from ObjectImpl.jloToString applied to this instance, not
						/// from the editor or context fields.
						/// </summary>
						[JavaFlags(4227073)]
						public override string ToString()
						{
								return ObjectImpl.jloToString(this);
						}
				}

				/// <summary>
				/// Turns a menu text into a SelectionTextMenuAdapter tied to this editor; HideSelectionMenuAdapterFactory,
				/// EditPartsSubassemMenuAdapterFactory and ViewSelectionMenuAdapterFactory do exactly the same and differ only in type.
				/// </summary>
				[JavaInterfaces(new object[] {"1;com/fenvovio/jgl/UnaryFunction;"}), JavaFlags(32), InnerAttribute]
				public class ModifySelectionMenuAdapterFactory : UnaryFunction
				{
						// Set only by the constructor and handed to every adapter this factory
						// creates. It is never reassigned later.
						[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
						private DesignEditor editor;

						// Builds a new adapter on every call, so two calls with the same text give
						// two distinct adapters sharing one editor. The argument goes through
						// genCastToString before it becomes the adapter's text.
						public virtual object execute(object argument)
						{
								return new DesignEditor.SelectionTextMenuAdapter(this.editor, __n214b0f1c28eed475ce67c68b.genCastToString(argument));
						}

						public ModifySelectionMenuAdapterFactory(DesignEditor outer)
						{
								this.editor = outer;
								if (outer == null) {
										ObjectImpl.getClass(outer);
								}
						}

						// The shallow copy shares the editor reference, so adapters made by the
						// clone are bound to the same editor as those made by the original.
						[JavaThrownExceptions(new object[] {"1;java/lang/CloneNotSupportedException;"}), JavaFlags(4227077)]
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

				[JavaInterfaces(new object[] {"1;com/fenvovio/jgl/UnaryFunction;"}), JavaFlags(32), InnerAttribute]
				public class HideSelectionMenuAdapterFactory : UnaryFunction
				{
						[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
						private DesignEditor editor;

						public virtual object execute(object argument)
						{
								return new DesignEditor.SelectionTextMenuAdapter(this.editor, __n214b0f1c28eed475ce67c68b.genCastToString(argument));
						}

						public HideSelectionMenuAdapterFactory(DesignEditor outer)
						{
								this.editor = outer;
								if (outer == null) {
										ObjectImpl.getClass(outer);
								}
						}

						[JavaThrownExceptions(new object[] {"1;java/lang/CloneNotSupportedException;"}), JavaFlags(4227077)]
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

				[JavaInterfaces(new object[] {"1;com/fenvovio/jgl/UnaryFunction;"}), JavaFlags(32), InnerAttribute]
				public class EditPartsSubassemMenuAdapterFactory : UnaryFunction
				{
						[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
						private DesignEditor editor;

						public virtual object execute(object argument)
						{
								return new DesignEditor.SelectionTextMenuAdapter(this.editor, __n214b0f1c28eed475ce67c68b.genCastToString(argument));
						}

						public EditPartsSubassemMenuAdapterFactory(DesignEditor outer)
						{
								this.editor = outer;
								if (outer == null) {
										ObjectImpl.getClass(outer);
								}
						}

						[JavaThrownExceptions(new object[] {"1;java/lang/CloneNotSupportedException;"}), JavaFlags(4227077)]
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

				[JavaInterfaces(new object[] {"1;com/fenvovio/jgl/UnaryFunction;"}), JavaFlags(32), InnerAttribute]
				public class ViewSelectionMenuAdapterFactory : UnaryFunction
				{
						[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
						private DesignEditor editor;

						public virtual object execute(object argument)
						{
								return new DesignEditor.SelectionTextMenuAdapter(this.editor, __n214b0f1c28eed475ce67c68b.genCastToString(argument));
						}

						// As in the sibling factories, the editor is stored before the null check,
						// and every later execute call uses that stored reference.
						public ViewSelectionMenuAdapterFactory(DesignEditor outer)
						{
								this.editor = outer;
								if (outer == null) {
										ObjectImpl.getClass(outer);
								}
						}

						[JavaThrownExceptions(new object[] {"1;java/lang/CloneNotSupportedException;"}), JavaFlags(4227077)]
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
				/// Same shape as the selection factories, but execute builds a SuppressMenuAdapter
				/// instead of a SelectionTextMenuAdapter. Menus built from this factory therefore
				/// get that adapter's behaviour.
				/// </summary>
				[JavaInterfaces(new object[] {"1;com/fenvovio/jgl/UnaryFunction;"}), JavaFlags(32), InnerAttribute]
				public class SuppressMenuAdapterFactory : UnaryFunction
				{
						[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
						private DesignEditor editor;

						public virtual object execute(object argument)
						{
								return new DesignEditor.SuppressMenuAdapter(this.editor, __n214b0f1c28eed475ce67c68b.genCastToString(argument));
						}

						public SuppressMenuAdapterFactory(DesignEditor outer)
						{
								this.editor = outer;
								if (outer == null) {
										ObjectImpl.getClass(outer);
								}
						}

						[JavaThrownExceptions(new object[] {"1;java/lang/CloneNotSupportedException;"}), JavaFlags(4227077)]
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
				/// Produces PartAddOnMenuAdapter instances. Each one receives this factory as its
				/// owner, the editor as its browser, and the editor's context.
				/// </summary>
				[JavaInterfaces(new object[] {"1;com/fenvovio/jgl/UnaryFunction;"}), JavaFlags(32), InnerAttribute]
				public class LoadedAddOnsMenuAdapterFactory : UnaryFunction
				{
						[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
						private DesignEditor editor;

						public virtual object execute(object argument)
						{
								// getContext is called on each execute, so every adapter gets the
								// context the editor reports when the adapter is created, not one
								// captured when the factory was built.
								return new DesignEditor.LoadedAddOnsMenuAdapterFactory.PartAddOnMenuAdapter(this, this.editor, this.editor.getContext(), __n214b0f1c28eed475ce67c68b.genCastToString(argument));
						}

						public LoadedAddOnsMenuAdapterFactory(DesignEditor outer)
						{
								this.editor = outer;
								if (outer == null) {
										ObjectImpl.getClass(outer);
								}
						}

						[JavaThrownExceptions(new object[] {"1;java/lang/CloneNotSupportedException;"}), JavaFlags(4227077)]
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

						// Differs from its LoadedAddOnMenuAdapter base in the add-on filter below
						// and in the reference it keeps to its creating factory.
						[JavaFlags(32), InnerAttribute]
						public class PartAddOnMenuAdapter : LoadedAddOnMenuAdapter
						{
								[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
								private DesignEditor.LoadedAddOnsMenuAdapterFactory owner;

								/// <summary>
								/// An add-on is shown only when its own showInPart returns true.
								/// The text and context passed to the constructor play no part in
								/// this decision.
								/// </summary>
								[JavaFlags(4)]
								public override bool mustShowAddOn(AddOn addOn)
								{
										return addOn.showInPart();
								}

								/// <summary>
								/// Browser, context and text go straight to the base constructor,
								/// which runs before owner is stored.
								/// </summary>
								public PartAddOnMenuAdapter(DesignEditor.LoadedAddOnsMenuAdapterFactory outer, StandardBrowser browser, EngineeringContext context, string text) : base(browser, context, text)
								{
										this.owner = outer;
										if (outer == null) {
												ObjectImpl.getClass(outer);
										}
								}
						}
				}
		}
}
