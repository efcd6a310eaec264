#pragma warning disable 1591

namespace com.renvonix.acis {
// Referenced classes of package com.renvonix.acis:
//            ACISPartAdapter

public interface IACISEntityAdapter
{
    /// <summary>
    /// Shift of 16 bits, so a substate packed with it sits in the upper half of an int; for example
    /// 3 &lt;&lt; 16 is 196608.
    /// </summary>
    public const int SUBSTATE_SHIFT_AMOUNT = 16;


    ACISPartAdapter getPart();
}

}
