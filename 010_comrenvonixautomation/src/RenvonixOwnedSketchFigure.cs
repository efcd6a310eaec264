/*
 * Serves as the base COM object for a piece of a composite sketch figure. It pairs an owning
 * RenvonixSketchFigure with one FigureUV sub-figure and answers the shared IADSketchFigure
 * properties. Validity, sketch, root, reference and anchored state are all read from the owner, so
 * an owned piece stands or falls with it. Setters and Delete throw a custom exception, leaving
 * owned pieces read-only from COM. Subclasses override get_FigureType and read their geometry
 * through getCompositeSubFigure.
 */
using System;

using System.Runtime.InteropServices;
using com.ms.com;
using com.ms.win32;
using com.ms.dll;

using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using Throwable = java.lang.Throwable;

namespace com.renvonix.automation {

    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class RenvonixOwnedSketchFigure 
                : ValreVo.IADSketchFigure
    { 
        /// <summary>
        /// These error codes are handed to ExceptionMap.getCustomException and ComFailException and
        /// used as given.
        /// </summary>
        private const int RuntimeError = -2147220697;
        private const int AbstractMethod = -2147467263;

        /// <summary>
        /// This is the piece of geometry the object describes. It is null for point wrappers, which
        /// keep their point apart.
        /// </summary>
        private com.renvonix.geometry.FigureUV compositeSubFigure;
        /// <summary>
        /// This is the figure that owns the piece; a null owner makes isObjectValid return false.
        /// </summary>
        private RenvonixSketchFigure owner;

        public RenvonixOwnedSketchFigure(RenvonixSketchFigure owner
            ,com.renvonix.geometry.FigureUV compositeSubFigure)
        {
            this.owner = owner;
            this.compositeSubFigure = compositeSubFigure;
        }
    

        //
        // IADObject methods
        //
        public virtual void Delete() {
            // Owned pieces cannot be removed on their own, so Delete always raises the
            // RuntimeError exception.
            throw ExceptionMap.getSingleton()
                .getCustomException(RuntimeError);
        }


        public virtual ValreVo.IADRoot get_Root() {
            try {                   
                // Root is read from the owner without the isObjectValid check. A null owner throws
                // here, and the catch passes that to the handler.
                return owner.get_Root();                    
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }
            return null;
        }


        public virtual ValreVo.ADObjectType get_Type() {
            return ValreVo.ADObjectType.iadSketchFigure;
        }

        public virtual ValreVo.ADGeometryType get_FigureType()
        {
            // Subclasses override this; calling the base version fails with the AbstractMethod
            // code.
            throw new com.ms.com.ComFailException(AbstractMethod);
        }

        public virtual ValreVo.IADSketch get_Sketch() {            
            try {
                if (isObjectValid()) {
                    return owner.get_Sketch();                 
                }
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }
            return null;
        }

        public virtual bool get_IsReference() {
            try {
               // Reference and anchored state belong to the owner. An invalid owner gives false,
               // which is indistinguishable from a real false.
               if (isObjectValid()) {                     
                    return owner.get_IsReference();                  
                }               
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }
            return false;
        }

        public virtual void set_IsReference(bool isReference) {
            // The state belongs to the owner, so setting it here always raises RuntimeError.
            throw ExceptionMap.getSingleton()
                .getCustomException(RuntimeError);
        }

        public virtual bool get_IsAnchored()
        {
            try {
               if (isObjectValid()) {
                   return owner.get_IsAnchored();
                }                              
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }
            return false;
        }

        public virtual void set_IsAnchored(bool isAnchored) {
            throw ExceptionMap.getSingleton()
                .getCustomException(RuntimeError);
        }

        public virtual bool get_IsOwned() {
            // This always returns true, marking the object as a piece of another figure.
            return true;
        }


        public virtual bool isObjectValid()
        {
            // Validity is checked on each call rather than cached, so a piece becomes invalid as
            // soon as its owner does.
            if (owner != null) {                
                return owner.isObjectValid();
            }
            return false;
        }

        public virtual com.renvonix.geometry.FigureUV getCompositeSubFigure()
        {
            return compositeSubFigure;
        }

        public virtual RenvonixSketchFigure getOwner()
        {
            return owner;
        }
        private object _ncw_obj;

        public virtual object getNETCallableWrapper()
        {
            // The wrapper is made on the first call and reused afterwards, so each object hands
            // out a single RenvonixOwnedSketchFigure_NCW.
            if (_ncw_obj == null)
            {
                _ncw_obj = new RenvonixOwnedSketchFigure_NCW(this);
            }
            return _ncw_obj;
        }
        /// <summary>
        /// Explicit interface members forward to the virtual methods, so subclass overrides also
        /// answer the COM properties.
        /// </summary>
        ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
        bool ValreVo.IADSketchFigure.IsAnchored { get { return get_IsAnchored(); } set { set_IsAnchored(value); } }
        bool ValreVo.IADSketchFigure.IsOwned { get { return get_IsOwned(); } }
        bool ValreVo.IADSketchFigure.IsReference { get { return get_IsReference(); } set { set_IsReference(value); } }
        ValreVo.IADRoot ValreVo.IADSketchFigure.Root { get { return get_Root(); } }
        ValreVo.IADSketch ValreVo.IADSketchFigure.Sketch { get { return get_Sketch(); } }
        ValreVo.ADObjectType ValreVo.IADSketchFigure.Type { get { return get_Type(); } }
    }
}
