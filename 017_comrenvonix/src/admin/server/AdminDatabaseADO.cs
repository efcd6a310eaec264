/*
 * Sends SQL statements to named database connectors kept in a map. The constructor creates a
 * connector registered as "Default", and execute falls back to it whenever the identifier is
 * unknown. registerConnector adds further connectors by id, and close closes every connector in
 * the map, the default included.
 */
namespace com.renvonix.admin.server
{
    public class AdminDatabaseADO : com.renvonix.admin.server.IAdminDatabase
    {
        /// <summary>
        /// Passed as the timeout of each wait in AdminDatabaseBlockTransaction.waitForResults, so
        /// it sets how often a blocked waiter checks for application termination.
        /// </summary>
        public const long   TERMINATE_CHECK_INTERVAL = 60000;

        private const string DEFAULT_CONNECTION_IDENTIFIER = "Default";

        /// <summary>
        /// Passed to the default connector as its connectionCount.
        /// </summary>
        private const int    DEFAULT_CONNECTION_COUNT      = 10;

        private readonly string                initializationString;

        private readonly AdminDatabaseConnector defaultConnector;

        private readonly com.fenvovio.jgl.HashMap idToConnectorMap;

        private class DefaultDatabaseConnector : AdminDatabaseConnector
        {
            public DefaultDatabaseConnector(string identifier,string initializationString,int connectionCount)
                : base(identifier,initializationString,connectionCount,true)
            {
            }
        }

        public AdminDatabaseADO(string initializationString)
        {
            idToConnectorMap = new com.fenvovio.jgl.HashMap();

            this.initializationString = initializationString;

            // The final true argument to the base constructor comes only from this subclass; other
            // connectors are built elsewhere.
            defaultConnector = new AdminDatabaseADO.DefaultDatabaseConnector(DEFAULT_CONNECTION_IDENTIFIER,initializationString,DEFAULT_CONNECTION_COUNT);

            idToConnectorMap.add(DEFAULT_CONNECTION_IDENTIFIER,defaultConnector);
        }

        public void close()
        {
            // The elements of the map are the connectors themselves, so this loop closes each one
            // in turn.
            java.util.Enumeration elements = idToConnectorMap.elements();

            while (elements.hasMoreElements())
            {
                ((AdminDatabaseConnector)(elements.nextElement())).close();
            }
        }

        public com.renvonix.admin.IAdminDatabaseRecordset execute(string statement)
        {
            return (execute(DEFAULT_CONNECTION_IDENTIFIER,statement));
        }

        public com.renvonix.admin.IAdminDatabaseRecordset execute(string identifier,string statement)
        {
            // An unknown identifier falls back to the default; for example, execute("Reports", s)
            // with no "Reports" entry runs s on the "Default" connector.
            AdminDatabaseConnector connector = (AdminDatabaseConnector)idToConnectorMap.get(identifier);

            if (connector == null)
            {
                connector = (AdminDatabaseConnector)idToConnectorMap.get(DEFAULT_CONNECTION_IDENTIFIER);
            }
            return (connector.execute(statement));
        }

        public string getAdapterName()
        {
            return ("ADO");
        }

        public string getInitializationString()
        {
            return (initializationString);
        }

        /// <summary>
        /// Both execute and close cast entries to AdminDatabaseConnector, so a connector registered
        /// here must be an instance of that class to be used.
        /// </summary>
        public void registerConnector(string connectionID,com.renvonix.admin.IAdminDatabaseConnector connector)
        {
            idToConnectorMap.add(connectionID, connector);
        }
    }
}
