/// <summary>
/// Hero with eight moves per turn, attack 6 and defense 3, and no ammo.
/// </summary>
public class HeroCavalry : Hero
{
    public HeroCavalry()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Cavalry";
        attack = 6;
        defense = 3;
        maxHealth = 3;
        maxMove = 8;
        attackSoundName = AttackSoundName.GeneralAttack;


        InitStats();
    }
}
