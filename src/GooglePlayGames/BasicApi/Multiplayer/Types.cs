using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Nearby;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// shouldAutoLaunch comes with the match so the handler can decide whether to open it straight
    /// away.
    /// </summary>
    public delegate void MatchDelegate(
        TurnBasedMatch match,
        bool shouldAutoLaunch);
}

namespace GooglePlayGames.BasicApi.Events
{
    using System.Collections.Generic;

    /// <summary>
    /// Visibility level of events. Events can be set visibility levels
    /// such as  <see cref="Hidden"/> or <see cref="Revealed"/>
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Events are visible via <see cref="IEventsClient" /> and can
        /// be incremented via <see cref="IEventsClient" />
        /// </summary>
        Hidden = 1,
        /// <summary>
        /// Events are listed via <see cref="IEventsClient" /> but cannot
        /// be incremented. This is the default visibility level for events.
        /// </summary>
        Revealed = 2,
    }


    /// <summary>
    /// Represents the interface for Events.  Event methods will function 
    /// properly with setup and <see cref="PlayGamesPlatform.Authenticate" /> 
    /// has successfully completed.  Methods that mutate events require the 
    /// authenticated user to have previously authorized game scopes.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all events visible to the currently authenticated user.
        /// 
        /// <para>
        /// All Events are fetched regardless of their visibility unless the
        /// <code>source</code> is ReadFromCache in which case only events with
        /// visibility <see cref="EventVisibility.Revealed"/>,
        /// <see cref="EventVisibility.Hidden"/> are fetched.
        /// </para>
        /// </summary>
        ///
        /// <param name="source">If set to <see cref="DataSource.ReadCacheOrNetwork" />
        /// then a call will be made to return data from the device cache, before
        /// the data is refreshed from the network (if the device has access).  If
        /// set to <see cref="DataSource.ReadNetworkOnly" />
        /// then the request will block waiting for a network response, failing if
        /// the device does not have access to the network.</param>
        /// <param name="callback">Called with the results of the call.  Guaranteed
        /// to not be <c>null</c>.  The status code indicates how successful the
        /// call was, and the list contains the returned events if any.</param>
        void FetchAllEvents(DataSource source,
            System.Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches a single event by id visible to the currently authenticated user.
        /// 
        /// </summary>
        ///
        /// <param name="source">If set to <see cref="DataSource.ReadCacheOrNetwork" />
        /// then a call will be made to return data from the device cache, before
        /// the data is refreshed from the network (if the device has access).  If
        /// set to <see cref="DataSource.ReadNetworkOnly" />
        /// then the request will block waiting for a network response, failing if
        /// the device does not have access to the network.</param>
        /// <param name="eventId">The identifier assigned to the Event in the
        /// Developers Console.</param>
        /// <param name="callback">Called with the results of the call.  Guaranteed
        /// to not be <c>null</c>.  The status code indicates how successful the
        /// call was, and the list contains the returned events if any.</param>
        void FetchEvent(DataSource source,
            string eventId, System.Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the specified event by some number of steps.
        /// 
        /// <para>
        /// Incrementing an event will affect all subsequent fetches, whether
        /// they are from network or cache.
        /// </para>
        /// </summary>
        ///
        /// <param name="eventId">The identifier assigned to the Event in the
        /// Developers Console.</param>
        /// <param name="stepsToIncrement">Number of steps to increment the
        /// event by. This value can be any positive integer, and it will be
        /// added to the currently accumulated number of steps on the server
        /// and in the local cache (if present).</param>
        void IncrementEvent(string eventId,
            uint stepsToIncrement);
    }

}

namespace GooglePlayGames.BasicApi.Quests
{
    using System.Collections.Generic;
    using BasicApi;

    /// <summary>
    /// Reasons why there was a failure attempting to accept a quest.
    /// </summary>
    public enum QuestAcceptStatus
    {
        /// <summary>
        /// Unnumbered, so Success is 0 and also the default value. Reordering members changes the
        /// numbers any stored or compared value depends on.
        /// </summary>
        Success,
        BadInput,
        InternalError,
        NotAuthorized,
        Timeout,
        QuestNoLongerAvailable,
        QuestNotStarted
    }

    /// <summary>
    /// Reasons why there was a failure attempting to claim a milestone
    /// </summary>
    public enum QuestClaimMilestoneStatus
    {
        /// <summary>
        /// Same layout as QuestAcceptStatus: Success is 0, and the first four failure reasons share
        /// their positions with it.
        /// </summary>
        Success,
        BadInput,
        InternalError,
        NotAuthorized,
        Timeout,
        MilestoneAlreadyClaimed,
        MilestoneClaimFailed
    }


    /// <summary>
    /// The possible states of a milestone
    /// </summary>
    public enum MilestoneState
    {
        /// <summary>
        /// The milestone for the user hasn't yet begun.  Not claimable.
        /// </summary>
        NotStarted = 1,
        /// <summary>
        /// The milestone for the user is in progress.  Not claimable.
        /// </summary>
        NotCompleted = 2,
        /// <summary>
        /// The milestone for the user is completed.  Claimable.
        /// </summary>
        CompletedNotClaimed = 3,
        /// <summary>
        /// The milestone for the user is comepleted and the reward has
        /// been claimed.  Not claimable.
        /// </summary>
        Claimed = 4
    }

    /// <summary>
    /// The possible states of a quest.
    /// </summary>
    public enum QuestState
    {
        /// <summary>
        /// The quest is partially visible to the user, but it hasn't become
        /// active.  The user needs to wait before they're able to view this
        /// quest in detail or participate in it (i.e., it will appear in the
        /// list of upcoming quests coming from <see cref="IQuestsClient" />).
        /// </summary>
        Upcoming = 1,
        /// <summary>
        /// The quest is visible to the user and can be accepted.
        /// (i.e., it will appear in the list of open quests coming from <see cref="IQuestsClient" />).
        /// </summary>
        Open = 2,
        /// <summary>
        /// The quest has been accepted by the user and progress can be made.
        /// </summary>
        Accepted = 3,
        /// <summary>
        /// The user has completed this quest.
        /// </summary>
        Completed = 4,
        /// <summary>
        /// The is no longer available to the users.  This is similar to the completed state.
        /// </summary>
        Expired = 5,
        /// <summary>
        /// This is a terminal state of the quest indicating that the quest
        /// was accepted by the player, but that they failed to complete the
        /// quest in time or meet other quest requirements.
        /// </summary>
        Failed = 6
    }
}

namespace GooglePlayGames.BasicApi.SavedGame {
    using System;
    using System.Collections.Generic;
    using GooglePlayGames.BasicApi;
    using UnityEngine;

    /// <summary>
    /// Resolver for a conflict involving snapshots. This interface is used by
    /// the application to specify the resolution of the conflict.
    /// </summary>
    public interface IConflictResolver {
        
        /// <summary>
        /// Chooses the metadata. 
        /// </summary>
        /// <param name="chosenMetadata">The metadata version chosen as the
        /// conflict resolution. Valid values are one of the metadata passed
        /// to the conflict resolution callback.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }

    /// <summary>
    /// Callack function for resolving a conflict between two saved games.  The
    /// implementation of the conflict callback should inspect the original
    /// snapshot and the unmerged snapshot, decide what the correctly merged
    /// state is, write this to the unmerged snapshot (ideally creating a new
    /// snapshot via
    /// <see cref="ISavedGameClient.OpenWithAutomaticConflictResolution" />).
    /// The conflict is
    /// resolved via a call to
    /// <see cref="IConflictResolver.ChooseMetadata" />.
    /// This method may be called for each conflict.
    /// </summary>
    /// <remarks>
    /// The conflict may be resolved through saving the game with the merged
    /// results or by resolving the conflict with the merged data.
    /// </remarks>
    public delegate void ConflictCallback(IConflictResolver resolver,
                                          ISavedGameMetadata original,
                                          byte[] originalData,
                                          ISavedGameMetadata unmerged,
                                          byte[] unmergedData);
    
    /// <summary>
    /// Conflict Resolution Strategy when invoking an open call with a specified
    /// conflict callback. If the unmerged snapshot has a longer play time
    /// UseLongestPlaytime should be specified.
    /// If you have a more custom conflict resolution mechanism, then the
    /// ResolveConflict callback function must be specified to explicitly
    /// state how conflicts should be resolved in your game.
    /// Please see the 'Conflict Management' section
    /// of the Saved Games documentation for more information.
    /// </summary>
    public enum ConflictResolutionStrategy {
        /// <summary>
        /// Conflict resolution should use the snapshot with the longest 
        /// playtime.
        /// </summary>
        UseLongestPlaytime = 0,
        /// <summary>
        /// Conflict resolution should use the original snapshot.
        /// </summary>
        UseOriginal = 1,
        /// <summary>
        /// Conflict resolution should use the unmerged snapshot.
        /// </summary>
        UseUnmerged = 2
    }
    
}

namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Success is 0 and therefore the default value, so an unset status reads as Success.
    /// </summary>
    public enum InitializationStatus
    {
        Success,
        VersionUpdateRequired,
        InternalError
    }

    /// <summary>
    /// Discovery listener interface. 
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when the discovery mechanism finds an endpoint this 
        /// device may want to connect to.
        /// </summary>
        /// <param name="discoveredEndpoint">Discovered endpoint.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);
        
        /// <summary>
        /// Callback for when the discovery mechanism determines it can        
        /// no longer connect to an endpoint it 
        /// previously found (e.g. because it went out of range).
        /// </summary>
        /// <param name="lostEndpointId">Lost endpoint's identifier.</param>
        void OnEndpointLost(string lostEndpointId);
    }

    /// <summary>
    /// Message listener interface.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// This method is called when a message is received.
        /// </summary>
        /// <param name="remoteEndpointId">Endpoint identifier of the sender.
        /// </param>
        /// <param name="data">Message payload.</param>
        /// <param name="isReliableMessage">If set to <c>true</c>
        /// then the message was sent reliably.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data,
            bool isReliableMessage);
        
        /// <summary>
        /// Callback for when a remote endpoint we are connected to is 
        /// disconnected.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
        
    }
}
