using System;
using System.Collections.Generic;

/// <summary>
/// What the player has reached and owns; saved by DataLoader.
/// </summary>
[Serializable]
public class UserProgress
{
    public int LastLevel;

    public int Coins;

    public List<eFreeCoinsRewardType> UsedFreeCoinsRewards = new List<eFreeCoinsRewardType>();

    public bool IsFreeCoinsRewardItemUsed(eFreeCoinsRewardType rewardType)
    {
        return UsedFreeCoinsRewards.Contains(rewardType);
    }
}
