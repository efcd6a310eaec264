/*
 * Binds the mate design page's equation editing to two parameters of the page's mediator: one
 * decorator reads and writes the angle, and the other reads and writes the offset. Each decorator
 * passes the page and its editor arguments to the MateDesignEquationDecorator base. It also keeps
 * its own page reference so that getParameter and setParameterValue can reach the mediator.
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
public partial class MateDesignsPage : com.renvonix.ui.StandardPage
{
	[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
	public partial class AngleEquationDecorator : MateDesignsPage.MateDesignEquationDecorator
	{
		private MateDesignsPage _enclosing;
		public override IParameter getParameter()
{
			return this._enclosing.mediator.getAngle();
		}
		/// <summary>
		/// The value is handed to the mediator as is, with no conversion here.
		/// </summary>
		public override void  setParameterValue(Object value)
{
			this._enclosing.mediator.setAngle(value);
		}
		public AngleEquationDecorator(MateDesignsPage _enclosing, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor dummy0, com.renvonix.engineering.ui.MeasurementEdit dummy1) : base(_enclosing, dummy0, dummy1)
{
			this._enclosing = _enclosing;
		}
	}
	[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
	public partial class OffsetEquationDecorator : MateDesignsPage.MateDesignEquationDecorator
	{
		private MateDesignsPage _enclosing;
		public override IParameter getParameter()
{
			return this._enclosing.mediator.getOffset();
		}
		public override void  setParameterValue(Object value)
{
			this._enclosing.mediator.setOffset(value);
		}
		public OffsetEquationDecorator(MateDesignsPage _enclosing, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor dummy0, com.renvonix.engineering.ui.MeasurementEdit dummy1) : base(_enclosing, dummy0, dummy1)
{
			this._enclosing = _enclosing;
		}
	}
}
}
