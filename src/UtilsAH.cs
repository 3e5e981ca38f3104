/*
 * Turns a named area into a trigger location string, and places a one-item grouping for a player
 * at a position given in metres.
 */
using System;

public partial class RMScript
{
    public string UtilsAH_ConvertAreaToTriggerString(string strAreaName)
    {
        Area cArea = FindArea(strAreaName);
        return GetTriggerLocationString(cArea.X, cArea.Z);
    }

    public void UtilsAH_AddGrouping(int playerID, string strGrouping, float nPosX, float nPosZ, string strPrefix, int nIndex, Boolean bRotate)
    {
        ObjectDef cGrouping = new ObjectDef(strPrefix + nIndex + "_GROUPING");
        cGrouping.AddItem(strGrouping, 1, 0.0f);
        cGrouping.AddToClass(playerGroupingClass);
        // PlaceAtLoc takes fractions of the map size, so the metre position is converted first; a
        // prefix "P" and index 3 name the definition P3_GROUPING.
        cGrouping.PlaceAtLoc(playerID, XMetersToFraction(nPosX), ZMetersToFraction(nPosZ), 1);
    }
}
