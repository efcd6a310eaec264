using com.renvonix.rose;
namespace com.renvonix.design.rose.v2
{
	public sealed class DesignSketchSponsorV2:DesignSketchSponsor
	{
		public DesignSketchSponsorV2(STEPConverter converter):base(converter)
		{
		}
		
		/// <summary>
		/// Always false for this format version.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override bool adjustPlane()
		{
			// UV and plane are irretrievably linked at the
			// present time, so we will not actually adjust the plane. In other words, the .STP file will mean to
			// place all groups in their original planes, and not attempt to declare that we've fiddled with
			// their planes.
			return false;
		}
	}
}
