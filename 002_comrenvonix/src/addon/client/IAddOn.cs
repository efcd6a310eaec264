/*
 * Add-on contract: load into a parent control, run with an engineering session, and unload,
 * optionally forced.
 */
using com.renvonix.engineering;
namespace com.renvonix.addon.client {
    public interface IAddOn {
        void load(com.ms.wfc.ui.Control parent);
        void invoke(com.ms.wfc.ui.Control parent, IEngineeringSession session);
        bool unload(com.ms.wfc.ui.Control parent, bool force);
    }

}
