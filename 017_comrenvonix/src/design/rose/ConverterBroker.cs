/*
 * Bundles an AP203Converter with the workspace converter that supplies its conversion helper.
 * Callers can export assembly data and reach that same helper through one object. The constructor
 * stores both inputs before building the AP203 converter, which is wired to the rose design, the
 * helper and back to this broker.
 */
using RoseDesign = com.renvonix.rose.RoseDesign;

namespace com.renvonix.design.rose
{
public class ConverterBroker
{
    private DesignWorkspaceConverter designWorkspaceConverter;
    private AP203Converter ap203Converter;

    private RoseDesign roseDesign;

    public ConverterBroker(RoseDesign roseDesign, DesignWorkspaceConverter designWorkspaceConverter) {
        this.roseDesign = roseDesign;
        this.designWorkspaceConverter = designWorkspaceConverter;
        // Must run after both fields are set, because initializeConverters reads roseDesign and
        // designWorkspaceConverter.
        this.initializeConverters();
    }

    public virtual void export203Data(com.renvonix.design.server.DesignAssembly assembly) {
        ap203Converter.exportAP203Data(assembly);
    }

    public virtual AP203CMConversionHelper getConversionHelper() {
        return designWorkspaceConverter.getAP203CMConversionHelper();
    }

    private void initializeConverters() {
        this.ap203Converter = new AP203Converter(null);
        this.ap203Converter.setRoseDesign(this.roseDesign);
        this.ap203Converter.setAP203CMConversionHelper(designWorkspaceConverter.getAP203CMConversionHelper());
        this.ap203Converter.registerConverterBroker(this);
    }
}
}
