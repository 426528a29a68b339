/// <summary>
/// A turn holds one of the first two states; NotWaiting is the state before a battle runs.
/// </summary>
public enum WaitingState
    {
        WaitingOnAction,
        DoneWithAction,
        NotWaiting
    }
