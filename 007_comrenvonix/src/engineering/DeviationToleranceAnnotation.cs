using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
		#region Summary
    /// <summary>
    /// DeviationToleranceAnnotation is an object that can be added to
    /// a projection view and contains information about an annotation.
	  /// </summary>
		#endregion

    public abstract class DeviationToleranceAnnotation : DimensionAnnotation
    {
			[JavaFlags(4)]
			public DeviationToleranceAnnotation() : base()
        {
        }
    }

}
