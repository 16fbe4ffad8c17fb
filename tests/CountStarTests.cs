/*
 * Adds scores to the level-1 star bar and checks its fill, which star icons show and how many star
 * sounds were logged. It then checks what a win does: the score ribbon's move and text, and
 * whether the last level is saved or left alone.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CountStarTests : SceneTest
{
    private readonly CountStarLevel stars;

    public CountStarTests()
    {
        StartLevel(1); // SCORES 1000, 2000, 3000
        stars = Object.FindObjectOfType<CountStarLevel>();
    }

    /// <summary>
    /// Each star sound appears as one line in the captured console output, so counting matches
    /// gives the number of stars reached so far.
    /// </summary>
    private int StarSounds { get { return Regex.Matches(output.ToString(), "PlayOneShot: star").Count; } }

    [Fact]
    public void BarFillsBandByBandAndAWinCountsTheScoreUp()
    {
        stars.CountStar(200);
        Assert.Equal(0.07f, stars.ProgressStar.fillAmount, 4);
        Assert.False(stars.star1.activeSelf);

        // Scores add up: after this call and the next the total is 200 + 900 + 100 = 1200, past
        // the first threshold of 1000, so the first star shows.
        stars.CountStar(900);
        stars.CountStar(100);
        Assert.Equal(0.07f + 0.315f + 0.035f, stars.ProgressStar.fillAmount, 4);
        Assert.True(stars.star1.activeSelf);
        Assert.Equal(1, StarSounds);

        stars.CountStar(1000);
        Assert.Equal(0.72f, stars.ProgressStar.fillAmount, 4);
        Assert.True(stars.star2.activeSelf);
        Assert.Equal(2, StarSounds);

        // With the win flag set, the count that brings the total to 3200 also runs the win
        // handling checked below.
        Contance.GAME_WIN = true;
        stars.CountStar(1000);
        Assert.Equal(1f, stars.ProgressStar.fillAmount);
        Assert.True(stars.star3.activeSelf);
        Assert.Equal(3, StarSounds);

        GameObject ribbon = Singleton<GamePlayController>.Instance.scoreRibbon;
        // 150 frames give the ribbon's move time to finish before its position and text are read.
        Example.RunFrames(150);
        Assert.Equal(0f, ribbon.transform.position.x, 4);
        Assert.Equal("3200", ribbon.GetComponentInChildren<Text>().text);
        // A new DataLoader reads the save again, so this checks that the win at level 1 was stored
        // and not only held in memory.
        Assert.Equal(1, new GameObject().AddComponent<DataLoader>().UserProgress.LastLevel);
    }

    [Fact]
    public void WinBelowLastLevelNeitherLowersNorSavesIt()
    {
        Singleton<DataLoader>.Instance.UserProgress.LastLevel = 3;
        Contance.GAME_WIN = true;
        stars.CountStar(100);
        Assert.Equal(3, Singleton<DataLoader>.Instance.UserProgress.LastLevel);
        // Each test gets its own new save folder, so its absence shows the win wrote nothing.
        Assert.False(Directory.Exists(Application.persistentDataPath));
    }
}
