/*
 * Declares a dimension annotation subtype whose only constructor is private, so code outside this
 * class cannot create an instance.
 */
using java.io;
using java.util;
using com.renvonix.geometry;
using com.ms.vjsharp.lang;
using com.renvonix.parametrics;
using com.fenvovio.jgl;
using com.renvonix.utils;

namespace com.renvonix.engineering
{
	public class SymmetricToleranceAnnotation : DimensionAnnotation
	{
		private SymmetricToleranceAnnotation()
		{
		}
	}
}
