/*
 * Serializable description of one free-coins reward: its kind, coin amount and whether it is
 * single-use.
 */
using System;
using UnityEngine;

[Serializable]
public class FreeCoinsRewardItem
{
    public eFreeCoinsRewardType RewardType;

    public int Amount;

    public bool IsDisposable;
}
