/*
 * Checks the free-coins reward for VK and Facebook logins. The first login shows the dialog and
 * gives 100 coins. Later logins give nothing, in the same scene or after a new scene over the same
 * save. DataLoader.CheckReward is also checked on its own, for a missing reward and for a reusable
 * one.
 */
using UnityEngine;
using Xunit;

public class FreeCoinsTests : SceneTest
{
    private static UIMenuSimple Dialog { get { return Object.FindObjectOfType<UIMenuSimple>(); } }
    private static UserProgress Progress { get { return Singleton<DataLoader>.Instance.UserProgress; } }

    private static void Login(eFreeCoinsRewardType type)
    {
        // Any type other than VK_LOGIN goes to the Facebook manager.
        if (type == eFreeCoinsRewardType.VK_LOGIN) Singleton<VkontakteManager>.Instance.Login();
        else Singleton<FacebookManager>.Instance.Login();
    }

    [Theory]
    [InlineData(eFreeCoinsRewardType.VK_LOGIN)]
    [InlineData(eFreeCoinsRewardType.FB_LOGIN)]
    public void FirstLoginGivesCoinsOnceAndTheSaveKeepsItUsed(eFreeCoinsRewardType type)
    {
        StartLevel(1);
        Login(type);
        Assert.True(Dialog.panel.activeSelf);
        Assert.Equal("Free coins!", Dialog.titleText.text);
        Assert.Equal("You got 100 coins for logging in.", Dialog.messageText.text);
        Assert.Equal(100, Progress.Coins);

        Dialog.panel.SetActive(false);
        Login(type);
        Assert.False(Dialog.panel.activeSelf);
        Assert.Equal(100, Progress.Coins);

        // SceneTest's save folder is kept, so the next start of level 1 sees the earlier reward as
        // used.
        Application.NewScene();
        StartLevel(1);
        Assert.True(Progress.IsFreeCoinsRewardItemUsed(type));
        Login(type);
        Assert.False(Dialog.panel.activeSelf);
        Assert.Equal(100, Progress.Coins);
    }

    [Fact]
    public void CheckRewardGivesNothingWithoutAnItemAndRepeatsOneNotDisposable()
    {
        DataLoader loader = Singleton<DataLoader>.Instance;
        // With every FB_LOGIN item gone there is nothing to reward, so the check gives null.
        loader.FreeCoinsRewardItems.RemoveAll(i => i.RewardType == eFreeCoinsRewardType.FB_LOGIN);
        Assert.Null(loader.CheckReward(eFreeCoinsRewardType.FB_LOGIN));

        // Index 0 is taken to be the VK item. Once it is not disposable, two checks add 100 each
        // for 200, and it is never marked used.
        loader.FreeCoinsRewardItems[0].IsDisposable = false;
        loader.CheckReward(eFreeCoinsRewardType.VK_LOGIN);
        Assert.NotNull(loader.CheckReward(eFreeCoinsRewardType.VK_LOGIN));
        Assert.Equal(200, loader.UserProgress.Coins);
        Assert.False(loader.UserProgress.IsFreeCoinsRewardItemUsed(eFreeCoinsRewardType.VK_LOGIN));
    }
}
