/*
 * Supplies data for a BOM table, keyed by a repository item and a configuration ID: whether a
 * design exists, property values for given attributes, a parameter value, the constituent parts
 * map and a part's latest version. IBOMTableGenerator.updateTable receives it alongside IBOMTable
 * and IBOMTableEdit.
 */
#pragma warning disable 1591

namespace com.renvonix.BOM.server {


using System;

public interface IBOMSource
{

    bool designExists( com.renvonix.repository.RepositoryReference item, java.lang.Integer configID, bool isConfigurationColumnShown );

    com.fenvovio.jgl.HashMap getConstituentParts();

    java.util.Enumeration getPropertyValues( com.renvonix.repository.RepositoryReference item, java.lang.Integer configID, bool isConfigurationColumnShown, java.util.Enumeration attributes );

    String getParameterValue( com.renvonix.design.server.Design design, java.lang.Integer configID, String propertyID, bool designFullLoaded );

    com.renvonix.repository.RepositoryVersionReference getLatestVersion( com.renvonix.repository.RepositoryReference partRef );
}

}
