/// <summary>
/// A turn holds exactly one of these two states; there is no idle third value.
/// </summary>
public enum WaitingState
    {
        WaitingOnAction,
        DoneWithAction
    }
