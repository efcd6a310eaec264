/*
 * Declares the same two methods as IReferenceDependent, except that addDependenceToReference takes
 * an XYZ reference figure instead of a UV one.
 */
using System;

using com.renvonix.constraint;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
    [com.ms.vjsharp.cor.JavaInterface("com/renvonix/design/rose/IReferenceDependentXYZ")]
	public interface IReferenceDependentXYZ
	{
		void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent);
		void addDependenceToReference(Object dependent, RoseObject referenceDependent, IReferenceFigureXYZ @ref);
	}
}
