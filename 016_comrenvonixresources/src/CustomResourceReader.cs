using System;
using System.Xml;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;
using com.ms.wfc.ui;
using com.renvonix.executive;
using com.ms.vjsharp.cor;

namespace com.renvonix.resources {
    /*
     * Programmers are not expected to construct instances of this class.
     * @see com.renvonix.executive.locale.ICustomResourceInputStream
     */
    
    [JavaInterfaces(
         "1;com/renvonix/executive/locale/ICustomResourceInputStream;")]
    public class CustomResourceReader
        : ICustomResourceInputStream {
        /// <summary>
        /// Stack of XML elements being read; the top is the element whose attributes the read
        /// methods use. A nested read pushes a child element and pops it afterwards, so the
        /// constructor's element stays at the bottom for the reader's whole life.
        /// </summary>
        readonly private Stack elementStack;
        
        public CustomResourceReader(XmlElement currentElement) {
            elementStack = new Stack();
            elementStack.push(currentElement);
        }

        // Reads an int value from its XML tag string.
        //
        // @param tagName the name of the element where this int value is stored
        // @throws NumberFormatException if the string in the resource
        // cannot be interpreted as an int  
        public virtual int readInt(String tagName) {
            // The value is an attribute of the current element, not a child element's text,
            // despite the tag name wording.
            CustomResourceReader customResourceReader = this;
            String attrStr = customResourceReader.getAttribute(tagName);  
            return java.lang.Integer.parseInt(attrStr);
        }
        
        // Reads an array of LCustoms from the resources.
        //
        // @param collectionTagName the name of the collection element that
        // holds the custom elements
        // @param customTagName the name of each element under the root element
        // @param customClass the class of the objects in the list,
        // this class must implement the LCustom interface
        // @return the list of LCustoms
        // @throws RuntimeException if an exception occurs while reading
        // the resources
        public virtual LCustom[] readLCustoms(String collectionTagName, 
            String customTagName, java.lang.Class customClass) {
            try {
                // The custom class must declare a constructor taking an
                // ICustomResourceInputStream; without one, the lookup throws and the failure comes
                // out as a RuntimeException.
                java.lang.reflect.Constructor streamCtor 
                    = customClass.getDeclaredConstructor(
                    new java.lang.Class[]{
                    java.lang.Class.FromType(typeof(ICustomResourceInputStream))});
                
                // Stays null when no child carries the collection name, which yields an empty
                // array rather than an error.
                XmlNodeList customChildren = null;

                XmlElement currentElement 
                    = (XmlElement)this.elementStack.top();
                XmlNodeList childNodes = currentElement.ChildNodes;
                // Only the first child whose name matches the collection tag is used. Every direct
                // child is cast to XmlElement, so a text or comment node here makes the cast fail,
                // and that failure is rethrown as a RuntimeException.
                for (int idx = 0; idx < childNodes.Count; idx++) {
                    XmlElement childElement = (XmlElement)childNodes[idx];
                    String nodeName = childElement.Name;
                    if (nodeName.Equals(collectionTagName)) {
                        customChildren = childElement.ChildNodes;
                        break;
                    }
                }

                // The array is created with the custom class as its element type, so the result
                // can be cast to that class's array type. Its length is the number of child nodes,
                // for example 3 for three entries, or 0 when the collection is absent.
                LCustom[] customs = (LCustom[])java.lang.reflect.Array.newInstance(
                    customClass, 
                    ((customChildren != null) ? customChildren.Count : 0));
                for (int customIdx = 0; 
                    customIdx<customs.Length; customIdx++) {
                    XmlElement customElement 
                        = (XmlElement)customChildren[customIdx];
                    String nodeName = customElement.Name;
                    // Any child of the collection with a different name aborts the whole read; no
                    // partial array is returned.
                    if (!nodeName.Equals(customTagName)) {
                        throw new java.lang.RuntimeException(
                            "CustomResourceReader.readLCustoms: invalid "
                            + "element, " + nodeName);
                    }

                    // The custom's constructor reads through this same reader, so its element must
                    // be on top while it runs. The pop restores the parent for the next sibling.
                    this.elementStack.push(customElement);
                    customs[customIdx] 
                        = (LCustom)streamCtor.newInstance(
                            new Object[]{this});
                    this.elementStack.pop();
                }
                return customs;
            } catch (Exception ex1) {
                java.lang.Throwable ex2;
                ex2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex1);
                // Exceptions thrown inside the constructor arrive wrapped by reflection;
                // unwrapping makes the rethrown message the constructor's own.
                if (ex2 is java.lang.reflect.InvocationTargetException) {
                    ex2 = ((java.lang.reflect.InvocationTargetException) ex2)
                        .getTargetException();
                }
                // Only the message is kept; the original exception type and stack trace are not
                // carried into the RuntimeException.
                throw new java.lang.RuntimeException(ex2.getMessage());
            }
        }

        // Reads an LString from its XML tag string.
        //
        // @param tagName the name of the element where this LString value
        // is stored
        // @return a new LString with the text resource
        public virtual LString readLString(String tagName) {
            CustomResourceReader customResourceReader = this;
            String attributeValue = customResourceReader.getAttribute(tagName);
            return new LString(attributeValue);
        }
        
        // Reads a Point value from its XML tag string.
        //
        // @param tagName the name of the element where this Point value
        // is stored
        // @return a new Point value from the resources
        // @throws NumberFormatException if a coordinate of the
        // resource is not a valid int
        public virtual Point readPoint(String tagName) {
            CustomResourceReader customResourceReader = this;
            String attrValue = customResourceReader.getAttribute(tagName);
            // The value must hold "x,y", for example "12,-4" gives Point(12, -4). With no comma,
            // IndexOf returns -1 and Substring(0, -1) throws.
            int commaIdx = attrValue.IndexOf(',');
            String value1 = attrValue.Substring(0, commaIdx);
            String value2 = attrValue.Substring(commaIdx + 1);
            int xPos = java.lang.Integer.parseInt(value1);
            int yPos = java.lang.Integer.parseInt(value2);
            return new Point(xPos, yPos);
        }
        
        // Gets the String value that is associated with this key.
        //
        // @param tagName the name of the element where this String value
        // is stored
        // @return the associated String value from the resources
        public virtual String readString(String tagName) {
            CustomResourceReader customResourceReader = this;
            return customResourceReader.getAttribute(tagName);
        }

        // Reads an LCustom from the resources.
        //
        // @param customClass the class of the objects in the list,
        // this class must implement the LCustom interface
        // @return the read LCustom
        // @throws RuntimeException if an exception occurs while reading
        // the resources
        public virtual LCustom readLCustom(java.lang.Class customClass) {
            try {
                // Reads from the current top element without pushing, so the custom reads the same
                // element this reader was built on.
                java.lang.reflect.Constructor streamCtor 
                    = customClass.getDeclaredConstructor(
                    new java.lang.Class[]{
                    java.lang.Class.FromType(typeof(ICustomResourceInputStream))});
                return (LCustom)streamCtor.newInstance(new Object[]{this});
            } catch (Exception ex1) {
                java.lang.Throwable ex2;
                
                ex2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex1);
                throw new java.lang.RuntimeException(ex2.getMessage());
            }
        }

        // Gets an element's attribute based on the attribute name.
        //
        // @param tagName the name of the attribute
        // @return the attribute's value
        String getAttribute(String tagName) {
            XmlElement currentElement = (XmlElement)this.elementStack.top();
            // A missing attribute makes the indexer return null, and reading Value on it throws;
            // the methods above give no default for an absent key.
            return currentElement.Attributes[tagName].Value;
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
