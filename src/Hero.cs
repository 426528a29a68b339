/*
 * Abstract base for heroes; UnitMono loads their sprites from Hero-prefixed names.
 */
using UnityEngine;

public abstract class Hero : Unit
{

    public virtual void Test()
    {
        Debug.Log("Clicked on hero: " + unitType);
    }

}
