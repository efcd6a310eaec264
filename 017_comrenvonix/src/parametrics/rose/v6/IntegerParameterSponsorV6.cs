/*
 * Turns a STEP entity into an integer parameter during import, and does nothing on export.
 * importObject reads the name, equation, GUID and integer value through the base-class helpers.
 * When a design table is not being imported and a GUID is present, it builds a standalone
 * parameter. Otherwise it adds the parameter to the table supplied by the ParameterTable sponsor
 * and copies the remaining attributes onto it.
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

    public sealed class IntegerParameterSponsorV6 : ParameterSponsorV6 {
        public IntegerParameterSponsorV6(STEPConverter converter) : 
                base(converter, Class.FromType(typeof(IntegerParameter)), "IntegerParameter") {
        }
        
        [JavaFlags(0x4)]
        public override void exportObject(RoseObject entity, Object source) {
        }
        
        [JavaFlags(0x4)]
        public override Object importObject(RoseObject entity) {
            ParameterTable table = this.getImportedParameterTable();
            String name = this.getImportedName(entity);
            String equation = this.getImportedEquation(entity);
            com.renvonix.utils.Guid guid = this.getImportedGuid(entity);
            String expression;
            // The user expression is a separate copy of the equation, so it is null whenever
            // getImportedEquation found no text.
            if ((equation == null)) {
                expression = null;
            }
            else {
                expression = StringImpl.createString(equation);
            }
            Integer integer = new Integer(entity.getInteger("integerValue"));
            IntegerParameter ip;
            // This standalone path passes only the name, equation, value and GUID, so the comment,
            // units, user expression and external driver are not applied here.
            if ((!ParameterTableSponsor.isImportingDesignTable() 
                        && (guid != null))) {
                return Parameter.newIntegerParameter(name, equation, integer, guid);
            }
            else {
                // Without an import table the entity produces no object at all.
                if ((table == null)) {
                    return null;
                }
                else {
                    ip = table.newIntegerParameter(name, equation, integer, false);
                    // The table may return null, and that null is passed on as the import result.
                    if ((ip != null)) {
                        ip.setGuid(guid);
                        ip.setComment(this.getImportedParameterComment(entity));
                        ip.setUnits(this.getImportedParameterUnits(entity));
                        ip.setUserExpression(expression);
                        ExternalParameterDriver externalParameterDriver = this.getImportedParameterDriver(entity);
                        // The parameter is marked externally driven only when the entity
                        // references a driver object.
                        if ((externalParameterDriver != null)) {
                            ip.setExternallyDriven(true);
                            ip.setExternalDriver(this.getImportedParameterDriver(entity));
                        }
                    }
                    return ip;
                }
            }
        }
    }
}
