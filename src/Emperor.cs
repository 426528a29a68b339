using UnityEngine;

/// <summary>
/// One side of a battle. Its colour marks its units, and the computer plays an AI emperor's turns.
/// </summary>
public class Emperor
{
    public string emperorName = "";
    public Color emperorColor = Color.white;
    public bool isAI = false;
}
