public partial class RMScript
{
    public int UtilsCA_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, Class cSpawnerClass, float locX, float locZ, string strReqQuestVar, int MaintainCount)
    {
        // Passes the caller's camp settings on to Core_MakeCampAtLoc and fixes every other
        // argument (false flags, null strings, zeros, 19.0 and -1), so callers cannot vary them.
        return Core_MakeCampAtLoc(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, false, cSpawnerClass, locX, locZ, null, 0.0f, 0.0f, false, strReqQuestVar, MaintainCount, null, 0.0f, 0.0f, 19.0f, -1);
    }
}
