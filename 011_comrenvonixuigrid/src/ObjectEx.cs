/*
 * Compares two objects for equality without failing on null: the same reference or two nulls give
 * true, one null gives false, and otherwise a.Equals(b) decides.
 */
using System;

using com.ms.vjsharp.cor;
using com.ms.lang;


namespace com.renvonix.ui.grid
{


    /**
     * ObjectEx extension.
     */
    public class ObjectEx
    {
        public static bool  equals(Object a, Object b)
        {
            if (a == b)
            {
                return true;
            }
            else if (a == null || b == null)
            {
                return false;
            }
            else
            {
                return a.Equals(b);
            }
        }
    }
}
