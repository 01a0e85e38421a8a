using System;
using UnityEngine;

/// <summary>Applied to PhotonViews. Defines how they will synchronize.</summary>
public enum ViewSynchronization
{
    /// <summary>Writes no data to stream.</summary>
    Off,
    /// <summary>
    /// ViewSynchronization values are implicit: Off is 0, ReliableDeltaCompressed 1, Unreliable 2.
    /// </summary>
    ReliableDeltaCompressed,
    Unreliable,
};

public enum OnSerializeTransform
{
    OnlyPosition,
    OnlyRotation,
    OnlyScale,
    /// <summary>Transmits position and orientation.</summary>
    PositionAndRotation,
    /// <summary>Transmits position, orientation and scale.</summary>
    All,
}

public enum OnSerializeRigidBody
{
    /// <summary>Transmits RigidBody.velocity. Uses less traffic than velocity and angular velocity.</summary>
    OnlyVelocity,
    OnlyAngularVelocity,
    /// <summary>Transmits RigidBody.velocity and angular velocity.</summary>
    All,
}

/// <summary>
/// Numeric values are explicit, so casts from int map to these states; renumbering changes what a
/// cast yields.
/// </summary>
public enum ConnectionState
{
    Disconnected = 0,
    Connecting = 1,
    Connected = 2,
    Disconnecting = 3,
    InitializingApplication = 4
}

/// <summary>
/// These are explicit codes listed out of numeric order. Compare them by name, never by declaration
/// position.
/// </summary>
public enum DisconnectCause
{
    ExceptionOnConnect = 1023,
    TimeoutDisconnect = 1040,
    InternalReceiveException = 1039,
    DisconnectByServer = 1041,
    DisconnectByServerLogic = 1043,
    DisconnectByServerUserLimit = 1042,
    Exception = 1026,
}

/// <summary>
/// Explicit numbering keeps each state's integer fixed; inserting a member must not shift the
/// others.
/// </summary>
public enum PeerState
{
    Uninitialized = 0,
    PeerCreated = 1,
    Connecting = 2,
    Connected = 3,
    Queued = 4,
    Authenticated = 5,
    JoinedLobby = 6,
    DisconnectingFromMasterserver = 7,
    ConnectingToGameserver = 8,
    ConnectedToGameserver = 9,
    Joining = 10,
    Joined = 11,
    Leaving = 12,
    DisconnectingFromGameserver = 13,
    ConnectingToMasterserver = 14,
    ConnectedComingFromGameserver = 15,
    QueuedComingFromGameserver = 16,
    Disconnecting = 17,
    Disconnected = 18,
    ConnectedToMaster = 19,
}

public enum PhotonLogLevel
{
    ErrorsOnly = 0,
    Informational = 1,
    Full = 2,
}

public enum PhotonTargets
{
    All = 0,    // Default. Sends to everyone. This includes the sender of an RPC/PhotonView update, which executes instantly in Unity.
    Others = 1, // Sends to everyone BUT not to the sender of an RPC/PhotonView update.
    MasterClient = 2,  // Sends only to the Master Client.
    AllBuffered = 3,   // Send to all, with callbacks for players who join later (this may have a low performance overhead on join).
    OthersBuffered = 4,    // Send to all others, with callbacks for players who join later (this may have a low performance overhead on join).
}

public enum SendBehavior { 	Constant, RecordThenSend }

public enum SpeakerMode {
	Local, Remote
}

/// <summary>
/// USpeakSettingsData stores Narrow as bit 0x04 in its byte, not as this enum's numeric value.
/// </summary>
public enum BandMode
{
    Narrow = 0,
    Wide = 1,
}
