/*
 * Annotation constants: -1 for not defined, 0 for degrees-of-freedom status, and 2.0 for leader
 * distance.
 */
using com.ms.lang;
namespace com.renvonix.engineering
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IPropertyAnnotation
	{
		public const int NOT_DEFINED = -1;
		public const int DEGREES_OF_FREEDOM_STATUS = 0;
		public const double ANNOTATION_DIST_FROM_LEADER = 2.0D;
	}
}
