/*
 * Event data for inserting a strip at a position. record starts null and ok starts true, and both
 * stay writable for handlers. GridTablePresenter.insertRow, for one, replaces a null record with
 * the table's default record.
 */
using com.ms.wfc.core;
using java.lang;
namespace com.renvonix.ui.grid{
    public class InsertStripEvent : com.ms.wfc.core.Event {
        public readonly int position;

        public object record;

        public bool ok;

        public InsertStripEvent(int pos){
            // ok starts true, so the insert goes ahead unless a handler sets it to false.
            ok = true;
            position = pos;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"),
            com.ms.vjsharp.cor.JavaFlags(4227077)]
        public override object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
