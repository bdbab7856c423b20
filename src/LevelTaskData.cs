/*
 * Tracks per-race progress for level tasks identified by integer IDs. Gameplay code writes the
 * counters through the static properties, and GetTaskNumberDone maps an ID to the matching
 * counter; death and score are read live from GameData instead of being stored here. GetTaskName
 * gives each ID a text name, and ConvertToString puts all counts into one line. Reset zeroes the
 * counters kept here between races, while the death count and scores clear only through
 * GameData.reset.
 */
using UnityEngine;
using System.Text;
public static class LevelTaskData
{

    /// <summary>
    /// IDs run from 1 to 15 with no gaps; a new ID needs a case in both GetTaskName and
    /// GetTaskNumberDone.
    /// </summary>
    public const int TaskIDDeath = 1;
    public const int TaskIDCrashSpecificCar = 2;
    public const int TaskIDGameTime = 3;
    public const int TaskIDCrashAnyCar = 4;
    public const int TaskIDScore = 5;
    public const int TaskIDSeizeKingCup = 6;
    public const int TaskIDCrashKingCupOwner = 7;
    public const int TaskIDCompleteKingCup = 8;

    public const int TaskIDCrashCarViaHighSpeed = 9;
    public const int TaskIDCrashCarViaRocket = 10;
    public const int TaskIDCrashCarViaExplosionSelf = 11;

    public const int TaskIDCrashSpecificCarViaHighSpeed = 12;
    public const int TaskIDCrashSpecificCarViaRocket = 13;
    public const int TaskIDCrashSpecificCarViaExplosionSelf = 14;
    public const int TaskIDCrashCarViaProps = 15;


    /// <summary>
    /// Shared buffer reused by every ConvertToString call.
    /// </summary>
    static StringBuilder sb = new StringBuilder();

    //获得任务名
    public static string GetTaskName(int taskID)
    {
        // An ID with no case returns this empty string.
        string taskName = string.Empty;

        switch (taskID)
        {
            case TaskIDDeath:
                taskName = "Death";
                break;

            case TaskIDCrashSpecificCar:
                taskName = "CrashSpecificCar";
                break;

            case TaskIDGameTime:
                taskName = "GameTime";
                break;

            case TaskIDCrashAnyCar:
                taskName = "CrashAnyCar";
                break;

            case TaskIDScore:
                taskName = "Score";
                break;

            case TaskIDSeizeKingCup:
                taskName = "SeizeKingCup";
                break;

            case TaskIDCrashKingCupOwner:
                taskName = "CrashKingCupOwner";
                break;

            case TaskIDCompleteKingCup:
                taskName = "CompleteKingCup";
                break;

            case TaskIDCrashCarViaHighSpeed:
                taskName = "CrashCarViaHighSpeed";
                break;

            case TaskIDCrashCarViaRocket:
                taskName = "CrashCarViaRocket";
                break;

            case TaskIDCrashCarViaExplosionSelf:
                taskName = "CrashCarViaExplosionSelf";
                break;

            case TaskIDCrashSpecificCarViaHighSpeed:
                taskName = "CrashSpecificCarViaHighSpeed";
                break;

            case TaskIDCrashSpecificCarViaRocket:
                taskName = "CrashSpecificCarViaRocket";
                break;

            case TaskIDCrashSpecificCarViaExplosionSelf:
                taskName = "CrashSpecificCarViaExplosionSelf";
                break;

            case TaskIDCrashCarViaProps:
                taskName = "CrashCarViaProps";
                break;
        }

        return taskName;
    }
    //获得任务完成数
    public static int GetTaskNumberDone(int taskID)
    {
        // An ID with no case reports 0 done.
        int numberDone = 0;

        switch (taskID)
        {
            case TaskIDDeath:
                // Read from GameData on each call, so it follows GameData.reset rather than Reset
                // here.
                numberDone = GetPlayerDeathNumber();
                break;

            case TaskIDCrashSpecificCar:
                numberDone = CrashSpecificCarNum;
                break;

            case TaskIDGameTime:
                // Inside this class the name GameTime resolves to the int property below, not to
                // the GameTime class, which would need a qualified name here.
                numberDone = GameTime;
                break;

            case TaskIDCrashAnyCar:
                numberDone = CrashAnyCarNum;
                break;

            case TaskIDScore:
                // Reading the score adds a 0 entry for the player in GameData if none exists yet.
                numberDone = GetPlayerScore();
                break;

            case TaskIDSeizeKingCup:
                numberDone = SeizeKingCupTimes;
                break;

            case TaskIDCrashKingCupOwner:
                numberDone = CrashKingCupOwerTimes;
                break;

            case TaskIDCompleteKingCup:
                numberDone = CompleteKingCupTimes;
                break;

            case TaskIDCrashCarViaHighSpeed:
                numberDone = CrashCarNumViaHighSpeed;
                break;

            case TaskIDCrashCarViaRocket:
                numberDone = CrashCarNumViaRocket;
                break;

            case TaskIDCrashCarViaExplosionSelf:
                numberDone = CrashCarViaExplosionSelf;
                break;

            case TaskIDCrashSpecificCarViaHighSpeed:
                numberDone = CrashSpecificCarNumViaHighSpeed;
                break;

            case TaskIDCrashSpecificCarViaRocket:
                numberDone = CrashSpecificCarNumViaRocket;
                break;

            case TaskIDCrashSpecificCarViaExplosionSelf:
                numberDone = CrashSpecificCarNumViaExplosionSelf;
                break;

            case TaskIDCrashCarViaProps:
                numberDone = CrashCarNumViaProps;
                break;
        }

        return numberDone;
    }


    public static void Reset()
    {
        // Death and score are not touched here because they live in GameData. CrashSpecificCarType
        // goes to -1 rather than 0 and has no task of its own in GetTaskNumberDone.
        CrashSpecificCarType = -1;
        CrashSpecificCarNum = 0;
        GameTime = 0;
        CrashAnyCarNum = 0;

        SeizeKingCupTimes = 0;
        CrashKingCupOwerTimes = 0;
        CompleteKingCupTimes = 0;

        CrashCarNumViaHighSpeed = 0;
        CrashCarNumViaRocket = 0;
        CrashCarViaExplosionSelf = 0;

        CrashSpecificCarNumViaHighSpeed = 0;
        CrashSpecificCarNumViaRocket = 0;
        CrashSpecificCarNumViaExplosionSelf = 0;

        CrashCarNumViaProps = 0;

        // PlayerFinishRace is cleared here, but neither lookup method nor ConvertToString reports
        // it.
        PlayerFinishRace = false;
    }


    public static string ConvertToString()
    {
        // Setting Length to 0 empties the shared builder, so text from an earlier call never
        // carries over.
        sb.Length = 0;
        sb.Append("Player Death : ");
        sb.Append(GetPlayerDeathNumber());

        sb.Append(" CrashSpecificCarNum : ");
        sb.Append(CrashSpecificCarNum);

        sb.Append("  GameTime : ");
        sb.Append(GameTime);

        sb.Append("  CrashAnyCarNum : ");
        sb.Append(CrashAnyCarNum);

        sb.Append("  Score : ");
        sb.Append(GetPlayerScore());

        sb.Append("  SeizeKingCupTimes : ");
        sb.Append(SeizeKingCupTimes);

        sb.Append("  CrashKingCupOwerTimes : ");
        sb.Append(CrashKingCupOwerTimes);

        sb.Append("  CompleteKingCupTimes : ");
        sb.Append(CompleteKingCupTimes);

        sb.Append("CrashCarNumViaHighSpeed : ");
        sb.Append(CrashCarNumViaHighSpeed);

        sb.Append("  CrashCarNumViaRocket : ");
        sb.Append(CrashCarNumViaRocket);

        sb.Append("  CrashCarViaExplosionSelf : ");
        sb.Append(CrashCarViaExplosionSelf);

        sb.Append("  CrashSpecificCarNumViaHighSpeed : ");
        sb.Append(CrashSpecificCarNumViaHighSpeed);

        sb.Append("  CrashSpecificCarNumViaRocket : ");
        sb.Append(CrashSpecificCarNumViaRocket);

        sb.Append("  CrashSpecificCarNumViaExplosionSelf : ");
        sb.Append(CrashSpecificCarNumViaExplosionSelf);

        sb.Append("  CrashCarNumViaProps : ");
        sb.Append(CrashCarNumViaProps);

        // ToString makes a new string, so later calls do not change what this returns.
        return sb.ToString();
    }


    /// <summary>
    /// This only forwards to GameData's death counter, so GameData.addDeadCount is what advances
    /// the death task.
    /// </summary>
    public static int GetPlayerDeathNumber()
    {
        return GameData.getDeadCount();
    }

    /// <summary>
    /// Set from outside; GetTaskNumberDone never returns it, only the specific-car counts below.
    /// </summary>
    public static int CrashSpecificCarType
    {
        get;
        set;
    }
    public static int CrashSpecificCarNum
    {
        get;
        set;
    }

    public static int GameTime
    {
        get;
        set;
    }
    public static bool PlayerFinishRace
    {
        get;
        set;
    }

    public static int CrashAnyCarNum
    {
        get;
        set;
    }

    /// <summary>
    /// The player name is fetched from CarInfos on each call, so a changed name reads a different
    /// score entry.
    /// </summary>
    public static int GetPlayerScore()
    {
        return GameData.getScoreNumber(CarInfos.getPlayerDriverName());
    }

    /// <summary>
    /// This class never increments these counters, so the code that writes them decides when they
    /// change.
    /// </summary>
    public static int SeizeKingCupTimes
    {
        get;
        set;
    }
    public static int CrashKingCupOwerTimes
    {
        get;
        set;
    }
    public static int CompleteKingCupTimes
    {
        get;
        set;
    }

    /// <summary>
    /// The Via counters are kept apart from CrashAnyCarNum; nothing in this class adds one into
    /// another.
    /// </summary>
    public static int CrashCarNumViaHighSpeed
    {
        get;
        set;
    }
    public static int CrashCarNumViaRocket
    {
        get;
        set;
    }
    public static int CrashCarViaExplosionSelf
    {
        get;
        set;
    }

    public static int CrashSpecificCarNumViaHighSpeed
    {
        get;
        set;
    }
    public static int CrashSpecificCarNumViaRocket
    {
        get;
        set;
    }
    public static int CrashSpecificCarNumViaExplosionSelf
    {
        get;
        set;
    }

    public static int CrashCarNumViaProps
    {
        get;
        set;
    }
    
}
