namespace com.renvonix.drawing
{
	/// <summary>
	/// Represents the minimal common contract between BlockInstances and Detail Views.
	/// </summary>
	public interface IDraftingComponent
			: com.renvonix.utils.IRemoteNameProducer
	{
		com.fenvovio.jgl.Sequence getAnnotationHolders();

		com.renvonix.engineering.IBlockDefinition getBlockDefinition();

		/// <summary>
		/// The scale adjusted for design units; getScale below is the plain ratio.
		/// </summary>
		double getDesignUnitAdjustedScale();

		/// <summary>
		/// The overload can leave reference points out of the extents.
		/// </summary>
		com.renvonix.geometry.ExtentUV getExtents();

		com.renvonix.geometry.ExtentUV getExtents(bool includeReferencePoints);

		com.fenvovio.jgl.Sequence getRedlineHolders();

		/// <summary>
		/// The ratio is numerator over denominator; a 1:2 view gives 1 / 2 = 0.5, and a zero
		/// denominator gives no finite scale.
		/// </summary>
		double getScaleDenominator();

		IDrawingSheet getSheet();

		double getScaleNumerator();
		/// As ratio (i.e., numerator / denominator)
		double getScale();

		/// Entity extents considering only those entities completely in view
		com.renvonix.geometry.ExtentUV getTightExtents();
	}
}
