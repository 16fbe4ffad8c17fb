/*
 * Holds the level being played and the running game's score in static fields that any code can
 * read and write. NUMBER_LEVEL is set first and picks the level; ResetData gives the per-level
 * fields their start values, and the level reader then fills the lists and numbers. Nothing here
 * checks the values, so their meaning comes from the code that fills them.
 */
using System.Collections.Generic;

/// <summary>
/// The level being played, as ReadJson reads it, and the score of the game in progress.
/// </summary>
public static class Contance
{
    // The level played, counted from 1.
    public static int NUMBER_LEVEL = 1;

    public static int width;
    public static int height;
    public static string TITLE;
    public static eLevelMode MODE;
    public static int EPISODE;
    public static int LIMIT;
    public static int bossMaxHealth;
    public static P_BossScripts bossScripts;
    public static int[] SCORES = new int[3];

    /// <summary>
    /// Null until ResetData first runs; each reset puts a new empty list in place rather than
    /// clearing the old one.
    /// </summary>
    public static List<P_SpawnTable> LIST_SPAWNTABLE;
    public static List<P_ForcedSpawnQueue> LIST_FORCEDSPAWNQUEUE;
    public static List<P_Object> LIST_OBJECT;
    public static List<P_Color> LIST_COLOR;
    public static List<P_Goal_Object> LIST_GOAL_OBJECT;
    public static List<P_Conveyor_Belt> LIST_CONVEYOR_BELT;
    public static List<P_Conveyor> LIST_OBJECT_CONVEYOR;
    public static List<P_Color_Grid> LIST_OBJECT_GRID_COLOR;
    public static List<P_Popsicle> LIST_POPSICLE;
    public static List<P_Object> LIST_OBJECT_ICE;
    public static List<P_Object> LIST_OBJECT_CRACKER;
    public static List<P_Object> LIST_OBJECT_HONEY;
    public static List<Index> LIST_INDEX_BLOCKER;
    public static List<P_Object_18> LIST_OBJECT_18;
    public static List<P_Portal> LIST_PORTAL_INFO_18;

    public static int popsiclesToCollect;
    public static int CRACK;
    public static int SCORE;
    public static bool GAME_WIN;

    /// <summary>
    /// Gives every per-level value its start before a level is read.
    /// </summary>
    public static void ResetData()
    {
        bossScripts = new P_BossScripts();
        // A new array, so any code still holding the old one keeps the previous level's three
        // values.
        SCORES = new int[3];
        LIST_SPAWNTABLE = new List<P_SpawnTable>();
        LIST_FORCEDSPAWNQUEUE = new List<P_ForcedSpawnQueue>();
        LIST_OBJECT = new List<P_Object>();
        LIST_COLOR = new List<P_Color>();
        LIST_GOAL_OBJECT = new List<P_Goal_Object>();
        LIST_CONVEYOR_BELT = new List<P_Conveyor_Belt>();
        LIST_OBJECT_CONVEYOR = new List<P_Conveyor>();
        LIST_OBJECT_GRID_COLOR = new List<P_Color_Grid>();
        LIST_POPSICLE = new List<P_Popsicle>();
        LIST_OBJECT_ICE = new List<P_Object>();
        LIST_OBJECT_CRACKER = new List<P_Object>();
        LIST_OBJECT_HONEY = new List<P_Object>();
        LIST_INDEX_BLOCKER = new List<Index>();
        LIST_OBJECT_18 = new List<P_Object_18>();
        LIST_PORTAL_INFO_18 = new List<P_Portal>();
        // NUMBER_LEVEL, width, height, TITLE, MODE, EPISODE, LIMIT and bossMaxHealth are not reset
        // here; they keep their values until the level reader sets them.
        popsiclesToCollect = 0;
        CRACK = 0;
        SCORE = 0;
        GAME_WIN = false;
    }
}
