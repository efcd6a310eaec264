namespace com.renvonix.design
{
	/// <summary>
	/// A placeholder holder. It can never be committed and shows no angle or distance inputs.
	/// </summary>
	public sealed class NullGeometryInfoHolder : GeometryInfoHolder
	{
        public override bool canCommit()
		{
            return false;
        }// end of canCommit()
        public int getMethodName()
		{
            return 0;
        }// end of getMethodName()
        public override bool isAngleVisible()
		{
            return false;
        }// end of isAngleVisible()
        public override bool isDistanceVisible()
		{
            return false;
        }// end of isDistanceVisible()
        /// <summary>
        /// This is the only holder shown that reports itself as null.
        /// </summary>
        public override bool isNull()
		{
            return true;
        }// end of isNull()
		public NullGeometryInfoHolder()
		{
		}
	}// end of class NullGeometryInfoHolder 
}
