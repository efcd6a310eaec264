/*
 * Base class for the parameter import sponsors. It reads the attributes common to parameter
 * entities (name, equation, GUID, comment, units and external driver) and normalizes them so
 * subclasses only need to test for null. It also finds the sponsors it works with: the
 * ParameterTable sponsor for the target table, and the sponsor registered for the converter's root
 * object for the workspace and unit options. Export is an empty override, which subclasses may
 * override in turn.
 */
namespace com.renvonix.parametrics.rose.v6 {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.ms.win32;
    using java.lang;
    using java.util;
    using java.io;
    using java.math;
    using java.text;
    using com.renvonix.parametrics.server;
    using java.lang.reflect;
    using com.renvonix.rose;
    using com.renvonix.parametrics.rose;
    using com.renvonix.utils;
    using com.renvonix.engineering.server;
    using com.renvonix.engineering;
    using com.renvonix.design.rose;
    using com.renvonix.drawing.rose;

    public abstract class ParameterSponsorV6 : ConversionSponsor {
        public ParameterSponsorV6(STEPConverter converter, 
                Class sponsorClass, 
                String entityName) : 
                base(converter, sponsorClass, entityName) {
        }
        
        [JavaFlags(0x4)]
        public override void exportObject(RoseObject entity, Object source) {
        }
        
        [JavaFlags(0x14)]
        public String getImportedEquation(RoseObject entity) {
            // The text is trimmed first, so a whitespace-only equation such as "   " becomes ""
            // and then null; callers never see an empty equation.
            String equation = entity.getString("equation");
            if ((equation != null)) {
                equation = StringImpl.trim(equation);
            }
            if (((equation != null) 
                        && (StringImpl.length(equation) == 0))) {
                equation = null;
            }
            return equation;
        }
        
        [JavaFlags(0x14)]
        public com.renvonix.utils.Guid getImportedGuid(RoseObject entity) {
            // A missing GUID and an empty GUID string are treated alike and give null, so no Guid
            // is constructed from empty text.
            String guidStr = entity.getString("guid");
            if (((guidStr == null) 
                        || (StringImpl.length(guidStr) == 0))) {
                return null;
            }
            else {
                return new com.renvonix.utils.Guid(guidStr);
            }
        }
        
        [JavaFlags(0x14)]
        public String getImportedName(RoseObject entity) {
            return entity.getString("name");
        }
        
        [JavaFlags(0x14)]
        public String getImportedParameterComment(RoseObject entity) {
            return entity.getString("comment");
        }
        
        [JavaFlags(0x14)]
        public ExternalParameterDriver getImportedParameterDriver(RoseObject entity) {
            // The referenced driver entity is resolved through getImportObject, and the cast fails
            // at runtime if that import yields some other type.
            RoseObject driver = entity.getObject("externalDriver");
            ExternalParameterDriver result;
            if ((driver == null)) {
                result = null;
            }
            else {
                result = ((ExternalParameterDriver)(this.getImportObject(driver)));
            }
            return result;
        }
        
        [JavaFlags(0x4)]
        public virtual ParameterTable getImportedParameterTable() {
            // The sponsor registered under "ParameterTable" is expected to exist, because its
            // result is dereferenced without a null check.
            ParameterTableSponsor sponsor = ((ParameterTableSponsor)(this.getConversionSponsor("ParameterTable")));
            return sponsor.getImportParameterTable();
        }
        
        [JavaFlags(0x14)]
        public int getImportedParameterUnits(RoseObject entity) {
            return entity.getInteger("units");
        }
        
        [JavaFlags(0x4)]
        public virtual EngineeringWorkspace getOwningWorkspace() {
            // The answer depends on which sponsor type owns the root object. A design root answers
            // through its instance, a drawing root answers through a static accessor, and any
            // other root yields null.
            String rootObject = this.getConverter().getRootObject();
            ConversionSponsor sponsor = this.getConversionSponsor(rootObject);
            if ((sponsor is DesignWorkspaceSponsor)) {
                return ((DesignWorkspaceSponsor)(sponsor)).getCurrentImportWorkspace();
            }
            else {
                if ((sponsor is DrawingWorkspaceSponsor)) {
                    return DrawingWorkspaceSponsor.getImportedWorkspace();
                }
                else {
                    return null;
                }
            }
        }
        
        [JavaFlags(0x4)]
        public virtual UnitOptions getUnitOptions() {
            // Uses the same root-sponsor dispatch as getOwningWorkspace, but both workspace kinds
            // answer through their instance. An unrecognized root gives null unit options.
            String rootObject = this.getConverter().getRootObject();
            ConversionSponsor sponsor = this.getConversionSponsor(rootObject);
            if ((sponsor is DesignWorkspaceSponsor)) {
                return ((DesignWorkspaceSponsor)(sponsor)).getUnitOptions();
            }
            else {
                if ((sponsor is DrawingWorkspaceSponsor)) {
                    return ((DrawingWorkspaceSponsor)(sponsor)).getUnitOptions();
                }
                else {
                    return null;
                }
            }
        }
    }
}
