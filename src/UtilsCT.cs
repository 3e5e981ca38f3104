public partial class RMScript
{
    /// <summary>
    /// The melee and ranged forms differ only in the damage type they pass on, which also goes,
    /// upper-cased, into the trigger's name.
    /// </summary>
    public void UtilsCT_ModifyUnitMeleeDPS(int playerID, string strUnit, float nRate1, float nRate2, float nRate3, float nRate4)
    {
        UtilsCT_ModifyUnitDPS(playerID, strUnit, "Melee", nRate1, nRate2, nRate3, nRate4);
    }

    public void UtilsCT_ModifyUnitRangedDPS(int playerID, string strUnit, float nRate1, float nRate2, float nRate3, float nRate4)
    {
        UtilsCT_ModifyUnitDPS(playerID, strUnit, "Ranged", nRate1, nRate2, nRate3, nRate4);
    }

    private void UtilsCT_ModifyUnitDPS(int playerID, string strUnit, string strDamageType, float nRate1, float nRate2, float nRate3, float nRate4)
    {
        // The index is appended to the name and advanced afterwards, so each call gets its own
        // trigger, e.g. index 4 gives UtilsCT_RANGED_DPS_4 and the next call uses 5.
        CreateTrigger("UtilsCT_" + strDamageType.ToUpper() + "_DPS_" + m_CurrentCTTriggerIndex);
        SetTriggerRunImmediately(true);
        TriggerEffect_ModifyUnitDPS(playerID, strUnit, strDamageType, nRate1, nRate2, nRate3, nRate4);

        m_CurrentCTTriggerIndex++;
    }
}
