namespace com.renvonix.ui
{
	/// <summary>
	/// Summary description for Colored.
	/// </summary>
	public interface IColored
	{
		/// <summary>
		/// The color is passed as an int.
		/// </summary>
		int getColor();

		void setColor(int color);
	}
}
