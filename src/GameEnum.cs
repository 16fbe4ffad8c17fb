/// <summary>
/// Holds the touch input states and the enums for level mode and free coins reward.
/// </summary>
public class GameEnum
{
    public enum InputState { BEGIN, MOVE, END, CANCEL }
}

public enum eLevelMode { ClassicMoves, Popsicle, Boss }

public enum eFreeCoinsRewardType { VK_LOGIN, FB_LOGIN }
