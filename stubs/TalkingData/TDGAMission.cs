/*
 * Stand-in for the TalkingData analytics SDK: the service is not to be had, so the missions begun
 * are recorded and logged.
 */
using UnityEngine;

public static class TDGAMission
{
    public static void OnBegin(string missionId)
    {
        Engine.Report("Analytics mission begun " + missionId);
    }
}
