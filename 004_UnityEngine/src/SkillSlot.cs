/*
 * Holds one aircraft's picked-up skill: its config values, remaining charges and cooldown clock.
 * Set loads a skill and adds charges, Verify checks whether it can fire, Use spends one charge and
 * Burn trades all remaining charges for energy. Each change is reported through
 * owner.onSkillChanged, so Init must supply the owner before any other call.
 */
using UnityEngine;

public struct SkillSlot
{
    // The gun pickup, whose charges Aircraft.PowerUp counts in clips.
    private static readonly string ClipSkillId = VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42730);

    public bool On;
    public string Id;
    public int Count;
    public float CD;
    public float Consume;
    public bool AimLocked;
    public float AttackRange;
    public string Icon;
    public SightBead sightBead;
    public ShootType shootType;
    public float SetTime;
    private SkillConfig config;
    private float last;
    private Aircraft owner;

    public void Init(Aircraft owner, ShootType type = ShootType.None)
    {
        this.owner = owner;
        this.shootType = type;
    }


    public bool Verify(bool loop = false)
    {
        if (Count <= 0)
            return false;
        // When loop is true the cooldown is ignored and only charges are checked.
        if (Time.time - last < CD && !loop)
            return false;
        return true;
    }


    /// <returns>0 - 1</returns>
    public float CDrate()
    {
        // With CD = 2 and 1 second since the last Use, this returns 0.5.
        return Mathf.Clamp01((Time.time - last) / CD);
    }

    public void Use()
    {
        if ((int)GameInfo.gameType == 0)
        {
            owner.Energy -= Consume;
            if (owner.Energy < 0)
                owner.Energy = 0;
        }
        last = Time.time;
        Count--;
        // Emptying clears the slot, but Icon, CD and Consume keep their last values until the next
        // Set.
        if (Count == 0)
        {
            On = false;
            AimLocked = false;
            Id = string.Empty;
            AttackRange = 0;
        }
        owner.onSkillChanged.Invoke(Id, this, SkillAction.Use);
    }


    public bool Burn()
    {
        if (Count <= 0)
            return false;

        if (owner.IsSelfPlayer())
        {
            GameMain.PlaySound(GlobalVar.AudioId.PowerUpBurn, false);
        }

        if ((int)GameInfo.gameType == 0)
        {
            // The energy refund grows with the owner's distance rank.
            float num = GlobalVar.Const.PowerUpEnergyCharge + GlobalVar.Const.PowerUpEnergyChargeDelta * owner.GetDistanceRank();
            // Clip charges refund in proportion to the clip left: with 30 bullets per clip and
            // Count 15, half of num is added.
            if (Id == ClipSkillId)
                owner.Energy += num * ((float)Count / (float)GlobalVar.Const.GunBulletsPerClip);
            else
                owner.Energy += num;
        }

        Count = 0;
        On = false;
        AimLocked = false;
        Id = string.Empty;
        AttackRange = 0;
        owner.onSkillChanged.Invoke(Id, this, SkillAction.Burn);
        return true;
    }


    public void Remove()
    {
        Count = 0;
        On = false;
        AimLocked = false;
        Id = string.Empty;
        AttackRange = 0;
        owner.onSkillChanged.Invoke(Id, this, SkillAction.Lose);
    }

    public void Set(string id, int count = 1)
    {
        if (string.IsNullOrEmpty(id))
            return;

        // A different skill discards the old charges, while the same id stacks onto them.
        if (id != Id)
        {
            Count = 0;
        }

        config = ConfigManager.GetSkillConfig(id);

        AttackRange = config.AttackRange;
        Icon = config.Icon;
        string[] strs;
        // Only the icon's file name is kept and is rebased into the battle common path.
        strs = Icon.Split('/');
        Icon = ResourcePath.BattleCommon(strs[strs.Length - 1]);
        // The config cooldown is in milliseconds; for example, 1500 becomes 1.5 seconds.
        CD = config.CD / 1000f;

        // A negative config cost means the skill costs the owner's full MaxEnergy.
        long baseec = config.Consume < 0 ? owner.MaxEnergy : config.Consume;
        Consume = baseec;

        Id = id;
        On = true;
        AimLocked = false;
        sightBead = (SightBead)config.SightBead;
        Count += count;
        SetTime = Time.time;
        owner.onSkillChanged.Invoke(Id, this, SkillAction.Eat);
    }

    public void SetAimLocked(bool locked)
    {
        // Returning early here stops repeated Lock events for an unchanged state.
        if (AimLocked == locked)
            return;
        AimLocked = locked;
        owner.onSkillChanged.Invoke(Id, this, SkillAction.Lock);
    }
}
