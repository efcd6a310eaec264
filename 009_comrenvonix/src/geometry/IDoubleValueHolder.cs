namespace com.renvonix.geometry
{
	/// <summary>
	/// Holder extends the producer, so anything that can set a value can also be read back through
	/// getValue.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface IDoubleValueHolder : IDoubleValueProducer
	{
		void setValue(double value);
	}
}
