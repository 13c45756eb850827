/*
 * Holds the player's per-run stats: energy that recovers over time, coins, distance, kill and
 * combo tallies, hit points and scroll counts. Most counters are kept only as strings from
 * MD5Code.Encode, and every read turns them back into numbers with MD5Code.Decode and a parse.
 * Armor, revive count and the crystal flag are plain fields. The five rune counts keep no state
 * here and read and write the saved currency through LTUIInterface. ResetAttribute sets the
 * starting values for a run, UpdateAttribute must run each frame for energy to recover, and
 * InitArmor sets armor from the chosen hero.
 */
using UnityEngine;

public class PlayerAttribute {
    private int armor;
    private float energy;
    /// <summary>
    /// Encoded string fields start as null and are only converted to numbers through their
    /// properties.
    /// </summary>
    private string curCoin;
    private string curDistance;
    private bool colorCrystal;
    private int revivable;
    private string multiplier;
    private float energyRecoverTime;
    private float reviveDistance;
    private int tipDistance;
    private string killEnemysCount;
    private string comboCount;
    private string maxComboCount;
    private string wolfCount;
    private string shiguiCount;
    private string shuguaiCount;
    private string flyEnemyCount;
    private string killBossCount;
    private string pickUpEquip;
    private string maxHp;
    private string curHp;
    private string redStoneCount;
    private string greenStoneCount;
    private string blueStoneCount;
    private string cyanStoneCount;
    private string yellowStoneCount;
    private string scrollGreenCount;
    private string scrollBlueCount;
    private string scrollPurpleCount;

    /// <summary>
    /// Starts a run with full energy, zeroed counters, multiplier 1 and a fresh one-second energy
    /// timer. Armor and the rune counts are left alone here: armor comes from InitArmor and the
    /// runes live in the saved currency.
    /// </summary>
    public void ResetAttribute() {
        reviveDistance = 1000;
        tipDistance = 500;
        Energy = 100;
        CurCoin = 0;
        CurDistance = 0;
        energyRecoverTime = 1;

        revivable = 0;
        colorCrystal = false;

        Multiplier = 1;
        KillEnemysCount = 0;
        ComboCount = 0;
        MaxComboCount = 0;
        WolfCount = 0;
        ShiguiCount = 0;
        ShuguaiCount = 0;
        FlyEnemyCount = 0;
        KillBossCount = 0;

        PickUpEquip = false;
        MaxHp = 0;
        CurHp = 0;

        ScrollGreenCount = 0;
        ScrollBlueCount = 0;
        ScrollPurpleCount = 0;
    }

    public void UpdateAttribute() {
        // Each time the timer drops below zero, one point of energy is added and the timer
        // restarts at exactly one second, dropping the overshoot, so at most one point is added
        // per frame. With deltaTime 0.03, the timer is 0.01 after 33 frames, and the 34th frame
        // takes it to -0.02 and adds energy.
        energyRecoverTime -= Time.deltaTime;
        if (energyRecoverTime < 0) {
            ++Energy;
            energyRecoverTime = 1;
        }
    }

    public int Armor { get { return armor; } set { armor = value; } }
    /// <summary>
    /// Every write is clamped to 0..100, so ++Energy at 100 stays at 100 and a larger cost stops at
    /// 0.
    /// </summary>
    public float Energy { get { return energy; } set { energy = Mathf.Clamp(value, 0, 100); } }
    public int CurCoin {
        // Every read decodes and parses the stored string, and every write stores the encoding of
        // the value's text, so 250 is stored as Encode("250"). The encoded properties below follow
        // the same pattern.
        get { return int.Parse(MD5Code.Decode(GetMD5CodeStr(curCoin))); }
        set { curCoin = MD5Code.Encode(string.Empty + value); }
    }
    public float CurDistance {
        get { return float.Parse(MD5Code.Decode(GetMD5CodeStr(curDistance))); }
        set { curDistance = MD5Code.Encode(string.Empty + value); }
    }
    public bool ColorCrystal { get { return colorCrystal; } set { colorCrystal = value; } }
    public int Revivable { get { return revivable; } set { revivable = value; } }
    public int Multiplier {
        get { return int.Parse(MD5Code.Decode(GetMD5CodeStr(multiplier))); }
        set { multiplier = MD5Code.Encode(string.Empty + value); }
    }
    public int KillEnemysCount {
        get { return int.Parse(MD5Code.Decode(GetMD5CodeStr(killEnemysCount))); }
        set { killEnemysCount = MD5Code.Encode(string.Empty + value); }
    }
    public int ComboCount {
        get { return int.Parse(MD5Code.Decode(GetMD5CodeStr(comboCount))); }
        set { comboCount = MD5Code.Encode(string.Empty + value); }
    }
    public int MaxComboCount {
        get { return int.Parse(MD5Code.Decode(GetMD5CodeStr(maxComboCount))); }
        set { maxComboCount = MD5Code.Encode(string.Empty + value); }
    }
    public int WolfCount {
        get { return int.Parse(MD5Code.Decode(GetMD5CodeStr(wolfCount))); }
        set { wolfCount = MD5Code.Encode(string.Empty + value); }
    }
    public int ShiguiCount {
        get { return int.Parse(MD5Code.Decode(GetMD5CodeStr(shiguiCount))); }
        set { shiguiCount = MD5Code.Encode(string.Empty + value); }
    }
    public int ShuguaiCount {
        get { return int.Parse(MD5Code.Decode(GetMD5CodeStr(shuguaiCount))); }
        set { shuguaiCount = MD5Code.Encode(string.Empty + value); }
    }
    public int FlyEnemyCount {
        get { return int.Parse(MD5Code.Decode(GetMD5CodeStr(flyEnemyCount))); }
        set { flyEnemyCount = MD5Code.Encode(string.Empty + value); }
    }
    public int KillBossCount {
        get { return int.Parse(MD5Code.Decode(GetMD5CodeStr(killBossCount))); }
        set { killBossCount = MD5Code.Encode(string.Empty + value); }
    }
    public bool PickUpEquip {
        // The setter stores the text "True" or "False", which bool.Parse accepts back.
        get { return bool.Parse(MD5Code.Decode(GetMD5CodeStr(pickUpEquip))); }
        set { pickUpEquip = MD5Code.Encode(string.Empty + value); }
    }
    public int MaxHp {
        get { return int.Parse(MD5Code.Decode(GetMD5CodeStr(maxHp))); }
        set { maxHp = MD5Code.Encode(string.Empty + value); }
    }
    public int CurHp {
        get { return int.Parse(MD5Code.Decode(GetMD5CodeStr(curHp))); }
        set { curHp = MD5Code.Encode(string.Empty + value); }
    }
    /// <summary>
    /// These rune properties bypass the encoded fields and keep the count in the saved currency.
    /// </summary>
    public int RedStoneCount {
        get { return LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Red_Rune); }
        // Sets an absolute count by adding the difference to the saved currency: with 3 red runes,
        // setting 5 adds 2 and setting 1 adds -2. The getter runs first, so each write also reads
        // the currency once.
        set { LTUIInterface.instance.AddPlayerCurrency(UICurrencyType.Red_Rune, value - RedStoneCount); }
    }
    public int GreenStoneCount {
        get { return LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Green_Rune); }
        set { LTUIInterface.instance.AddPlayerCurrency(UICurrencyType.Green_Rune, value - GreenStoneCount); }
    }
    public int BlueStoneCount {
        get { return LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Blue_Rune); }
        set { LTUIInterface.instance.AddPlayerCurrency(UICurrencyType.Blue_Rune, value - BlueStoneCount); }
    }
    public int CyanStoneCount {
        get { return LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Cyan_Blue_Rune); }
        set { LTUIInterface.instance.AddPlayerCurrency(UICurrencyType.Cyan_Blue_Rune, value - CyanStoneCount); }
    }
    public int YellowStoneCount {
        get { return LTUIInterface.instance.GetPlayerCurrency(UICurrencyType.Yellow_Rune); }
        set { LTUIInterface.instance.AddPlayerCurrency(UICurrencyType.Yellow_Rune, value - YellowStoneCount); }
    }
    public int ScrollGreenCount {
        get { return int.Parse(MD5Code.Decode(GetMD5CodeStr(scrollGreenCount))); }
        set { scrollGreenCount = MD5Code.Encode(string.Empty + value); }
    }
    public int ScrollBlueCount {
        get { return int.Parse(MD5Code.Decode(GetMD5CodeStr(scrollBlueCount))); }
        set { scrollBlueCount = MD5Code.Encode(string.Empty + value); }
    }
    public int ScrollPurpleCount {
        get { return int.Parse(MD5Code.Decode(GetMD5CodeStr(scrollPurpleCount))); }
        set { scrollPurpleCount = MD5Code.Encode(string.Empty + value); }
    }
    private string GetMD5CodeStr(string str) {
        // A null or empty field falls back to the encoding of "0", so numeric properties read as 0
        // before their first write.
        return str != null && !str.Equals(string.Empty) ? str : MD5Code.Encode("0");
    }

    public void InitArmor() {
        // Without the interface instance, armor falls back to 2; otherwise it is the life value of
        // the current hero at its level.
        if (LTUIInterface.instance != null) {
            int curHero = LTUIInterface.instance.getHeroId();
            int level = LTUIInterface.instance.getHeroLevel(curHero);
            Armor = LTUIInterface.instance.getHeroLife(curHero, level);
        }
        else {
            // 默认玩家护甲+2血
            Armor = 2;
        }

        // Runs on both branches after armor is set, and needs Player.self to exist.
        Player.self.ChangeClothes(0);
    }
}
