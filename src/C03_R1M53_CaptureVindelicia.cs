/*
 * Builds a scenario map and sets up enemy reinforcement spawns through the engine's trigger
 * system. Main loads the terrain and the scenario named by the scenarioFile variable and places
 * its objects. It then hands over to PostInitSetup, which lowers enemy unit damage, adds objective
 * and quest-variable triggers, and sets up spawn camps. Each camp builder emits a small chain of
 * triggers (an optional loop, a move, a spawn and an optional delayed start), and all their names
 * carry m_CurrentCampIndex. Trigger conditions and effects are issued without a trigger ID right
 * after CreateTrigger, so the order of these calls decides which trigger each one lands on.
 */
using System;
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();
    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();
    private Class playerGroupingClass = new Class("player Grouping");
    private string m_PopupTextResourceBonus = "{61954}";
    private int m_CurrentCTTriggerIndex = 1001;
    private int m_CurrentCHTriggerIndex = 1001;
    private int m_TechStatusActive = 2;
    private int m_TechStatusObtainable = 1;
    /// <summary>
    /// Eight entries. Each of the three tables below has one row per entry, matched by index, and
    /// each row holds three values; most dummy slots are -1.
    /// </summary>
    private int[] m_TechData_Start = {74, 113, 780, 833, 1916, 1420, 1576, 2364};
    private int[,] m_TechData_Age = {{0, 1, 2}, {110, 111, 112}, {773, 774, 775}, {830, 831, 832}, {1917, 1918, 1919}, {1483, 1418, 1419}, {1573, 1574, 1575}, {2365, 2366, 2367}};
    private int[,] m_TechData_ChampionAge = {{0, 1498, 1179}, {110, 111, 112}, {1777, 1499, 1181}, {1757, 1500, 1180}, {1917, 1992, 1993}, {1483, 1501, 1505}, {1744, 1646, 1648}, {2365, 2467, 2468}};
    private int[,] m_TechData_DummyAge = {{-1, -1, -1}, {442, 443, 444}, {-1, -1, -1}, {-1, -1, -1}, {-1, -1, -1}, {1484, -1, -1}, {-1, -1, -1}, {-1, -1, -1}};
    private int _gtCurrentTrackingIndex = 1001;
    private readonly int _gtLevelsPerTier = 5;
    private readonly int _gtMaxPlayerLevel = 40;
    private readonly float[] _gtNuggetHp = { 150f, 180f, 225f, 450f, 700f };
    private readonly float[] _gtNuggetMeleeDps = { 0.18f, 0.18f, 0.27f, 0.55f, 0.7f };
    private readonly float[] _gtNuggetRangedDps = { 0.15f, 0.15f, 0.27f, 0.55f, 0.7f };
    private readonly string _gtPlayerTier = "GT_PlayerTier";
    private readonly int _gtStartingPlayerLevel = 20;
    /// <summary>
    /// Shared by both camp builders and bumped once at the end of each completed call. For example,
    /// the first camp's parts are named UtilsCA_CAMPA_1001_FACTORY, ..._1001_TRIGGER_SPAWN and so
    /// on, and the next camp uses 1002. An early -1 return from Core_MakeCampInArea leaves it
    /// unchanged.
    /// </summary>
    private int m_CurrentCampIndex = 1001;
    private int m_CurrentGroupIndex = 1001;
    private int m_CurrentForceCompleteIndex = 1;
    private int m_CurrentObjectIndex = 1;
    private int m_CurrentAreaIndex = 1;
    /// <summary>
    /// Population cap checked by every spawn trigger built here: a camp deploys only while the
    /// owning player's population is below 180.
    /// </summary>
    private int m_MaxPopAllowed = 180;
    private string m_DefaultTerrain = "Celtic Alps";
    private int m_EnemyAIPlayerID_2 = 2;
    private int m_EnemyAIPlayerID_3 = 3;
    private int m_EnemyNOAIPlayerID = 5;
    /// <summary>
    /// Name suffix for FactoryEnabler and FactoryDisabler triggers. It starts at 1001 and rises by
    /// one per trigger, so repeated toggles of the same quest variable still get distinct names.
    /// </summary>
    private int m_CurrentTriggerIndex = 1001;

    /// <summary>
    /// Places one factory unit for playerID inside spawnArea and builds the triggers that deploy
    /// strDeployUnit at its position into nArmyID, which is a new army unless nPredefinedArmyID is
    /// given. Returns the spawn trigger ID. When spawnArea is null or strFactoryUnit is null or
    /// empty, it returns -1 and creates nothing.
    /// </summary>
    private int Core_MakeCampInArea(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, Boolean bForceArmy, Class cSpawnerClass, Area spawnArea, float nEdgeDist, float nClassDist, string strCampGrouping, float offsetX, float offsetZ, Boolean bRotate, string strReqQuestVar, int MaintainCount, int nPredefinedArmyID)
    {
        if (spawnArea == null || string.IsNullOrEmpty(strFactoryUnit))
        {
            return -1;
        }

        float nUnitPosX = 0.0f;
        float nUnitPosZ = 0.0f;

        string strCampPrefix = "UtilsCA_CAMPA_";
        string strAutoGather = "true";

        string strActivationLocation = null;

        int nMoveTriggerID = -1;
        int nSpawnTriggerID = -1;
        int nLoopTriggerID = -1;

        int nArmyID = nPredefinedArmyID;
        if (nArmyID == -1)
        {
            nArmyID = CreateArmy(playerID, strCampPrefix + m_CurrentCampIndex + "_ARMY_DEPLOY");
        }

        ObjectDef cFactoryUnit = new ObjectDef(strCampPrefix + m_CurrentCampIndex + "_FACTORY");
        cFactoryUnit.AddItem(strFactoryUnit, 1, 0.0f);
        cFactoryUnit.AddToClass(cSpawnerClass);

        // A zero or negative distance skips the constraint. The edge constraint keeps the factory
        // away from the area's border, and the class constraint spaces it from other members of
        // cSpawnerClass.
        if (nEdgeDist > 0.0f)
        {
            Constraint cEdgeConstraint = new EdgeDistanceConstraint(strCampPrefix + m_CurrentCampIndex + "_EDGE", spawnArea, nEdgeDist);
            cFactoryUnit.AddConstraint(cEdgeConstraint);
        }

        if (nClassDist > 0.0f)
        {
            Constraint cClassConstraint = new ClassDistanceConstraint(strCampPrefix + m_CurrentCampIndex + "_CLASS", cSpawnerClass, nClassDist);
            cFactoryUnit.AddConstraint(cClassConstraint);
        }

        cFactoryUnit.PlaceInArea(playerID, spawnArea, 1);

        // The activation location comes from where the factory actually landed rather than from
        // the area, so units deploy at the factory.
        GetUnitPosition(cFactoryUnit.GetUnitPlacedOfPlayer(playerID), out nUnitPosX, out nUnitPosZ);
        strActivationLocation = GetTriggerLocationString(nUnitPosX, nUnitPosZ);

        // Second army holding only the factory unit; the spawn trigger tests its distance to the
        // activation point.
        int nSpawnArmyID = CreateArmy(playerID, strCampPrefix + m_CurrentCampIndex + "_ARMY_SPAWN");
        AddUnitsToArmy(playerID, nSpawnArmyID, cFactoryUnit.mID);

        if (string.IsNullOrEmpty(strCampGrouping) == false)
        {
            UtilsAH_AddGrouping(playerID, strCampGrouping, nUnitPosX + offsetX, nUnitPosZ + offsetZ, strCampPrefix, m_CurrentCampIndex, bRotate);
        }

        if (string.IsNullOrEmpty(strTargetLoc) == false)
        {
            if (bForceArmy)
            {
                // Trigger that re-issues the move order on a 19-second timer. Its ID is handed to
                // the move trigger's effect below; when bForceArmy is false that ID stays -1.
                nLoopTriggerID = CreateTrigger(strCampPrefix + m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);
                TriggerCondition_Timer(19.0f);

                TriggerEffect_ArmyMove(playerID, nArmyID, strTargetLoc, "true");
            }

            nMoveTriggerID = CreateTrigger(strCampPrefix + m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
            TriggerEffect_ArmyMove(playerID, nArmyID, strTargetLoc, "true", nLoopTriggerID);
        }

        // Spawn trigger timed by nSpawnInterval; it deploys one strDeployUnit at the factory only
        // when every condition added below holds.
        nSpawnTriggerID = CreateTrigger(strCampPrefix + m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);
        TriggerCondition_Timer(nSpawnInterval);

        if (nSpawnArmyID > -1)
        {
            // Requires the factory's army to be within 10 of the point where the factory was
            // placed.
            TriggerCondition_ArmyDistanceToPoint(playerID, nSpawnArmyID, strActivationLocation, "<", 10);
        }

        if (MaintainCount > 0)
        {
            // With MaintainCount 5, a spawn still passes at exactly 5 units, so the count can
            // reach 6. A value of zero or less drops the check.
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<=", MaintainCount);
        }

        if (string.IsNullOrEmpty(strReqQuestVar) == false)
        {
            // A nonzero quest variable blocks spawning. FactoryDisabler sets such a variable to 2,
            // and FactoryEnabler sets it back to 0.
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
        }

        TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);

        // Camps from both builders stop deploying once ATTACK_COMPLETE is nonzero.
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);
        TriggerEffect_ArmyDeploy(playerID, nArmyID, strDeployUnit, strActivationLocation, 1, strAutoGather);
        
        if (nMoveTriggerID > -1)
        {
            // Each deploy also fires the move trigger, sending the army toward strTargetLoc.
            TriggerEffect_FireEvent(nMoveTriggerID);
        }

        if (nStartDelay > 0.0f)
        {
            // With a start delay, the spawn trigger is switched off here, and a separate timer
            // trigger fires its event after nStartDelay seconds.
            SetTriggerActive(false);

            CreateTrigger(strCampPrefix + m_CurrentCampIndex + "_TRIGGER_START", true, false);
            TriggerCondition_Timer(nStartDelay);
            TriggerEffect_FireEvent(nSpawnTriggerID);
        }

        m_CurrentCampIndex++;

        return nSpawnTriggerID;
    }

    /// <summary>
    /// Builds the same trigger chain as Core_MakeCampInArea, but anchored at a map point: locX and
    /// locZ are fractions, converted to meters when no factory is placed. The factory is optional,
    /// its placement is bounded by a min and max distance plus any extra constraints, and the loop
    /// delay is a parameter instead of a fixed 19 seconds. There is no null-area check, so it never
    /// returns -1 early.
    /// </summary>
    private int Core_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, Boolean bForceArmy, Class cSpawnerClass, float locX, float locZ, string strCampGrouping, float offsetX, float offsetZ, Boolean bRotate, string strReqQuestVar, int MaintainCount, List<Constraint> factoryConstraints, float minFactoryDistance, float maxFactoryDistance, float nLoopDelay, int nPredefinedArmyID)
    {
        float nUnitPosX = 0.0f;
        float nUnitPosZ = 0.0f;

        string strCampPrefix = "UtilsCA_CAMPL_";
        string strAutoGather = "true";

        string strActivationLocation = null;

        int nMoveTriggerID = -1;
        int nSpawnTriggerID = -1;
        int nLoopTriggerID = -1;

        int nArmyID = nPredefinedArmyID;
        if (nArmyID == -1)
        {
            nArmyID = CreateArmy(playerID, strCampPrefix + m_CurrentCampIndex + "_ARMY_DEPLOY");
        }

        int nSpawnArmyID = -1;

        if (string.IsNullOrEmpty(strFactoryUnit) == false)
        {
            ObjectDef cFactoryUnit = new ObjectDef(strCampPrefix + m_CurrentCampIndex + "_FACTORY");
            cFactoryUnit.AddItem(strFactoryUnit, 1, 0.0f);

            cFactoryUnit.SetMinDistance(minFactoryDistance);
            cFactoryUnit.SetMaxDistance(maxFactoryDistance);

            cFactoryUnit.AddToClass(cSpawnerClass);

            if (factoryConstraints != null)
            {
                foreach (Constraint c in factoryConstraints)
                {
                    cFactoryUnit.AddConstraint(c);
                }
            }

            cFactoryUnit.PlaceAtLoc(playerID, locX, locZ, 1);

            GetUnitPosition(cFactoryUnit.GetUnitPlacedOfPlayer(playerID), out nUnitPosX, out nUnitPosZ);
            strActivationLocation = GetTriggerLocationString(nUnitPosX, nUnitPosZ);

            nSpawnArmyID = CreateArmy(playerID, strCampPrefix + m_CurrentCampIndex + "_ARMY_SPAWN");
            AddUnitsToArmy(playerID, nSpawnArmyID, cFactoryUnit.mID);
        }
        else
        {
            // No factory, but we still need an activation location.
            nUnitPosX = XFractionToMeters(locX);
            nUnitPosZ = ZFractionToMeters(locZ);
            strActivationLocation = GetTriggerLocationString(nUnitPosX, nUnitPosZ);
        }

        if (string.IsNullOrEmpty(strCampGrouping) == false)
        {
            UtilsAH_AddGrouping(playerID, strCampGrouping, nUnitPosX + offsetX, nUnitPosZ + offsetZ, strCampPrefix, m_CurrentCampIndex, bRotate);
        }

        if (string.IsNullOrEmpty(strTargetLoc) == false)
        {
            if (bForceArmy)
            {
                nLoopTriggerID = CreateTrigger(strCampPrefix + m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);
                TriggerCondition_Timer(nLoopDelay);

                TriggerEffect_ArmyMove(playerID, nArmyID, strTargetLoc, "true");
            }

            nMoveTriggerID = CreateTrigger(strCampPrefix + m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
            TriggerEffect_ArmyMove(playerID, nArmyID, strTargetLoc, "true", nLoopTriggerID);
        }

        nSpawnTriggerID = CreateTrigger(strCampPrefix + m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);

        // Intervals of 5 seconds or less get trigger priority 4; a 9 or 36 second camp leaves the
        // priority unset.
        if (nSpawnInterval <= 5f)
        {
            SetTriggerPriority(4);
        }

        TriggerCondition_Timer(nSpawnInterval);

        // Without a factory, nSpawnArmyID stays -1, so the distance check is skipped and spawning
        // does not depend on any placed unit.
        if (nSpawnArmyID > -1)
        {
            TriggerCondition_ArmyDistanceToPoint(playerID, nSpawnArmyID, strActivationLocation, "<", 10);
        }

        if (MaintainCount > 0)
        {
            // Strict less-than here, unlike the in-area builder: with MaintainCount 5, spawning
            // stops once 5 units exist.
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
        }

        if (string.IsNullOrEmpty(strReqQuestVar) == false)
        {
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
        }

        TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);

        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);
        TriggerEffect_ArmyDeploy(playerID, nArmyID, strDeployUnit, strActivationLocation, 1, strAutoGather);

        if (nMoveTriggerID > -1)
        {
            TriggerEffect_FireEvent(nMoveTriggerID);
        }

        if (nStartDelay > 0.0f)
        {
            SetTriggerActive(false);

            CreateTrigger(strCampPrefix + m_CurrentCampIndex + "_TRIGGER_START", true, false);
            TriggerCondition_Timer(nStartDelay);
            TriggerEffect_FireEvent(nSpawnTriggerID);
        }

        m_CurrentCampIndex++;

        return nSpawnTriggerID;
    }

    /// <summary>
    /// Stops with a failure status if the scenarioFile variable is missing or empty. Otherwise it
    /// loads the terrain and scenario, places the scenario objects into the questTargets class, and
    /// runs PostInitSetup last, so its camps and triggers are added after the scenario content.
    /// </summary>
    public override void Main()
    {
        UtilsGT_PreInit();

        SetStatusText("", 0.01f);

        string scenarioFile = VariableGet("scenarioFile", "");
        if (string.IsNullOrEmpty(scenarioFile))
        {
            SetStatusText("Failed to load. Invalid scenarioFile.", 1.0f);
            return;
        }

        GetTerrain(m_DefaultTerrain);

        InitializeFromScenario(scenarioFile);

        SetSkipBeautify(true);

        Class cQuestTargetClass = new Class("questTargets");
        new ClassDistanceConstraint("quest target constraint", cQuestTargetClass, 30.0f);

        // Scenario objects join cQuestTargetClass, which PostInitSetup later uses as the spawner
        // class for every camp.
        PlaceExternalObjects(cQuestTargetClass, 0f);

        UtilsGT_Init();

        FinishMapVisuals();

        PostInitSetup(cQuestTargetClass);

        SetStatusText("Done.", 1.0f);
    }

    private void FinishMapVisuals()
    {
    }

    /// <summary>
    /// Receives the quest-target class as cSpawnerClass and passes it to each camp it creates.
    /// </summary>
    private void PostInitSetup(Class cSpawnerClass)
    {
        // The same -0.2 value is passed for all four rate arguments of each unit type, for both AI
        // players 2 and 3.
        float nDamageRate = -0.2f;

        // Modify barracks unit stats
        UtilsCT_ModifyUnitMeleeDPS(m_EnemyAIPlayerID_2, "Ce_Inf_Spearman", nDamageRate, nDamageRate, nDamageRate, nDamageRate);
        UtilsCT_ModifyUnitMeleeDPS(m_EnemyAIPlayerID_2, "Ce_Inf_LongSwordsman", nDamageRate, nDamageRate, nDamageRate, nDamageRate);
        UtilsCT_ModifyUnitMeleeDPS(m_EnemyAIPlayerID_2, "Ce_Cav_Horseman", nDamageRate, nDamageRate, nDamageRate, nDamageRate);
        UtilsCT_ModifyUnitRangedDPS(m_EnemyAIPlayerID_2, "Ce_Arc_Slinger", nDamageRate, nDamageRate, nDamageRate, nDamageRate);

        // Modify barracks unit stats
        UtilsCT_ModifyUnitMeleeDPS(m_EnemyAIPlayerID_3, "Ce_Inf_Spearman", nDamageRate, nDamageRate, nDamageRate, nDamageRate);
        UtilsCT_ModifyUnitMeleeDPS(m_EnemyAIPlayerID_3, "Ce_Inf_LongSwordsman", nDamageRate, nDamageRate, nDamageRate, nDamageRate);
        UtilsCT_ModifyUnitMeleeDPS(m_EnemyAIPlayerID_3, "Ce_Cav_Horseman", nDamageRate, nDamageRate, nDamageRate, nDamageRate);
        UtilsCT_ModifyUnitRangedDPS(m_EnemyAIPlayerID_3, "Ce_Arc_Slinger", nDamageRate, nDamageRate, nDamageRate, nDamageRate);

        // Disable barracks after objective unit killed.
        CreateTrigger("FLAG_OBJECTIVE_GAE_KILLED", true, false, false, 4, false, false);

        // Fires when player 2 has no Objective_Gaesatae units left, and sets OBJECTIVE_GAE_KILLED
        // to 1.
        TriggerCondition_PlayerUnitCount(m_EnemyAIPlayerID_2, "Objective_Gaesatae", "==", 0);
        TriggerEffect_QuestVarSet("OBJECTIVE_GAE_KILLED", 1);

        // Force a quick disable/enable so that the AI disables the unit production buildings before you can capture them.
        FactoryDisabler("Stables_3_ISDEAD", 0);
        // The disabler only changes Stables_3_ISDEAD from 0 to 2, and the enabler only from 2 to
        // 0. Starting from 0, the first disabler sets 2 at once, the enabler can restore 0 after
        // its one-second timer, and the second disabler sets 2 only if it reads 0 when it runs.
        FactoryEnabler("Stables_3_ISDEAD", 1.0f);
        FactoryDisabler("Stables_3_ISDEAD", 0f);

        // Spawn guard units.
        String strPlayerLocation = UtilsAH_ConvertAreaToTriggerString("Player1");

        // Barracks using camps
        UtilsCA_MakeCampAtLoc(m_EnemyAIPlayerID_2, null, "Ce_Inf_Spearman", 0.0f,      9.0f,  strPlayerLocation, cSpawnerClass, XMetersToFraction(275.0f), ZMetersToFraction(305.0f), "Barracks_1a_ISDEAD", 5);
        UtilsCA_MakeCampAtLoc(m_EnemyAIPlayerID_2, null, "Ce_Inf_Spearman", 0.0f,      36.0f, strPlayerLocation, cSpawnerClass, XMetersToFraction(258.0f), ZMetersToFraction(295.0f), "Barracks_2a_ISDEAD", 9);
        UtilsCA_MakeCampAtLoc(m_EnemyAIPlayerID_3, null, "Ce_Inf_Spearman", 0.0f,      11.0f, strPlayerLocation, cSpawnerClass, XMetersToFraction(253.0f), ZMetersToFraction(289.0f), "Barracks_3a_ISDEAD", 5);
        UtilsCA_MakeCampAtLoc(m_EnemyAIPlayerID_3, null, "Ce_Inf_Spearman", 0.0f,      44.0f, strPlayerLocation, cSpawnerClass, XMetersToFraction(247.0f), ZMetersToFraction(283.0f), "Barracks_4a_ISDEAD", 9);
        UtilsCA_MakeCampAtLoc(m_EnemyAIPlayerID_2, null, "Ce_Arc_Slinger", 240.0f,    12.0f, strPlayerLocation, cSpawnerClass, XMetersToFraction(229.0f), ZMetersToFraction(313.0f), "Range_1a_ISDEAD", 3);
        UtilsCA_MakeCampAtLoc(m_EnemyAIPlayerID_2, null, "Ce_Arc_Slinger", 340.0f,    48.0f, strPlayerLocation, cSpawnerClass, XMetersToFraction(222.0f), ZMetersToFraction(314.0f), "Range_2a_ISDEAD", 9);
        UtilsCA_MakeCampAtLoc(m_EnemyAIPlayerID_3, null, "Ce_Arc_Slinger", 340.0f,    12.0f, strPlayerLocation, cSpawnerClass, XMetersToFraction(215.0f), ZMetersToFraction(315.0f), "Range_3a_ISDEAD", 3);
        UtilsCA_MakeCampAtLoc(m_EnemyAIPlayerID_2, null, "Ce_Inf_LongSwordsman", 540.0f,   17.0f, strPlayerLocation, cSpawnerClass, XMetersToFraction(275.0f), ZMetersToFraction(305.0f), "Barracks_1b_ISDEAD", 3);
        UtilsCA_MakeCampAtLoc(m_EnemyAIPlayerID_2, null, "Ce_Inf_LongSwordsman", 840.0f,   68.0f, strPlayerLocation, cSpawnerClass, XMetersToFraction(258.0f), ZMetersToFraction(295.0f), "Barracks_2b_ISDEAD", 5);
        UtilsCA_MakeCampAtLoc(m_EnemyAIPlayerID_3, null, "Ce_Inf_LongSwordsman", 660.0f,   17.0f, strPlayerLocation, cSpawnerClass, XMetersToFraction(253.0f), ZMetersToFraction(289.0f), "Barracks_3b_ISDEAD", 3);
        UtilsCA_MakeCampAtLoc(m_EnemyAIPlayerID_3, null, "Ce_Inf_LongSwordsman", 900.0f,   68.0f, strPlayerLocation, cSpawnerClass, XMetersToFraction(247.0f), ZMetersToFraction(283.0f), "Barracks_4b_ISDEAD", 5);

        // Horsemen belong to player 5 rather than to players 2 or 3. Stables_2 and Stables_3 share
        // the point 227, 257, and Stables_3_ISDEAD is the variable toggled above.
        UtilsCA_MakeCampAtLoc(m_EnemyNOAIPlayerID, null, "Ce_Cav_Horseman", 600.0f,     45.0f, strPlayerLocation, cSpawnerClass, XMetersToFraction(239.0f), ZMetersToFraction(256.0f), "Stables_1_ISDEAD", 3);
        UtilsCA_MakeCampAtLoc(m_EnemyNOAIPlayerID, null, "Ce_Cav_Horseman", 900.0f,     45.0f, strPlayerLocation, cSpawnerClass, XMetersToFraction(227.0f), ZMetersToFraction(257.0f), "Stables_2_ISDEAD", 3);
        UtilsCA_MakeCampAtLoc(m_EnemyNOAIPlayerID, null, "Ce_Cav_Horseman", 0.0f,     24.0f,   strPlayerLocation, cSpawnerClass, XMetersToFraction(227.0f), ZMetersToFraction(257.0f), "Stables_3_ISDEAD", 3);
    }

    /// <summary>
    /// Adds a trigger that changes quest variable strQV from 2 to 0. It waits nDelay seconds, or is
    /// flagged to run immediately when the delay is zero or negative. Any other value of strQV is
    /// left alone.
    /// </summary>
    public void FactoryEnabler(string strQV, float nDelay)
    {
        CreateTrigger("CUSTOM_QV_ENABLE_" + strQV + "_" + m_CurrentTriggerIndex);

        if (nDelay > 0.0f)
        {
            TriggerCondition_Timer(nDelay);
        }
        else
        {
            SetTriggerRunImmediately(true);
        }

        TriggerCondition_QuestVarCheck(strQV, "==", 2);
        TriggerEffect_QuestVarSet(strQV, 0);      
        
        m_CurrentTriggerIndex++;
    }

    /// <summary>
    /// Mirror of FactoryEnabler: it moves strQV from 0 to 2, which blocks camp spawn triggers that
    /// require that variable to be 0.
    /// </summary>
    public void FactoryDisabler(string strQV, float nDelay)
    {
        CreateTrigger("CUSTOM_QV_DISABLE_" + strQV + "_" + m_CurrentTriggerIndex);

        if (nDelay > 0.0f)
        {
            TriggerCondition_Timer(nDelay);
        }
        else
        {
            SetTriggerRunImmediately(true);
        }

        TriggerCondition_QuestVarCheck(strQV, "==", 0);
        TriggerEffect_QuestVarSet(strQV, 2);

        m_CurrentTriggerIndex++;
    }
};
