/*
 * Maps the stored police level, cast to PoliceRankType, to the prefab name of the first matching
 * rank, and returns an empty string when no rank matches.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoliceLevels : ScriptableObject {

    public List<PoliceRank> policeRanks;

    public string GetPoliceLevelResourceName()
    {
        PoliceRankType poliseLevel = (PoliceRankType)DataManager.Instance.PoliceLevel;

        foreach (PoliceRank pr in policeRanks)
        {
            if (pr.PoliceRankType == poliseLevel)
            {
                return pr.ResoursePrefabName;
            }
        }

        return string.Empty;
    }
}
