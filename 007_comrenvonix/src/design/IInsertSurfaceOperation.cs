namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to access data about a DesignWorkspace Insert Surface Operation.
   /// </summary>
   
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ITopologyOperation;")]
	 public interface IInsertSurfaceOperation:ITopologyOperation
	 {
	 /// <summary>
	 /// Surface placement modes, numbered 0 to 3. These values overlap the stitch codes below, so
	 /// an int by itself does not say which group it belongs to.
	 /// </summary>
	 public const int AXIS_AND_OFFSET = 0;

	 public const int PLANAR = 1;

	 public const int COORDINATES = 2;

	 public const int AXIS_AND_ANGLE = 3;

	 /// <summary>
	 /// Stitch modes restart at 0 and are a separate group from the placement modes above.
	 /// </summary>
	 public const int STITCH_ADJOINING_FACES = 0;

	 public const int UNSTITCH_TO_FACES = 1;

	 public const int STITCH_NONE = 2;

	 //Returns an IDesignSurface associated with this Insert Surface Operation
	renvonix.design.IDesignSurface getSurface();

   }
}
