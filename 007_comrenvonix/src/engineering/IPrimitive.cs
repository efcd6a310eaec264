/*
 * Contract for a 2D primitive that is a block component, owns header properties and produces
 * planar figures. It finds the nearest reference point or axis to a UV point, exposes its full and
 * reference figures, and reports its id and driven and helper status.
 */
using com.ms.lang;
namespace com.renvonix.engineering
{
	using FigureUV = com.renvonix.geometry.FigureUV;
	using HashMap = com.fenvovio.jgl.HashMap;
	using IReferenceAxisUV = com.renvonix.constraint.IReferenceAxisUV;
	using IReferenceFigureUV = com.renvonix.constraint.IReferenceFigureUV;
	using IReferencePointUV = com.renvonix.constraint.IReferencePointUV;
	using PointUV = com.renvonix.geometry.PointUV;
	using Sequence = com.fenvovio.jgl.Sequence;
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("3;com/renvonix/engineering/IBlockComponent;com/renvonix/engineering/IHeaderPropertiesOwner;com/renvonix/engineering/IPlanarFigureProducer;")]
	public interface IPrimitive
		: IBlockComponent, IHeaderPropertiesOwner, IPlanarFigureProducer
	{
		/// <summary>
		/// Object form of ReferenceFigureTypeData.INSTANCE's PRIMARY_REF_FIGURE, read when the
		/// interface's statics initialise.
		/// </summary>
		public static readonly java.lang.Integer PRIMARY_REF_FIGURE = new java.lang.Integer(com.renvonix.geometry.ReferenceFigureTypeData.INSTANCE.PRIMARY_REF_FIGURE);
		IReferencePointUV findNearestReferencePoint(PointUV point);
		IReferencePointUV findNearestReferencePoint(PointUV point, PointUV pickedPoint);
		IReferenceAxisUV findNearestReferenceAxis(PointUV targetPoint);
		FigureUV getFullFigure();
		/// <summary>
		/// Redeclares IHeaderPropertiesOwner's getter with the same signature, so one
		/// implementation satisfies both.
		/// </summary>
		EntityHeaderProperties getHeaderProperties();
		int getID();
		IReferenceFigureUV getPrimaryReferenceFigure();
		Sequence getReferenceFigures();
		HashMap getReferenceFiguresData();
		IReferencePointUV getReferencePoint(PointUV point);
		bool isDriven();
		bool isHelper();
		void dump();
	}
}
