using System;
using com.fenvovio.jgl;
using System.Xml;
using com.renvonix.executive.locale;
using com.ms.wfc.ui;
using com.renvonix.executive;
using com.ms.vjsharp.cor;

namespace com.renvonix.resources {
   /*
    * The main class used when creating custom resources.
    * This class provides a set of methods used to add data to the
    * DOM tree that holds the resource data.
    * Programmers are not expected to construct instances of this class.
    * @see com.renvonix.executive.locale.ICustomResourceOutputStream
    */
    
    [JavaInterfaces(
        "1;com/renvonix/executive/locale/ICustomResourceOutputStream;"
    )]
    public class CustomResourceWriter
        : ICustomResourceOutputStream {
        /// <summary>
        /// Stack of elements being written; the top receives the attributes set by the write
        /// methods. Nested customs are written on a pushed child element and popped afterwards.
        /// </summary>
        readonly private Stack elementStack;
        
        public CustomResourceWriter(XmlElement currentElement) {
            elementStack = new Stack();
            elementStack.push(currentElement);
        }

        // Writes an int value to the XML tag string. 
        // This string is then added to the DOM tree.
        //
        // @param tagName the name of the element where this int value is stored
        // @param value the int value to add to the resources
        public virtual void writeInt(String tagName, int value) {
            CustomResourceWriter customResourceWriter = this;
            customResourceWriter.setAttribute(tagName, 
                com.ms.vjsharp.lang.StringImpl.valueOf(value));
        }
        
        // Writes an array of LCustoms to the resources.
        // This array is then added to the DOM tree.
        //
        // @param collectionTagName the name of the collection element that
        // holds the custom elements
        // @param customTagName the name of each element under the root element
        // @param customs the array to write
        public virtual void writeLCustoms(String collectionTagName,
            String customTagName, LCustom[] customs) {
            // An empty array writes no collection element at all. Reading that back gives an empty
            // array, so empty and absent look the same. A null array throws here.
            if (((customs.Length > 0))) {
                XmlElement currentElement 
                    = (XmlElement)this.elementStack.top();
                XmlDocument document = currentElement.OwnerDocument;
                // The collection element is appended to the current element before its children
                // are filled in, so it appears in the DOM even if a save below throws.
                XmlNode childNode = document.CreateNode(
                    XmlNodeType.Element, collectionTagName, null);
                currentElement.AppendChild(childNode);

                for (int customIdx = 0; 
                    customIdx<customs.Length; customIdx++) {
                    XmlElement customElement = document.CreateElement(
                        customTagName);
                    childNode.AppendChild(customElement);
                    
                    // Each custom's save writes through this writer, so its own element must be on
                    // top while it runs, and the parent must be restored before the next sibling.
                    this.elementStack.push(customElement);
                    customs[customIdx].save(this);
                    this.elementStack.pop();
                }
            }
        }
        
        // Writes an LString to its XML tag string.
        // The string is then added to the DOM tree.
        //
        // @param tagName the name of the element where this LString value
        // is stored
        // @param value the string to add to the resources
        public virtual void writeLString(String tagName, LString value) {
            CustomResourceWriter customResourceWriter = this;
            // The LString's resource ID is stored, not its displayed text; readLString builds the
            // new LString from this same stored value.
            customResourceWriter.setAttribute(tagName,
                value.resourceID);
        }
        
        // Writes a Point value to the string.  
        // The string is then added to the DOM tree.
        //
        // @param tagName the name of the element where this Point value
        // is stored
        // @param value the Point value to add to the resources
        public virtual void writePoint(String tagName, Point value) {
            CustomResourceWriter customResourceWriter = this;
            // Format "x,y" with no spaces, for example Point(12, -4) becomes "12,-4", which
            // matches readPoint's parsing.
            customResourceWriter.setAttribute(tagName, 
                com.ms.vjsharp.lang.StringImpl.valueOf(value.x) + ","
                + com.ms.vjsharp.lang.StringImpl.valueOf(value.y));
        }
        
        // Writes a string value to the XML tag string.
        // The string is then added to the DOM tree.
        //
        // @param tagName the name of the element where this String value
        // is stored
        // @param value the String value to add to the resources
        public virtual void writeString(String tagName, String value) {
            CustomResourceWriter customResourceWriter = this;
            customResourceWriter.setAttribute(tagName, value);
        }

        // Sets an element's attribute based on the attribute name and the
        // attribute's value.
        //
        // @param tagName the name of the attribute
        // @param attribute the attribute's value
        void setAttribute(String tagName, String attribute) {
            XmlElement currentElement = (XmlElement)this.elementStack.top();
            // SetAttribute replaces any existing value, so writing the same tag twice keeps only
            // the last value.
            currentElement.SetAttribute(tagName, attribute);
        }
        
        [JavaFlags(4227077),
        JavaThrownExceptions(
             "1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
      
        [JavaFlags(4227073)]
        public override String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
