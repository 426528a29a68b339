using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the map from mapLayout, one tile object a cell, and puts each side's units on its
/// starting tiles.
/// </summary>
public static class GridManager
{

    private const TileNames G = TileNames.GrassTile;
    private const TileNames R = TileNames.RiverTile;
    private const TileNames F = TileNames.ForestTile;
    private const TileNames B = TileNames.BridgeTile;

    /// <summary>
    /// Indexed [x, y], so each line below is one column of the map, from y = 0 at the bottom up.
    /// </summary>
    public static TileNames[,] mapLayout = new TileNames[,]
    {
        { F, F, G, G, G, G, G, G, F, F },
        { F, G, G, G, G, G, G, G, G, F },
        { G, G, G, F, G, G, F, G, G, G },
        { G, G, G, G, G, G, G, G, G, G },
        { G, G, G, G, G, G, G, G, G, G },
        { G, G, G, G, G, G, G, G, G, G },
        { G, G, G, G, G, G, G, G, G, G },
        { R, R, B, R, R, B, R, R, B, R },
        { G, G, G, G, G, G, G, G, G, G },
        { G, G, G, G, G, G, G, G, G, G },
        { G, G, G, G, G, G, G, G, G, G },
        { G, G, G, G, G, G, G, G, G, G },
        { G, G, G, F, G, G, F, G, G, G },
        { F, G, G, G, G, G, G, G, G, F },
        { F, F, G, G, G, G, G, G, F, F }
    };

    /// <summary>
    /// The column each side's units start in, in turn order, one unit a tile from y = 0 up.
    /// </summary>
    private static int[] startingColumns = { 5, 9 };

    private static GridTile[,] tiles;


    public static void CreateMap()
    {
        tiles = new GridTile[mapLayout.GetLength(0), mapLayout.GetLength(1)];
        for (int x = 0; x < mapLayout.GetLength(0); x++)
        {
            for (int y = 0; y < mapLayout.GetLength(1); y++)
            {
                GameObject tileObject = new GameObject(mapLayout[x, y] + " " + x + "," + y);
                tileObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("TileGraphics/" + mapLayout[x, y]);
                GridTile tile = tileObject.AddComponent<GridTile>();
                tile.position = new Vector2(x, y);
                tileObject.transform.position = tile.position;
                tiles[x, y] = tile;
            }
        }

        for (int side = 0; side < CombatManager.unitList.Length; side++)
        {
            List<Unit> units = CombatManager.unitList[side];
            for (int i = 0; i < units.Count; i++)
            {
                SpawnUnit(units[i], tiles[startingColumns[side], i]);
            }
        }
    }

    /// <summary>
    /// Returns null off the map, and before a map is built.
    /// </summary>
    public static GridTile GetTileAt(Vector2 position)
    {
        int x = (int)position.x;
        int y = (int)position.y;
        if (tiles == null || x < 0 || y < 0 || x >= tiles.GetLength(0) || y >= tiles.GetLength(1))
        {
            return null;
        }
        return tiles[x, y];
    }

    /// <summary>
    /// Builds the unit's view with the children that UnitMono.Init looks up, and places it.
    /// </summary>
    private static void SpawnUnit(Unit unit, GridTile tile)
    {
        GameObject unitObject = new GameObject(unit.unitName + " (" + unit.unitType + ")");
        AddChild(AddChild(AddChild(unitObject, "HealthBar"), "Bar"), "Square");
        AddChild(unitObject, "ActionLeftIndicator");
        GameObject graphics = AddChild(unitObject, "Graphics");
        AddChild(graphics, "Unit").AddComponent<SpriteRenderer>();
        AddChild(graphics, "Details").AddComponent<SpriteRenderer>();
        GameObject fill = AddChild(AddChild(unitObject, "UnitOwnerIndicator"), "Fill");
        fill.AddComponent<SpriteRenderer>();
        AddChild(fill, "Border").AddComponent<SpriteRenderer>();
        unitObject.AddComponent<AudioSource>();

        UnitMono unitMono = unitObject.AddComponent<UnitMono>();
        unitMono.SpawnAtTile(tile, unit);
        unit.unitMono = unitMono;
        tile.unitOnTile = unitMono;
    }

    private static GameObject AddChild(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

}
