#region


#endregion

namespace com.renvonix.engineering
{
    /// <summary>
    /// Holds no state.
    /// </summary>
    public class MaterialCondition
    {
        #region >>>constructors<<<

        /// <summary>
        /// Constructor for Material Condition
        /// </summary>

        public MaterialCondition()
        {
        }

        #endregion >>>constructors<<<
    }
}
