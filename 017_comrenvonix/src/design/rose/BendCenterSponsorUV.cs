using System;
using com.renvonix.rose;
using com.renvonix.geometry;


namespace com.renvonix.design.rose
{
	/// <summary>
	/// Converts BendCenterFigureUV objects to and from "BendCenterFigureUV" file records.
	/// </summary>
	public class BendCenterSponsorUV : ConversionSponsor
	{

		public BendCenterSponsorUV(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(BendCenterFigureUV)), "BendCenterFigureUV")
		{

		}

		///<summary>
		///  This method is used to export contents of the engine object to a RoseObject
		///  The RoseObject is then written out to a file. In this case, this method is quite
		///  trivial attribute setting
		///</summary>
		/// <param name="entity">the rose file entity used to hold the exported object's attributes
		/// </param>
		/// <param name="source">the original object (i.e., BendCenterFigureUV)
		/// </param>
		public override void exportObject(RoseObject entity, Object source)
		{
			BendCenterFigureUV castObject = (BendCenterFigureUV)source;

			entity.putObject(getExportObject(castObject.getCenterlineBundle()), "centerLineBundle");
			entity.putObject(getExportObject(castObject.getLocator()), "locator");
			// The paper scale is stored as a plain double, not as a referenced object.
			entity.putDouble(castObject.getPaperScale(), "paperScale");
		}
		/// <summary>
		/// This method is used to import the contents of a rose file into the 
		/// BendCenterFigureUV engine object. It functions similarly to the exportObject method
		/// calling the public methods within the engine object so that the engine object
		/// will be contain the information read in from the RoseObject
		/// </summary>
		/// <param name="entity">the rose file entity used to hold the exported objects attributes
		/// </param>
		///
		///<returns>an Object containing a BendCenterFigureUV
		///</returns>
		public override System.Object importObject(RoseObject entity)
		{
			CenterLineBundle bundle = (CenterLineBundle)getImportObject(entity.getObject("centerLineBundle"));
			LineUV locator = (LineUV)getImportObject(entity.getObject("locator"));
			double paperScale = entity.getDouble("paperScale");

			// Constructor order is locator, bundle, scale, which differs from the order the
			// attributes are written.
			return new BendCenterFigureUV(locator,bundle,paperScale);
		}
	}
}
