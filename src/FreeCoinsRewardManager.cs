/*
 * Grants free-coin rewards for logging in to VK or Facebook and tells the player with a popup.
 * Awake caches the singletons that Start then uses, so that order matters. Start subscribes to a
 * network's login event only while the user's progress reports that network's reward as unused.
 * Each handler unsubscribes itself before asking the data loader for the reward, so it runs at
 * most once per session.
 */
using UnityEngine;

public class FreeCoinsRewardManager : Singleton<FreeCoinsRewardManager> 
{
    private VkontakteManager m_vkManager;
    private FacebookManager m_fbManager;
    private UIMenuSimple m_dialogSimple;
    private DataLoader m_dataLoader;

    void Awake()
    {
        m_vkManager = Singleton<VkontakteManager>.Instance;
        m_fbManager = Singleton<FacebookManager>.Instance;
        m_dataLoader = Singleton<DataLoader>.Instance;
    }

	// Use this for initialization
	void Start () 
    {
        if (!m_dataLoader.UserProgress.IsFreeCoinsRewardItemUsed(eFreeCoinsRewardType.VK_LOGIN))
            m_vkManager.OnLogin += OnLoginVK;

        if (!m_dataLoader.UserProgress.IsFreeCoinsRewardItemUsed(eFreeCoinsRewardType.FB_LOGIN))
            m_fbManager.OnLogin += OnLoginFB;
	}

    private void OnLoginVK()
    {
        m_vkManager.OnLogin -= OnLoginVK;
        CheckReward(eFreeCoinsRewardType.VK_LOGIN);
    }

    private void OnLoginFB()
    {
        m_fbManager.OnLogin -= OnLoginFB;
        CheckReward(eFreeCoinsRewardType.FB_LOGIN);
    }

    internal void CheckReward(eFreeCoinsRewardType rewardType)
    {
        // The data loader decides whether this reward is due; a null result means nothing is
        // granted and no popup appears.
        FreeCoinsRewardItem coinsRewardItem = m_dataLoader.CheckReward(rewardType);
        if (coinsRewardItem != null)
        {
            // The dialog is found once and cached; if the scene has none, the reward is still
            // checked but no message is shown.
            if (m_dialogSimple == null)
                m_dialogSimple = FindObjectOfType<UIMenuSimple>();

            if (m_dialogSimple != null)
                m_dialogSimple.Show(false, Localizator.Get("popup_free_reward_title"), string.Format(Localizator.Get("popup_free_reward_msg"), coinsRewardItem.Amount), null);
        }
    }
}
