/*
 * Text primitive whose angle, character height and line spacing are exposed as parameter objects,
 * alongside its text figure and location point.
 */
using com.ms.lang;
namespace com.renvonix.engineering
{
	using IAngleParameter = com.renvonix.parametrics.IAngleParameter;
	using IDoubleParameter = com.renvonix.parametrics.IDoubleParameter;
	using PointUV = com.renvonix.geometry.PointUV;
	using TextFigureUV = com.renvonix.geometry.TextFigureUV;
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IBlockParameterOwningPrimitive;")]
	public interface ITextPrimitive
		: IBlockParameterOwningPrimitive
	{
		IAngleParameter getTextAngleParam();
		IDoubleParameter getCharHeightParam();
		IDoubleParameter getLineSpacingParam();
		TextFigureUV getTextFigure();
		PointUV getTextLocationPoint();
	}
}
