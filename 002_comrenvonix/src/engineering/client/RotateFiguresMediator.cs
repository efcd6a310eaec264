/*
 * Keeps the centre and angle for rotating figures in a block definition; each setter stores its
 * value and calls noteChanges so the mediator registers the edit.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.engineering.client
{
	public class RotateFiguresMediator : BlockDefinitionMediator {

		//========================================================================
		// STATICS 
		//========================================================================

		public const int SET_ROTATION_CENTER = 2;
		public const int SET_ROTATION_ANGLE = 3;
		
		private PointUV rotationCenter;
		private AngleUV rotationAngle;
		
		public RotateFiguresMediator(BlockDefinitionContext context)
			: base(context) {
			
			// Defaults before any input: centre (1, 1) and a quarter-pi angle.
			rotationCenter = new PointUV (1d, 1d);
			rotationAngle = AngleUV.QUARTER_PI;
		}
		
		/// <summary>
		/// The centre is stored as given; nothing here checks it for null.
		/// </summary>
		public virtual void setRotationCenter (PointUV rotationCenter) {
			this.rotationCenter = rotationCenter;
			noteChanges ();
		}
		
		public virtual PointUV getRotationCenter () {
			return rotationCenter;
		}
		
		public virtual void setRotationAngle (AngleUV rotationAngle) {
			this.rotationAngle = rotationAngle;
			noteChanges ();
		}
	
		public virtual AngleUV getRotationAngle () {
			return rotationAngle;
		}


		public override void commitPendingChanges () {
		}

	
		
	}
}
