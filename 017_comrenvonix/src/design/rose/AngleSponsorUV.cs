/*
 * Stores an AngleUV as its radians and rebuilds it from them on import, snapping values that lie
 * very close to a full positive or negative turn.
 */
namespace com.renvonix.design.rose {
	public sealed class AngleSponsorUV : com.renvonix.rose.ConversionSponsor {
		
		private const double TOLERANCE = 1E-08;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public AngleSponsorUV(com.renvonix.rose.STEPConverter converter) : 
				base(converter, java.lang.Class.FromType(typeof(com.renvonix.geometry.AngleUV)), "AngleUV") {
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
			com.renvonix.geometry.AngleUV angle = ((com.renvonix.geometry.AngleUV)(source));
			entity.putDouble(angle.getRadians(), "radians");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override object importObject(com.renvonix.rose.RoseObject entity) {
			double radians = entity.getDouble("radians");
			double twoPi = com.renvonix.geometry.AngleUV.TWO_PI.getRadians();
			// A value within TOLERANCE of twoPi or -twoPi becomes exactly that value. For example,
			// twoPi + 5E-09 becomes twoPi, while twoPi + 2E-08 is kept as it is. The bounds are
			// open, so a value exactly TOLERANCE away is not snapped.
			if (((radians < ((twoPi + TOLERANCE)))
						&& (radians > ((twoPi - TOLERANCE))))) {
				radians = twoPi;
			}
			else {
				if (((radians > ((-TOLERANCE - twoPi)))
							&& (radians < ((-twoPi + TOLERANCE))))) {
					radians = -twoPi;
				}
			}
			return com.renvonix.geometry.AngleUV.fromRadians(radians);
		}
	}
}
