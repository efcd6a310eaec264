/*
 * Server-side handle on a client session. It exposes the bound user and assistant flags, and
 * forwards calendar events, repository add-item events and typed messages to the client. It also
 * stores the assistant user, sequence, links and client objects, and has lifecycle calls:
 * clientIsReady, setInitialized, syncClient and terminate.
 */
#pragma warning disable 1591

namespace com.renvonix.admin.server {


using System;
using com.renvonix.net;

public interface IClientSessionSynchronous
{

    void clientIsReady();

    void forwardCalendarEvent( ClientCalendarEvent @event );

    int getRenvonixAssistantSequence();

        BoundUser getUser();

    bool isRenvonixAssistant();

    void processRepositoryAddItemEvent( com.renvonix.repository.DesignRepositoryThumbnail repositoryThumbnail, com.renvonix.repository.ItemThumbnail itemThumbnail );

    void setRenvonixAssistantSequence( int sequence );

    void setRenvonixAssistantUser( RenvonixAssistant renvonixAssistant, BoundUser renvonixAssistantUser );

    void setClientRenvonixAssistantLinks( ClientRenvonixAssistantLinks clientRenvonixAssistantLinks );

    void setClientObjects( ClientObjects clientObjects );

    void setInitialized();

    /// <summary>
    /// type is an int code for the message; its values are not defined in this interface.
    /// </summary>
    void sendMessage( com.renvonix.messaging.Message message, int type );

    void setNeedClientRenvonixAssistantLinks();

    void setNeedClientObjects();

    void setObjectUpdated( Object @object );

    void syncClient();

    void terminate( bool normal );
}

}
