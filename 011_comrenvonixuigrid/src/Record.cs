/*
 * Holds one data object together with the per-field value a FieldInfo loads from it, plus its pos,
 * row and removal mark. The int and String constructors fill the value fields directly with no
 * object behind them.
 */
using System;

using com.ms.vjsharp.cor;
using com.ms.lang;
using java.lang;


namespace com.renvonix.ui.grid
{


    /**
     * A data record.
     */
    public class Record: FieldValue
    {
        public	Object	obj;
        public	int		pos;
        public	Object	row;
        public  bool    markedForRemoval;
        public Record(Object obj)
        {
            this.obj = obj;
        }
        public Record(int value)
        {
            fieldType = Integer.TYPE;
            intValue = value;
        }
        public Record(String value)
        {
            fieldType = Class.FromType(typeof(String));
            stringValue = value;
        }
    }
}
