/*
 * Converts ACIS surface adapters to and from STEP entities in one of two forms, chosen by a
 * per-sponsor flag. By default the surface bytes are Base64-encoded into "encodedSurfaceHandle".
 * After setExportMode is called, STEP surface geometry is written into "surfaceHandle" instead.
 * The flag starts false and nothing here sets it back, so the chosen mode lasts for the life of
 * the sponsor.
 */
namespace com.renvonix.design.rose {
	public class ACISSurfaceAdapterSponsor : com.renvonix.rose.ConversionSponsor {
		
		private bool exportSurfaceAsStep;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ACISSurfaceAdapterSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, java.lang.Class.FromType(typeof(com.renvonix.acis.ACISSurfaceAdapter)), "ACISSurfaceAdapter") {
			exportSurfaceAsStep = false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
			com.renvonix.acis.ACISSurfaceAdapter surfaceAdapter = ((com.renvonix.acis.ACISSurfaceAdapter)(source));
			if (exportSurfaceAsStep) {
				com.renvonix.rose.RoseObject stepSurface = com.renvonix.rose.RoseAcisBodyTranslator.surfaceToStep(entity, surfaceAdapter);
				entity.putObject(stepSurface, "surfaceHandle");
			}
			else {
				sbyte[] surfaceBytes = surfaceAdapter.getAsBytes();
				string encodedSurface = com.renvonix.utils.Base64.encode(surfaceBytes);
				entity.putString(encodedSurface, "encodedSurfaceHandle");
			}
		}
		
		/// <summary>
		/// Reads back the native form (the Base64 surface bytes); the STEP form is only written for
		/// other programs, and gives null here.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override object importObject(com.renvonix.rose.RoseObject entity) {
			string encodedSurface = entity.getString("encodedSurfaceHandle");
			if (encodedSurface == null || encodedSurface.Length == 0) {
				return null;
			}
			// Decoding returns the bytes that getAsBytes produced on export, and newInstance
			// rebuilds the adapter from them.
			return com.renvonix.acis.ACISSurfaceAdapter.newInstance(com.renvonix.utils.Base64.decode(encodedSurface));
		}
		
		public virtual void setExportMode() {
			exportSurfaceAsStep = true;
		}
	}
}
