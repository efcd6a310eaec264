/*
 * Imports a redline holder: the annotation-holder base fetches the annotation from the entity, and
 * it is cast to Redline and wrapped in a new RedlineHolder.
 */
using System;
namespace com.renvonix.design.rose
{
	using com.renvonix.engineering;
	using com.renvonix.engineering.server;
	using com.renvonix.rose;

	public class RedlineHolderSponsor:AbstractAnnotationHolderSponsor
	{

		public RedlineHolderSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(RedlineHolder)), "RedlineHolder")
		{
		}

		public override System.Object importObject(RoseObject entity)
		{
			AbstractAnnotation abstractAnnotation = getAbstractAnnotation(entity);
			return new RedlineHolder((Redline)abstractAnnotation);
		}
	}
}
