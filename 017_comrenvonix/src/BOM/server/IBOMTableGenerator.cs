#pragma warning disable 1591

namespace com.renvonix.BOM.server {
// Referenced classes of package com.renvonix.BOM.server:
//            IBOMTable, IBOMTableEdit

public interface IBOMTableGenerator
{

    /// <summary>
    /// Fills or refreshes the table from the source through tableEdit; returns a bool result.
    /// </summary>
    bool updateTable( IBOMSource source, IBOMTable tableQuery, IBOMTableEdit tableEdit );
}

}
