namespace com.renvonix.design
{
	/// <summary>
	/// 
	/// NullPointInfoHolder is returned from the GeometryInfo getPointInfoHolder()
	/// if the method of creating the point is being derived by the user choice.
	/// 
	/// </summary>
	public class NullPointInfoHolder:PointInfoHolder
	{
        /// <summary>
        /// A placeholder point holder that can never be committed; the method is left to the user's
        /// choice.
        /// </summary>
        public override bool canCommit()
		{
            return false;
        }// end of canCommit()
        public virtual int getMethodName()
		{
            return 0;
        }// end of getMethodName()
		public NullPointInfoHolder()
		{
		}
	}
}
