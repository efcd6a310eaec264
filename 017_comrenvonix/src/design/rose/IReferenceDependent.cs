/*
 * Declares an interface, mapped to a Java interface name by its attribute, for objects that export
 * a dependent index and record dependence on a UV reference figure.
 */
using System;

using com.renvonix.constraint;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
    [com.ms.vjsharp.cor.JavaInterface("com/renvonix/design/rose/IReferenceDependent")]
	public interface IReferenceDependent
	{
		void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent);
		void addDependenceToReference(Object dependent, RoseObject referenceDependent, IReferenceFigureUV @ref);
	}
}
