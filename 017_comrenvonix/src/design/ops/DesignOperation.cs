/*
 * Base class for design operations, holding their link to design states, their dimension list and
 * their display settings. removeFromDesign strips the parameters the operation owns from the
 * design's parameter table and returns a ParameterRestorer that can undo this. setDimensions keeps
 * the dimension list in step with incoming DimensionXYZ values by reusing existing entries in
 * place. Target proxies, which are empty by default, drive usesProxiedObject, updateSlave and
 * debugDump. Parameter changes and removals are forwarded to the design's configuration context,
 * and resetCachedData invalidates or reports the current or future state.
 */
using System;

using com.renvonix.design.server;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.utils;


using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

using com.ms.vjsharp.cor;


namespace com.renvonix.design.ops {

    /*----------------------------------------------------------------------------*/
    /* DESIGN OPERATION                                                           */
    /*----------------------------------------------------------------------------*/
    
    public abstract class DesignOperation : DesignComponent, com.renvonix.design.IDesignOperation, IParameterOwner, IVisibleServer {

        /// <summary>
        /// state is the state the operation has been executed into, and wasExecuted tests only
        /// this; futureState is used by resetCachedData only while state is null.
        /// </summary>
        private DesignState state;
        private DesignState futureState;
        
        // control operation's place in a sequence of old-style states
        int stateID;
        int subStateID;

        /// <summary>
        /// Ordered list of DesignDimension entries; setDimensions rewrites it in place and
        /// terminate clears it.
        /// </summary>
        Sequence dimensions;

        /// <summary>
        /// Excluded from .NET serialization, so a deserialized operation starts with the default
        /// value, false.
        /// </summary>
        [NonSerialized][JavaFlags(0x82)]
        bool isInEditMode = false;

        bool isPatternable = false;
        bool visible = true;
        int color = 0;
        int reflectivity = 0;
        int edgeColor;

        public DesignOperation (DesignWorkspace workspace) : base(workspace) {
            dimensions = new Array();
        }
        
        #region methods for IDesignOperation      

        [JavaFlags(0x11)]
        public Sequence getDimensions() { return (Sequence)dimensions.MemberwiseClone(); }
        /// <summary>
        /// The default is an empty list; removeFromDesign and hasParameters both go through this
        /// method, so subclasses that own parameters override it.
        /// </summary>
        public virtual Sequence getParameters() { return new Array(); }

        [JavaFlags(0x11)]
        public bool hasDimensions() { bool z = true; return dimensions.isEmpty() ^ z; }

        [JavaFlags(0x11)]
        public bool hasParameters() { bool z = true; return getParameters().isEmpty() ^ z; }
        
        public virtual bool isVisible() { return visible; }       
        public virtual void setVisible(bool isVisible) {visible = isVisible;}
        #endregion

        //  all operations have a Design...
        [JavaFlags(0x11)]
        public Design getDesign() { return getWorkspace().getOwnedDesignLocal(); }


        [JavaFlags(0x11)]
        public bool includesDimension (DesignDimension dimension) {
            return dimensions.contains (dimension);
        }

        /// <summary>
        /// With no proxies, usesProxiedObject always returns false and debugDump prints only its
        /// header line.
        /// </summary>
        public virtual Sequence getTargetProxies() {
            return new Array();
        }


        //  This is the standard ::::De-Parameterize:::: implementation for deleting an operation
        public virtual Restorer removeFromDesign() {

            // Null entries and parameters owned by someone else are skipped; for each owned
            // parameter, the restorer returned by the table removal is collected, and then the
            // owner is cleared.
            Array ra = new Array();
            Sequence p1 = getParameters();
            ParameterTable table = getDesign().getParameterTable();
            
            ForwardIterator i = p1.start();
            while (!i.atEnd()) {
                Parameter p = (Parameter) i.nextElement();
                if (p != null && p.getOwner() == this) {
                    ra.add(table.removeParameter(p));
                    p.setOwner(null);
                }
            }

            // The restorer is given the whole p1 list, not just the parameters that were removed,
            // together with the collected table restorers.
            return new ParameterRestorer (this,p1,ra);

        }

        /// <summary>
        /// Undo record for removeFromDesign, holding the operation, its parameter list and the
        /// per-parameter table restorers.
        /// </summary>
        public class ParameterRestorer : Restorer {
            [JavaFlags(32770)]
            private DesignOperation operation;

            [JavaFlags(16)]
            public readonly Sequence parameters;

            [JavaFlags(16)]
            public readonly Array restorers;

            public override void restore() {
                
                // Ownership is given back to the operation for every parameter in the list first,
                // then each table restorer runs in the order it was collected.
                ForwardIterator i1 = parameters.start();
                while (!i1.atEnd())  ((Parameter) i1.nextElement()).setOwner(operation);


                ForwardIterator i2 = restorers.start();
                while (!i2.atEnd())  ((Restorer) i2.nextElement()).restore();
            }

            public ParameterRestorer (DesignOperation operation,Sequence parameters,Array restorers) {
                this.operation = operation;
                this.parameters = parameters;
                this.restorers = restorers;
            }
            
        }


        

        [JavaFlags(0x11)]
        public void setDimensions (Sequence dimensions) {

            // Trims surplus entries from the back so the stored list is no longer than the
            // incoming one. Example: 3 stored, 2 incoming gives i = 1, so one is popped and the
            // other two are overwritten; 1 stored, 3 incoming gives i = -2, so nothing is popped,
            // one is overwritten and two are appended.
            int i = this.dimensions.size() - dimensions.size();
            while (i-- > 0) this.dimensions.popBack();

            ForwardIterator j = this.dimensions.start();          

            var we = dimensions.start();
            while (!we.atEnd()) {
                var dimXYZ = (DimensionXYZ) we.nextElement();
                var dimUV = dimXYZ.getDimension();
                var dr = dimUV.getDriver();
                // The driver is kept as the parameter only when it implements IParameter;
                // otherwise the dimension gets a null parameter.
                var sp = dr is IParameter ? (IParameter) dr : null;
                
                // Once the stored entries run out, j becomes null and stays null, so every
                // remaining incoming dimension is appended and the iterator is not advanced while
                // the list grows.
                if (j != null && j.atEnd()) j = null;

                if (j == null)  this.dimensions.add (new DesignDimension(dimUV,dimXYZ.getPlane(),sp));
                else {
                    DesignDimension dd = (DesignDimension) j.nextElement();
                    dd.setDimension (dimUV);
                    dd.setPlane (dimXYZ.getPlane());
                    dd.setParameter(sp);
                }                 
            }
        }


        /// <summary>
        /// Prints each proxy with the topology it resolves to, numbered from 1; a failed resolution
        /// is swallowed and shows as null, and the autograph is printed only for resolved objects.
        /// </summary>
        public virtual void debugDump() {

            System.Console.WriteLine("Proxy references..");
            var p = getTargetProxies().start();
            int i = 1;
            while (!p.atEnd()) {

                var r = (OperationTargetProxy) p.nextElement();
                
                ITopologyObject to = null;
                try { to = r.findTopologyTargetDebug (getWorkspace(),null); }
                catch (Exception t) {}

                System.Console.WriteLine((i++) + ".  proxy = " + r + ";  resolved topology = " + to);
                if (to != null) System.Console.WriteLine("autograph = " + to.getAutograph());
            }

        }

        public virtual bool updateSlave (DesignSlave slave) {
            // True only when the slave has changed and one of this operation's proxies refers to
            // it.
            if (slave.hasChanged() && usesProxiedObject (slave)) return true;
            return false;
        }

        [JavaFlags(0x11)]
        public bool usesProxiedObject (Object @object) {
            
            var p = getTargetProxies().start();
            while (!p.atEnd()) {

                var r = (OperationTargetProxy) p.nextElement();

                // The first test is reference identity on the proxied target; design surfaces also
                // match when their state ID equals the proxy's.
                if (r.getProxiedTarget() == @object) return true;
                if (@object is IDesignSurface && r.getStateID() == ((IDesignSurface) @object).getStateID()) return true;
            }
            return false;
        }
                

        public virtual bool isCurrentlyEditing() { return isInEditMode;  }
        public virtual void setCurrentlyEditing(bool isInEditMode) { this.isInEditMode = isInEditMode; }


        /// <summary>
        /// Dimensions are cleared before the base class terminates.
        /// </summary>
        public override void terminate() { dimensions.clear();  base.terminate(); }

        [JavaFlags(0x11)]
        public void setStateIDs (int stateID, int subStateID) {

            this.stateID = stateID;
            this.subStateID = subStateID;
        }


        public virtual void setState (DesignState state) { this.state = state; }
        public virtual void setFutureState (DesignState state) { futureState = state;  }

        [JavaFlags(0x11)]
        public IDesignState getState() { return state; }

        [JavaFlags(0x11)]
        public DesignState getStateLocal() { return state; }

        [JavaFlags(0x11)]
        public int getSubStateID() { return subStateID; }

        public virtual int getStateID() { return stateID; }

        public virtual void resetCachedData() {          

            // With a current state, it is invalidated, and part states are also reported to their
            // design's configuration context; with only a future part state, that state is
            // reported without being invalidated.
            if (state != null) {
                state.invalidate();

                if (state is DesignPartState) {
                    DesignPartState ps = (DesignPartState) state;
                    Design design = ps.getDesign();
                    DesignConfigurationContext dcc = design.getConfigurationContext();
                    dcc.onModifyDesignStateParameter (state);
                }
            }
            else if (futureState != null && futureState is DesignPartState) {
                DesignPartState ps = (DesignPartState) futureState;
                Design design = ps.getDesign();
                DesignConfigurationContext dcc = design.getConfigurationContext();
                dcc.onModifyDesignStateParameter (futureState);
            }
        }

        /// <summary>
        /// Both parameter callbacks hand off to the design's configuration context and return the
        /// Restorer it produces.
        /// </summary>
        public virtual Restorer onParameterChanging (IParameter parameter, Object newValue) {            
            var pc = getDesign().getConfigurationContext();
            return pc.onParameterChanging (parameter, newValue);
        }

        public virtual Restorer onParameterRemoved (IParameter parameter) {
            var pc = getDesign().getConfigurationContext();
            return pc.onDelete (parameter);
        }

        public virtual bool wasExecuted() { return state != null;  }

        public virtual void execute() {}
        public virtual void setIsPatternable(bool isPatternable)  {this.isPatternable = isPatternable;}
        public virtual bool getIsPatternable()  {return isPatternable;}

        public virtual int getColor()  {return color;}
        public virtual int getEdgeColor()  {return edgeColor;}

        public virtual void setColor(int newColor)  {color = newColor;}
        public virtual void setEdgeColor(int newEdgeColor)  {edgeColor = newEdgeColor;}

        public virtual int getReflectivity()  {return reflectivity;}
        public virtual void setReflectivity(int reflectivity)  {this.reflectivity = reflectivity;}
    }
}
