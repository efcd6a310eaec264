/*
 * Names three int values for how a selection looks when focus is lost; valid accepts exactly 0
 * through 2.
 */
using System;

using com.ms.wfc.core;
using com.ms.vjsharp.cor;
using com.ms.lang;


namespace com.renvonix.ui.grid
{


    public class LostFocusStyle: com.ms.wfc.core.Enum
    {
        public const int HIDE_SELECTION = 0;
        public const int DIM_SELECTION = 1;
        public const int SHOW_SELECTION = 2;
        public static bool  valid(int value)
        {
            return !(value < 0 || value > 2);
        }
    }
}
