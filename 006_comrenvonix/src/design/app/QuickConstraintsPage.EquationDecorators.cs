/*
 * Gives the quick constraints page a pair of equation decorators, each tied to one parameter of
 * this page's mediator: the angle or the offset. getParameter returns the mediator's current
 * parameter, and setParameterValue writes a new value back through the mediator.
 */
namespace com.renvonix.design.app
{
using System;


using com.renvonix.engineering.client;
using com.renvonix.parametrics;
using com.renvonix.utils;
using com.ms.vjsharp.util;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
public partial class QuickConstraintsPage : com.renvonix.ui.StandardPage
{
	[com.ms.vjsharp.cor.JavaFlags(32), com.ms.vjsharp.cor.InnerAttribute]
	public partial class AngleEquationDecorator : QuickConstraintsPage.MateDesignEquationDecorator
	{
		/// <summary>
		/// Kept alongside the base because the overrides below use it to reach the page's mediator.
		/// </summary>
		private QuickConstraintsPage _enclosing;
		public override IParameter getParameter()
{
			return this._enclosing.mediator.getAngle();
		}
		public override void  setParameterValue(Object value)
{
			this._enclosing.mediator.setAngle(value);
		}
		public AngleEquationDecorator(QuickConstraintsPage _enclosing, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor dummy0, com.renvonix.engineering.ui.MeasurementEdit dummy1) : base(_enclosing, dummy0, dummy1)
{
			this._enclosing = _enclosing;
		}
	}
	[com.ms.vjsharp.cor.JavaFlags(32), com.ms.vjsharp.cor.InnerAttribute]
	public partial class OffsetEquationDecorator : QuickConstraintsPage.MateDesignEquationDecorator
	{
		private QuickConstraintsPage _enclosing;
		public override IParameter getParameter()
{
			return this._enclosing.mediator.getOffset();
		}
		/// <summary>
		/// Nothing is converted here; the raw value goes straight to setOffset.
		/// </summary>
		public override void  setParameterValue(Object value)
{
			this._enclosing.mediator.setOffset(value);
		}
		public OffsetEquationDecorator(QuickConstraintsPage _enclosing, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor dummy0, com.renvonix.engineering.ui.MeasurementEdit dummy1) : base(_enclosing, dummy0, dummy1)
{
			this._enclosing = _enclosing;
		}
	}
}
}
