/*
 * Groups sheet metal settings: thickness, minimum and global bend radius, bend relief width, depth
 * and type, k-factor, and a sequence from getAllParameters.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface ISheetMetalAnchor
    {
        com.renvonix.parametrics.IDoubleParameter getThickness();

        com.renvonix.parametrics.IDoubleParameter getMinimumBendRadius();

        com.renvonix.parametrics.IDoubleParameter getGlobalBendRadius();

        com.renvonix.parametrics.IDoubleParameter getBendReliefWidth();

        com.renvonix.parametrics.IDoubleParameter getBendReliefDepth();

        com.renvonix.parametrics.IDoubleParameter getKFactor();

        /// <summary>
        /// Relief type is the one integer parameter here; every other single getter returns a
        /// double parameter.
        /// </summary>
        com.renvonix.parametrics.IIntegerParameter getBendReliefType();

        com.fenvovio.jgl.Sequence getAllParameters();
    }
}
