/*
 * Works out the player's tier from the playerLevel variable in PreInit, then in Init writes it to
 * a quest variable and sets nugget stats from per-tier tables, so PreInit must run first.
 */
using System;

public partial class RMScript
{
    private int _gtTier;

    public void UtilsGT_PreInit()
    {
        // int.Parse throws if playerLevel is set but is not a whole number.
        int nLevel = int.Parse(VariableGet("playerLevel", _gtStartingPlayerLevel.ToString()));
        nLevel = Math.Clamp(nLevel, _gtStartingPlayerLevel, _gtMaxPlayerLevel);
        // Clamping first keeps the tier between zero and the maximum level's tier, so it stays a
        // valid index into the nugget tables.
        _gtTier = (nLevel - _gtStartingPlayerLevel) / _gtLevelsPerTier;
    }

    public void UtilsGT_Init()
    {
        CreateTrigger("UtilsGT_PLAYER_TIER_" + _gtCurrentTrackingIndex);
        SetTriggerRunImmediately(true);
        TriggerEffect_QuestVarSet(_gtPlayerTier, _gtTier);
        TriggerEffect_SetNuggetStats(_gtNuggetHp[_gtTier], _gtNuggetMeleeDps[_gtTier], _gtNuggetRangedDps[_gtTier]);

        _gtCurrentTrackingIndex++;
    }
}
