/*
 * Connects a Unit to its scene object: sprites, health bar, owner colours, sounds and selection
 * blinking. Attacks run in stages gated by the AudioSource. MeleeAttack or RangedAttack plays the
 * attack sound, and Update rolls the attack once the sound stops. A hit calls the defender's
 * TakeDamage, which plays the hit sound; that unit's Update then applies the damage and, at 0
 * health, plays the death sound before removing and destroying the unit. Stages set
 * WaitingOnAction while a sound plays and DoneWithAction afterwards.
 */
using UnityEngine;

public class UnitMono : MonoBehaviour
{

    public Unit unit;

    public Transform healthBar;
    public GameObject actionLeftIndicator;

    public GameObject unitGraphics;
    public SpriteRenderer baseGraphics;
    public SpriteRenderer detailsGraphics;

    public bool isBlinking = false;
    public bool isAttacking = false;
    public bool isDying = false;
    /// <summary>
    /// Pending damage held until the hit sound ends; 0 means no damage is pending.
    /// </summary>
    public int isTakingDamage = 0;
    /// <summary>
    /// Seconds between showing and hiding, so one full blink cycle takes 1 second.
    /// </summary>
    private float blinkFrequency = 0.5f;
    private float newBlinkTiming;

    protected AudioClip attackSound;
    protected AudioClip hitSound;
    protected AudioClip dieSound;

    protected AudioSource audioSource;
    protected float normalVolume = 0.45f;
    protected float deathVolume = 1f;

    /// <summary>
    /// Defender stored when the attack starts and rolled against once the sound ends.
    /// </summary>
    protected Unit targetUnit;


    public void Update()
    {
        if (isBlinking)
        {
            // The timer's old value is always in the past, so the first check after StartBlinking
            // toggles at once.
            if (Time.time >= newBlinkTiming)
            {
                newBlinkTiming = Time.time + blinkFrequency;
                unitGraphics.SetActive(!unitGraphics.activeSelf);
            }
        }

        // Every stage waits for the current sound to end, and the else-if chain runs at most one
        // stage per frame.
        if (!audioSource.isPlaying)
        {
            if (isAttacking == true)
            {                
                // Set before Attack because a hit calls the defender's TakeDamage, which sets
                // WaitingOnAction again; in the reverse order this line would clear that wait.
                GameManager.SetWaitingState(WaitingState.DoneWithAction);
                // Cleared first so that the attack is rolled only once.
                isAttacking = false;

                unit.Attack(targetUnit);                

                CheckIfTurnIsOver();
            }
            else if (isTakingDamage > 0)
            {
                unit.TakeDamage(isTakingDamage);

                // A killed unit waits for its death sound, and the isDying branch removes it on a
                // later frame.
                if (unit.currentHealth <= 0)
                {
                    isDying = true;

                    audioSource.volume = deathVolume;
                    audioSource.PlayOneShot(dieSound);
                }
                else
                {
                    RefreshHealthBar();

                    // Only a survivor ends the wait here; after a death, the isDying stage ends
                    // it.
                    GameManager.SetWaitingState(WaitingState.DoneWithAction);                    
                }

                Combat.HideUnitDetails(unit);
                Combat.ShowUnitDetails(unit);

                isTakingDamage = 0;
            }
            else if (isDying)
            {
                Combat.HideUnitDetails(unit);
                GameManager.SetWaitingState(WaitingState.DoneWithAction);
               
                // Removed from its owner's list before the object goes, so turn checks no longer
                // see it.
                CombatManager.RemoveUnitFromCombat(unit);


                GameObject.Destroy(this.gameObject);
            }
        }
    }


    public void Init()
    {
        // Expects the prefab's fixed child names; a missing child makes Find return null and the
        // chained call throw.
        healthBar = this.gameObject.transform.Find("HealthBar").Find("Bar").Find("Square");
        actionLeftIndicator = this.gameObject.transform.Find("ActionLeftIndicator").gameObject;
        actionLeftIndicator.SetActive(false);

        unitGraphics = transform.Find("Graphics").gameObject;
        baseGraphics = transform.Find("Graphics").Find("Unit").GetComponent<SpriteRenderer>();
        detailsGraphics = transform.Find("Graphics").Find("Details").GetComponent<SpriteRenderer>();

        


        // Heroes load from a Hero-prefixed name: HeroArcher has unitType Archer and uses
        // UnitGraphics/HeroArcher, while a plain Archer uses UnitGraphics/Archer.
        string unitTypeFolder = (unit is Hero) ? ("Hero" + unit.unitType) : unit.unitType;
        Sprite detailsSprite = Resources.Load<Sprite>("UnitGraphics/" + unitTypeFolder + "Details");
        if (detailsSprite != null)
        {
            detailsGraphics.sprite = detailsSprite;
        }
        baseGraphics.sprite = Resources.Load<Sprite>("UnitGraphics/" + unitTypeFolder);
        // Needs unit.owner to be set, because the owner colour tints the details and the
        // indicator.
        detailsGraphics.color = unit.owner.emperorColor;

        audioSource = gameObject.GetComponent<AudioSource>();
        attackSound = Resources.Load<AudioClip>("Audio/Special Effects/Combat/" + unit.attackSoundName.ToString());
        hitSound = Resources.Load<AudioClip>("Audio/Special Effects/Combat/Hit");
        dieSound = Resources.Load<AudioClip>("Audio/Special Effects/Combat/Die");        
        audioSource.clip = attackSound;


        Color color = unit.owner.emperorColor;
        // The fill gets the translucent owner colour and the border the full one.
        SpriteRenderer fill = gameObject.transform.Find("UnitOwnerIndicator").Find("Fill").GetComponent<SpriteRenderer>();
        fill.color = new Color(color.r, color.g, color.b, 0.3f);
        SpriteRenderer border = gameObject.transform.Find("UnitOwnerIndicator").Find("Fill").Find("Border").GetComponent<SpriteRenderer>();
        border.color = color;

        // Refills ammo, health and moves; attacks per turn stay as InitStats set them.
        unit.currentAmmo = unit.maxAmmo;
        unit.currentHealth = unit.maxHealth;
        unit.currentMove = unit.maxMove;


        RefreshHealthBar();
    }


    public void MoveToTile(GridTile newTile)
    {
        // Each call costs one move, whatever the distance to newTile.
        unit.currentMove--;

        // The old tile is cleared before the new one takes this unit, so only the occupied tile
        // points to it.
        unit.currentTile.unitOnTile = null;
        unit.currentTile = newTile;
        unit.currentTile.unitOnTile = this;

        gameObject.transform.position = newTile.position;

        CheckIfTurnIsOver();
    }

    public void SpawnAtTile(GridTile tileToSpawn, Unit unit)
    {
        this.unit = unit;
        this.unit.currentTile = tileToSpawn;

        transform.position = tileToSpawn.position;

        Init();
    }

    public void MeleeAttack(UnitMono target)
    {
        if (GameManager.waitingState != WaitingState.NotWaiting)
        {
            GameManager.SetWaitingState(WaitingState.WaitingOnAction);
            isAttacking = true;

            audioSource.volume = normalVolume;
            audioSource.PlayOneShot(attackSound);

            // Attacking ends movement for the turn; a melee attack uses no ammo.
            unit.currentMove = 0;
            unit.currentAttacksPerTurn--;

            targetUnit = target.unit;
        }        
    }

    public void RangedAttack(UnitMono target)
    {
        if (GameManager.waitingState != WaitingState.NotWaiting)
        {
            GameManager.SetWaitingState(WaitingState.WaitingOnAction);
            isAttacking = true;

            audioSource.volume = normalVolume;
            audioSource.PlayOneShot(attackSound);

            unit.currentMove = 0;
            unit.currentAttacksPerTurn--;
            // A ranged attack also uses one shot; ClickedOnUnit calls this only when ammo is left.
            unit.currentAmmo--;

            targetUnit = target.unit;
        }
    }

    public void CheckIfTurnIsOver()
    {        
        Debug.Log("Checking if turn is over for " + name + " moves: " + unit.currentMove + ", attacks: " + unit.currentAttacksPerTurn);
        Combat.ShowUnitDetails(unit);

        // Ends only when moves and attacks are both used up: a Thief with no moves left still
        // needs all three attacks spent first.
        if (unit.currentMove <= 0 && unit.currentAttacksPerTurn <= 0)
        {
            Debug.Log("Turn is over");
            CombatTurnOver();
        }

    }

    public void CombatTurnOver()
    {
        actionLeftIndicator.SetActive(false);

        unit.combatTurnDone = true;
        // UnselectUnit needs this unit to be selected, or it dereferences null.
        CombatManager.UnselectUnit();
        Combat.HideUnitDetails(unit);

        bool turnOver = true;
        // Any unit in the current list that is not done keeps the emperor's turn going; dead units
        // have already left the list through RemoveUnitFromCombat.
        foreach (Unit u in CombatManager.GetUnitListWhoseTurnItCurrentlyIs())
        {
            if (!u.combatTurnDone)
            {
                turnOver = false;
                break;
            }
        }

        if (turnOver)
        {
            GameManager.SetGameState(GameState.StartNextEmperorCombatTurn);
        }
    }

    public void StartNewCombatTurn()
    {
        actionLeftIndicator.SetActive(true);
    }

    public void TakeDamage(int amount)
    {
        GameManager.SetWaitingState(WaitingState.WaitingOnAction);

        isTakingDamage = amount;

        audioSource.volume = normalVolume;
        audioSource.PlayOneShot(hitSound);
    }

    public void RefreshHealthBar()
    {
        // Offset of the bar from the unit's x: full health gives 0, half health gives (0.5 - 1) *
        // 0.76 = -0.38, and zero health gives -0.76; the float cast avoids integer division.
        float mod = ((float)unit.currentHealth / unit.maxHealth - 1f) * 0.76f;
        healthBar.position = new Vector3(mod + this.gameObject.transform.position.x, healthBar.position.y, healthBar.position.z);
    }

    public void StartBlinking()
    {
        isBlinking = true;
    }

    public void StopBlinking()
    {
        isBlinking = false;
        unitGraphics.SetActive(true);
    }

    public void ClickedOnUnit()
    {
        //If no unit is selected, and this unit is clicked on, and it's the same emperor as currently is the turn, and it's not in combatTurnDone,
        //Then select the unit
        if (CombatManager.selectedUnit == null && unit.owner == CombatManager.currentTurnEmperor && !unit.combatTurnDone)
        {
            CombatManager.SelectUnit(unit);
        }
        //Else if the selected unit is this unit, then unselect the unit
        else if (CombatManager.selectedUnit != null && CombatManager.selectedUnit == unit)
        {
            CombatManager.UnselectUnit();
        }
        //Else if the selected unit is not null, and the selected unit is not the same emperor as this unit,
        //then this unit is the target for an attack
        else if (CombatManager.selectedUnit != null && CombatManager.selectedUnit.owner != unit.owner)
        {            
            //Melee attack
            if (unit.currentTile.TileIsAdjacentToSelectedUnit())
            {
                if (CombatManager.selectedUnit.currentAttacksPerTurn > 0)
                {
                    Debug.Log("melee");
                    CombatManager.selectedUnit.unitMono.MeleeAttack(this);
                }
            }
            //Ranged attack
            else if (unit.currentTile.TileIsInsideAttackRangeOfSelectedUnit() && CombatManager.selectedUnit.currentAmmo > 0)
            {
                if (CombatManager.selectedUnit.currentAttacksPerTurn > 0)
                {
                    Debug.Log("ranged");
                    CombatManager.selectedUnit.unitMono.RangedAttack(this);
                }
            }            
        }

        Combat.ShowUnitDetails(unit);
    }

}
