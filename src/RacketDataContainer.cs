using System.Collections.Generic;
using UnityEngine;

//save form of a Racket (LoadSaveManager.SaveRackets); CityMapDataScript.CompleteLoadedGameMapSetup rebuilds the Racket from the racket data of its type and level
public class RacketDataContainer
{
    public int racketType;
    public int racketID;
    public int racketLevel;
    public int racketOwner;
    public int thisRacketGangLeaderID;
    public Vector2 racketGridPos;

    public List<GangMemberScript> racketDefenderList;

    public bool isPlayerAwareOfRacket;
    //saved as false: on loading, the main base flag comes from the racket data and the leader from the loaded gang leaders
    public bool isMainBase;
    public bool hasGangLeader;
    public bool racketHasBeenFound;
    public bool racketCanBeFound;

    public RacketDataContainer(int racketTypeIn, int racketIDIn, int racketLevelIn, int racketOwnerIn, int thisRacketGangLeaderIDIn, Vector2 racketGridPosIn,
        List<GangMemberScript> racketDefenderListIn, bool isPlayerAwareOfRacketIn, bool isMainBaseIn, bool hasGangLeaderIn, bool racketHasBeenFoundIn, bool racketCanBeFoundIn)
    {
        racketType = racketTypeIn;
        racketID = racketIDIn;
        racketLevel = racketLevelIn;
        racketOwner = racketOwnerIn;
        thisRacketGangLeaderID = thisRacketGangLeaderIDIn;
        racketGridPos = racketGridPosIn;

        racketDefenderList = racketDefenderListIn;

        isPlayerAwareOfRacket = isPlayerAwareOfRacketIn;
        isMainBase = isMainBaseIn;
        hasGangLeader = hasGangLeaderIn;
        racketHasBeenFound = racketHasBeenFoundIn;
        racketCanBeFound = racketCanBeFoundIn;
    }
}
