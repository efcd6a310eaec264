/*
 * Factory choosing between the ADO-backed wrappers and the embedded-database adapters for
 * commands, connections and recordsets. The choice is fixed at construction, so every object from
 * one producer belongs to the same implementation, which the casts inside the commands and
 * recordsets require.
 */
using com.ms.vjsharp.lang;
using System.Runtime;
namespace com.renvonix.database {
    public sealed class ADOObjectProducer {
        public const int ADO_DB = 0;
        public const int RENVONIX_DB = 1;
        /// <summary>
        /// Readonly, so a producer cannot switch implementations after handing out objects.
        /// </summary>
        public readonly int implementation;
        public ADOObjectProducer(int implementation) {
            this.implementation = implementation;
            // Only 0 and 1 are accepted; 2, for example, throws here, so no producer exists with
            // any other value.
            switch (implementation) {
                case ADO_DB:
                case RENVONIX_DB:
                {
                } break;
                default:
                {
                    throw new java.lang.RuntimeException("ADOObjectProducer: invalid implementation " + implementation);
                }
            }
        }
        public IADOCommand newCommand() {
            switch (this.implementation) {
                case ADO_DB:
                {
                    return new ADOCommandWrapper();
                }

                case RENVONIX_DB:
                {
                    return new ADOCommandAdapter();
                }

                // Never reached, since the constructor rejects every other value and the field
                // cannot change.
                default:
                {
                    return null;
                }
            }
        }
        public IADOConnection newConnection() {
            switch (this.implementation) {
                case ADO_DB:
                {
                    return new ADOConnectionWrapper();
                }

                case RENVONIX_DB:
                {
                    return new ADOConnectionAdapter();
                }

                default:
                {
                    return null;
                }
            }
        }
        public IADORecordset newRecordset() {
            switch (this.implementation) {
                case ADO_DB:
                {
                    return new ADORecordsetWrapper();
                }

                case RENVONIX_DB:
                {
                    return new ADORecordsetAdapter();
                }

                default:
                {
                    return null;
                }
            }
        }
    }
}
