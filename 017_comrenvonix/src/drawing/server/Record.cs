/*
 * Keeps an ordered list of Field objects in a jgl Array that the constructor creates. setFields
 * clears the list and copies in the elements of the given sequence, so the record keeps its own
 * container. getFields returns that internal sequence itself, so changes made through it change
 * the record.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.app;
using com.ms.wfc.util;
using com.ms.wfc.io;
using com.ms.win32;

namespace com.renvonix.drawing.server
{

    public class Record
    {
        public virtual void addField(com.renvonix.drawing.server.Field field)
        {
            fields.add(field);
        }

        public virtual com.fenvovio.jgl.Sequence getFields()
        {
            return fields;
        }

        public virtual void removeField(com.renvonix.drawing.server.Field field)
        {
            fields.remove(field);
        }

        public virtual void setFields(com.fenvovio.jgl.Sequence fields)
        {
            // Clearing first makes setFields replace the existing fields instead of appending to
            // them.
            this.fields.clear();
            com.fenvovio.jgl.algorithms.Copying.copy(fields, this.fields);
        }

        public Record()
        {
            fields = new com.fenvovio.jgl.Array();
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(0x408005)]
        public virtual System.Object MemberwiseClone()
        {

            // The value of ObjectImpl.clone is not used; the result is base.MemberwiseClone, a
            // shallow copy that shares the same fields sequence.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);

            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(0x408001)]
        public override String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        private com.fenvovio.jgl.Sequence fields;

    }
}
