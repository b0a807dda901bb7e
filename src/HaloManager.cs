using UnityEngine;

public class HaloManager
{
    //光环
    public const int HALO_CRITICAL         = 1;   //暴击
    public const int HALO_VAMPIRE          = 2;   //吸血
    public const int HALO_DODGE            = 3;   //闪避
    public const int HALO_ATTACK_PLUS      = 4;   //攻击溅射
    public const int HALO_ATTACK_SUPERIMPOSED = 5; //攻击叠加

    /// <summary>
    /// Created on first GetInstance call and shared by every caller afterward.
    /// </summary>
    private static HaloManager _instance = null;

    private float critRate;
    private float critAmt;
    private float vampireAmt;
    private float dodgeAmt;
    private int attackPlusAmt;
    private int attackSuperimposedAmt;
    private int attackSuperimposedAmtCurrent;
    private float protectionAmt;

    private float aiCritRate;
    private float aiCritAmt;
    private float aiVampireAmt;
    private float aiDodgeAmt; 
    private int aiAttackPlusAmt;
    private int aiAttackSuperimposedAmt;
    private int aiAttackSuperimposedAmtCurrent;
    private float aiProtectionAmt;

    //-------------------------
    HaloManager()
    {
    }
        
    //---------------------
    public static HaloManager GetInstance()
    {
        if (HaloManager._instance == null)
        {
            HaloManager._instance = new HaloManager();
        }
        
        return HaloManager._instance;
    }

    //---------------------
    public void InitCharacterHalo()
    {
        // Logs the dodge value kept from earlier fights, before the halo is refreshed.
        Debug.Log("InitCharacterHalo dodgeAmt ="+dodgeAmt);

        UpdateCharacterHalo();
    }
    
    //---------------------
    public void InitAIHalo()
    {
        UpdateAIHalo();
    }

    //--------------------
    public void UpdateCharacterHalo()
    {
    }

    //--------------------
    public void UpdateAIHalo()
    {
    }

    //------------------
    public void ResetCharacterHalo()
    {
        critRate = 0.0f;
        critAmt = 0.0f;
        vampireAmt = 0.0f;
        dodgeAmt = 0.0f;
        attackPlusAmt = 0;
        attackSuperimposedAmt = 0;
        attackSuperimposedAmtCurrent = 0;
        protectionAmt = 0.0f;
    }
    
    //--------------------
    public void ResetAIHalo()
    {
        aiCritRate = 0.0f;
        aiCritAmt = 0.0f;
        aiVampireAmt = 0.0f;
        aiDodgeAmt = 0.0f;
        aiAttackPlusAmt = 0;
        aiAttackSuperimposedAmt = 0;
        aiAttackSuperimposedAmtCurrent = 0;
        aiProtectionAmt = 0.0f;
    }

    //---------------------
    public bool AIHaloDodge()
    {
        if (aiDodgeAmt <= 0.0f)
        {
            return false;
        }

        // Same roll as the character's dodge: aiDodgeAmt 0.1 means rolls 0 to 99 dodge, a 10%
        // chance.
        if (Random.Range(0, 1000) < aiDodgeAmt*1000)
        {
            return true;
        }
        
        return false;
    }
    
    //---------------------
    public bool CharacterHaloDodge()
    {
        if (dodgeAmt <= 0.0f)
        {
            return false;
        }

        // Random.Range with ints returns 0 to 999, so dodgeAmt is a fraction of 1000 rolls. For
        // example, 0.25 succeeds on rolls 0 to 249, a 25% chance, and any value of 1.0 or more
        // always dodges.
        if (Random.Range(0, 1000) < dodgeAmt*1000)
        {
            return true;
        }
        
        return false;

    }
    
    //---------------------
    public float AIHaloCritical()
    {
        if (aiCritAmt <= 1.0f)
        {
            return 1.0f;
        }
        
        if (aiCritRate <= 0.0f)
        {
            return 1.0f;
        }
        
        // Same multiplier rule as the character: 1.0 means no critical.
        if (Random.Range(0, 1000) < aiCritRate*1000)
        {
            return aiCritAmt;
        }
        
        return 1.0f;
    }
    //---------------------
    public float CharacterHaloCritical()
    {
        // critAmt is a damage multiplier that callers apply; at 1.0 or below a crit could not
        // raise damage, so the roll is skipped and a neutral 1.0 is returned.
        if (critAmt <= 1.0f)
        {
            return 1.0f;
        }

        if (critRate <= 0.0f)
        {
            return 1.0f;
        }

        // With critRate 0.3 and critAmt 2.0, rolls 0 to 299 return 2.0 and the rest return 1.0.
        if (Random.Range(0, 1000) < critRate*1000)
        {
            return critAmt;
        }
        
        return 1.0f;
    }
    
    //---------------------
    public float AIVampire()
    {
        return aiVampireAmt;
    }

    //---------------------
    public float CharacterVampire()
    {
        return vampireAmt;
    }

    //---------------------
    public int AIAttackPlusAmt()
    {
        return aiAttackPlusAmt;
    }
    
    //---------------------
    public int CharacterAttackPlusAmt()
    {
        return attackPlusAmt;
    }

    //---------
    public int AIAttackSuperimposedAmt()
    {
        // Returns the accumulated stack, not the per-attack step.
        return aiAttackSuperimposedAmtCurrent;
    }

    //-----------
    public int CharacterAttackSuperimposedAmt()
    {
        // Returns the accumulated stack, not the per-attack step.
        return attackSuperimposedAmtCurrent;
    }

    //---------
    public void CharacterAttack()
    {
        // Each attack adds the per-attack step to the running bonus. With a step of 5, three
        // attacks give 15.
        this.attackSuperimposedAmtCurrent += this.attackSuperimposedAmt;
    }

    //-----------
    public float AIProtectionAmt()
    {
        return aiProtectionAmt;
    }
    
    //---------------------
    public float CharacterProtectionAmt()
    {
        return protectionAmt;
    }

    //---------
    public void AIAttack()
    {
        this.aiAttackSuperimposedAmtCurrent += this.aiAttackSuperimposedAmt;
    }


}
