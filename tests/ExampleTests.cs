/*
 * Runs the example program on level 2 with console input of one touch and two VK logins, and
 * checks the printed screens.
 */
using System;
using System.IO;
using Xunit;

public class ExampleTests : SceneTest
{
    [Fact]
    public void ExampleShowsTheLevelTheTouchedTileAndTheRewardPopupOnce()
    {
        Console.SetIn(new StringReader("touch 320 480 Began\nlogin vk\nlogin vk\n"));
        Example.Main(new[] { "2" });
        // Each screen ends with its selected object; the next screen's texts follow it.
        string[] screens = output.ToString().Split("selected: ");
        Assert.Contains("PopsicleCount: 3", screens[0]);
        Assert.StartsWith("Tile", screens[2]);
        Assert.Contains("Message: You got 100 coins for logging in.", screens[2]);
        // 100 coins, not 200, shows that the second login gave nothing.
        Assert.Equal(100, Singleton<DataLoader>.Instance.UserProgress.Coins);
    }
}
