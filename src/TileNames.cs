/// <summary>
/// Four tile kinds as constants, implicitly numbered 0 to 3 in the order declared here.
/// </summary>
public enum TileNames
    {
        GrassTile,
        RiverTile,
        ForestTile,
        BridgeTile
    }
