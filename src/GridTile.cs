using UnityEngine;

/// <summary>
/// One cell of the map. Its world position is its grid position.
/// </summary>
public class GridTile : MonoBehaviour
{

    public Vector2 position;
    public UnitMono unitOnTile;

    private Color highlightColor = Color.yellow;


    public void HighlightTile()
    {
        GetComponent<SpriteRenderer>().color = highlightColor;
    }

    public void UnHighlightTile()
    {
        GetComponent<SpriteRenderer>().color = Color.white;
    }

    public bool TileIsAdjacentToSelectedUnit()
    {
        return StepsToSelectedUnit() == 1;
    }

    public bool TileIsInsideAttackRangeOfSelectedUnit()
    {
        return StepsToSelectedUnit() <= CombatManager.selectedUnit.range;
    }

    /// <summary>
    /// Counts steps up, down, left and right, so diagonal tiles are two steps away.
    /// </summary>
    private float StepsToSelectedUnit()
    {
        Vector2 unitPosition = CombatManager.selectedUnit.currentTile.position;
        return Mathf.Abs(position.x - unitPosition.x) + Mathf.Abs(position.y - unitPosition.y);
    }

    public void TriggerTile()
    {
        // A unit that died is destroyed and compares equal to null, so its tile counts as empty.
        if (unitOnTile != null)
        {
            unitOnTile.ClickedOnUnit();
        }
        else if (CombatManager.selectedUnit != null && CombatManager.selectedUnit.currentMove > 0 && TileIsAdjacentToSelectedUnit())
        {
            CombatManager.selectedUnit.unitMono.MoveToTile(this);
        }
    }

}
