/*
 * Keeps the player's progress in memory, loads it from a JSON file in the save folder when the
 * script wakes, and writes it back after each granted reward. CheckReward looks up a free coins
 * reward, adds its coins and marks a disposable one as used. So the first call for VK_LOGIN adds
 * 100 coins, and every later call gives null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class DataLoader : Singleton<DataLoader>
{
    // The game's free coins rewards.
    public List<FreeCoinsRewardItem> FreeCoinsRewardItems = new List<FreeCoinsRewardItem>
    {
        new FreeCoinsRewardItem { RewardType = eFreeCoinsRewardType.VK_LOGIN, Amount = 100, IsDisposable = true },
        new FreeCoinsRewardItem { RewardType = eFreeCoinsRewardType.FB_LOGIN, Amount = 100, IsDisposable = true },
    };

    public UserProgress UserProgress { get; private set; }

    private static string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "UserProgress.json"); }
    }

    void Awake()
    {
        // With no file, progress starts fresh with 0 coins; a malformed file makes FromJson throw.
        UserProgress = File.Exists(SavePath) ? JsonUtility.FromJson<UserProgress>(File.ReadAllText(SavePath)) : new UserProgress();
    }

    public void SaveUserProgress(Action callback)
    {
        // Needed on a first save, when the folder may not exist yet.
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(SavePath, JsonUtility.ToJson(UserProgress));
        if (callback != null)
            callback();
    }

    /// <summary>
    /// Gives the reward of that type: null when there is none, or when it is disposable and used.
    /// </summary>
    public FreeCoinsRewardItem CheckReward(eFreeCoinsRewardType rewardType)
    {
        FreeCoinsRewardItem item = FreeCoinsRewardItems.Find(i => i.RewardType == rewardType);
        if (item == null || (item.IsDisposable && UserProgress.IsFreeCoinsRewardItemUsed(rewardType)))
            return null;

        UserProgress.Coins += item.Amount;
        if (item.IsDisposable)
            UserProgress.UsedFreeCoinsRewards.Add(rewardType);
        SaveUserProgress(null);
        return item;
    }
}
