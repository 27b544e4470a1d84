/*
 * Plays the game through Editor and checks the printed screen and saved values. Every test shares
 * the same static state in one process, so parallel runs are disabled, and the constructor resets
 * preferences, time scale, input axes, the ad result and two script statics before each test. Type
 * runs the given commands with console output captured and returns that output followed by the
 * screen. Read, Y and Z pull numbers out of that text with regular expressions.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        // The default for the "no" key; CountdownRefillsLives lowers it before starting its level.
        PlayerPrefs.SetFloat("no", 100);
        Time.timeScale = 1;
        灯.N = 1;
        Input.axes.Clear();
        Advertisement.result = ShowResult.Finished;
        // The field is private and static, so it is reset by reflection; otherwise its value would
        // carry over from one test to the next.
        typeof(碰撞).GetField("b", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
    }

    static string Type(params string[] lines)
    {
        var output = new StringWriter();
        // Captures ad lines and logged errors from scripts and stubs; the console stays redirected
        // after Type returns.
        Console.SetOut(output);
        foreach (var line in lines)
        {
            Editor.Run(line);
        }
        return output + Editor.Screen();
    }

    /// <summary>
    /// If the pattern does not match, the group is empty and float.Parse throws, which fails the
    /// test.
    /// </summary>
    static float Read(string screen, string pattern) =>
        float.Parse(Regex.Match(screen, pattern, RegexOptions.Multiline).Groups[1].Value, CultureInfo.InvariantCulture);

    /// <summary>
    /// Multiline ^ anchors the name to the start of its screen line, and the group takes the second
    /// coordinate.
    /// </summary>
    static float Y(string screen, string name) => Read(screen, "^" + name + @" \([^,]+, ([-\d.]+)");

    static float Z(string screen, string name) => Read(screen, "^" + name + @" \([^,]+, [^,]+, ([-\d.]+)");

    [Fact]
    public void MenuButtonsPlayClicksAndSwapPanels()
    {
        Editor.Start("开始");
        // Each Type call sends the message and then runs one frame before the screen is taken.
        Assert.Contains("菜单 (0.00, 0.00, 0.00) click0 playing", Type("菜单 Button"));
        Assert.Matches("click1 playing\n子菜单1 ", Type("菜单 Button2"));
        // Requiring 标题4's line to be the last one proves both submenus are hidden again.
        Assert.Matches("click1 playing\n标题1 .*\n标题2 .*\n标题3 .*\n标题4 [^\n]*\n$", Type("菜单 Button返回2"));
        Assert.Matches("click2 playing\n子菜单2 [^\n]*\n$", Type("菜单 Button3"));
        Assert.Matches("标题4 [^\n]*\n$", Type("菜单 Button返回"));
    }

    [Fact]
    public void MusicPausesAndPlays()
    {
        Editor.Start("开始");
        // Pausing should stop the camera's music and disable the menu's own source; playing should
        // resume the music and enable that source again.
        Assert.Matches("music stopped[^\n]*\n.*\n菜单 .* no clip stopped \\(disabled\\)", Type("菜单 音乐暂停 0"));
        Assert.Matches("music playing[^\n]*\n.*\n菜单 .* no clip stopped\n", Type("菜单 音乐播放 1"));
    }

    [Fact]
    public void LightAndSkyTurnOffAndOn()
    {
        Editor.Start("开始");
        var off = Type("菜单 关 0");
        Assert.Contains("light off", off);
        Assert.Contains("light off", Type("菜单 开 5", "frames 50"));
        // Type() runs no frames, so this shows the sky did not turn during the 51 frames run after
        // "开 5" while the light stayed off.
        Assert.Equal(Read(off, @"sky ([\d.]+)"), Read(Type(), @"sky ([\d.]+)"));
        // The 51 frames take 1.02 s at 0.02 s each, so the expected 3.06° gain means 3° per
        // second; the comparison uses two decimal places.
        Assert.Equal(Read(off, @"sky ([\d.]+)") + 3.06f, Read(Type("菜单 开 1", "frames 50"), @"sky ([\d.]+)"), 2);
        Assert.Contains("light on", Type("菜单 关 2"));
    }

    [Fact]
    public void QuitEndsTheRun()
    {
        Editor.Start("开始");
        Assert.Contains("click3 playing", Type("菜单 Button4"));
        Assert.True(Editor.quit);
        Editor.Start("关卡1");
        Type("主角 离开");
        Assert.True(Editor.quit);
    }

    [Fact]
    public void LevelOpensThroughTheLoadingScreen()
    {
        PlayerPrefs.SetInt("失败次数", 4);
        Editor.Start("开始");
        // Choosing a level should open the loading scene with an empty bar and delete the saved
        // fail count.
        Assert.Matches("\\[场景加载\\][^\n]*\n加载 .*\n进度条 .* fill 0.0", Type("菜单 Button1 关卡1"));
        Assert.Equal(-1, PlayerPrefs.GetInt("失败次数", -1));
        Assert.Contains("fill 0.8", Type("frames 100"));
        Assert.Contains("[关卡1]", Type("frames 40"));
        Editor.Start("开始");
        var output = new StringWriter();
        Console.SetOut(output);
        // The message is sent straight to the menu 60 times with no frames in between, and only a
        // range of ad counts is required.
        for (int i = 0; i < 60; i++)
        {
            GameObject.Find("菜单").SendMessage("Button1", "关卡1");
        }
        Assert.InRange(Regex.Matches(output.ToString(), "an ad is shown").Count, 5, 40);
    }

    [Fact]
    public void MovesSetThePigsTriggers()
    {
        Editor.Start("关卡1");
        for (int i = 1; i <= 6; i++)
        {
            // Time is stopped before each button, and every button except the fifth should set the
            // scale back to 1.
            Time.timeScale = 0;
            Assert.Matches("time scale " + (i == 5 ? 0 : 1) + "\n(.*\n)*猪 .* trigger " + "ABCDEF"[i - 1], Type("主角 按钮" + i));
        }
        // After this turn, 按钮3 and 45 frames should leave the hero in place and still turned.
        GameObject.Find("主角").transform.Rotate(new Vector3(30, 0, 0));
        Assert.Contains("主角 (0.00, 0.50, 0.00) turned", Type("主角 按钮3", "frames 45"));
        Assert.Matches("主角 \\([^)]*\\) \\d+s\n", Type("frames 10"));
    }

    [Fact]
    public void PauseMenuStopsAndResumesTime()
    {
        Editor.Start("关卡1");
        Assert.Matches("time scale 0(.*\n)*暂停界面", Type("主角 playandpause"));
        Assert.DoesNotMatch("time scale 0|暂停界面", Type("主角 继续"));
        Assert.DoesNotMatch("暂停界面", Type("主角 playandpause", "主角 教程"));
        Assert.Contains("教程界面", Type());
        Assert.DoesNotMatch("time scale 0|教程界面", Type("主角 返回"));
    }

    [Fact]
    public void FailReloadsTheLevelWhileLivesAreLeft()
    {
        PlayerPrefs.SetInt("A", 2);
        PlayerPrefs.SetInt("失败次数", 2);
        Editor.Start("关卡1");
        var screen = Type("主角 按钮1", "主角 playandpause", "主角 失败 关卡1");
        // Failing with 2 lives should reload the level with 1 life shown, time running and the
        // pig's trigger cleared.
        Assert.Matches("time scale 1\n(.*\n)*猪 .* trigger \n(.*\n)*生命 .* \"x1\"", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("A"));
        Assert.Equal(3, PlayerPrefs.GetInt("失败次数"));
        // Two more failures should bring the lives to 0, and the fail count should rise only to 4.
        Assert.Contains("\"x0\"", Type("主角 失败 关卡1", "主角 按钮1", "主角 失败 关卡1"));
        Assert.Contains("trigger A", Type());
        Assert.Equal(4, PlayerPrefs.GetInt("失败次数"));
    }

    [Fact]
    public void LivesAreShownAndStopTimeAtZero()
    {
        Editor.Start("关卡1");
        // A fresh level with no saved lives shows 15.
        Assert.Contains("\"x15\" \"重新开始\"", Type());
        PlayerPrefs.SetInt("A", 0);
        Editor.Start("关卡1");
        // With 0 lives, time should stop and the extra-life panel should be shown.
        Assert.Matches("time scale 0\n(.*\n)*生命 .* \"x0\" \"你需要\\+1s\"\n加命 ", Type());
    }

    [Fact]
    public void OnlyAWatchedAdAddsLives()
    {
        // Only a finished ad should give 10 lives, and the second Start shows the count is kept
        // after a reload.
        foreach (var result in new[] { ShowResult.Finished, ShowResult.Skipped, ShowResult.Failed })
        {
            Advertisement.result = result;
            PlayerPrefs.SetInt("A", 0);
            Editor.Start("关卡1");
            var screen = Type("加命 ads");
            Assert.Contains("an ad is shown: rewardedVideo", screen);
            var lives = result == ShowResult.Finished ? "\"x10\"" : "\"x0\"";
            Assert.Contains(lives, screen);
            Editor.Start("关卡1");
            Assert.Contains(lives, Type());
        }
    }

    [Fact]
    public void CountdownRefillsLives()
    {
        PlayerPrefs.SetFloat("no", 0.05f);
        Editor.Start("关卡1");
        // The final argument compares to three decimal places.
        Assert.Equal(0.04f, Read(Type(), "^倒计时 .* \"([\\d.]+)"), 3);
        var screen = Type("frames 8");
        Assert.True(Read(screen, "^倒计时 .* \"([\\d.]+)") > 199.9f);
        Assert.InRange(Read(screen, "\"x(\\d+)\""), 18, 24);
        Assert.InRange(PlayerPrefs.GetInt("A"), 18, 24);
    }

    [Fact]
    public void TimerCountsSecondsUntilTheStory()
    {
        Editor.Start("关卡1");
        // After 161 frames, or 3.22 s, the timer reads 4s; after the story trigger it should stay
        // at 4s through 200 more frames.
        Assert.Contains("主角 (0.00, 0.50, 0.00) 4s", Type("frames 160"));
        Assert.Contains("主角 (0.00, 0.50, 0.00) 4s", Type("enter 主角 剧情触发", "frames 200"));
    }

    [Fact]
    public void ObstacleHitsAndTutorialPortal()
    {
        Editor.Start("关卡1");
        // A hit should play the death model's G trigger and show the crush disc, which then prints
        // right after it.
        Assert.Matches("死亡模型 .* trigger G\n粉碎盘 ", Type("hit 主角 障碍物"));
        Assert.Null(GameObject.Find("障碍物").GetComponent<Rigidbody>());
        for (int i = 2; i <= 11; i++)
        {
            // Of hits two to eleven, only the tenth should show an ad.
            Assert.Equal(i == 10, Type("hit 主角 障碍物").Contains("an ad is shown"));
        }
        // Touching the tutorial box should load 教程 with time running again, even from the pause
        // menu.
        Assert.Contains("[教程] time scale 1", Type("主角 playandpause", "hit 主角 教程"));
    }

    [Fact]
    public void StoryTriggersInTheTutorial()
    {
        Editor.Start("教程");
        // The first tutorial story box should slow time to 0.2 and show the narration.
        Assert.Matches("time scale 0.2\n(.*\n)*旁白 ", Type("enter 主角 剧情触发2"));
        Assert.Contains("旁白", Type("frames 700"));
        // The narration should still be shown after 700 frames and gone within 60 more.
        Assert.DoesNotContain("旁白", Type("frames 60"));
        Assert.Matches("trigger IDLE\n(.*\n)*旁白 .* \"点击下方的箭头 继续后面的内容\"", Type("enter 主角 剧情触发3"));
    }

    [Fact]
    public void StoryTriggersInTheLevelFireOnce()
    {
        Editor.Start("关卡1");
        // Entering 剧情触发4 twice should make only one clone, placed at 障碍物位置's (-3, 1, 40).
        var screen = Type("enter 主角 剧情触发4", "enter 主角 剧情触发4", "enter 主角 滚筒");
        Assert.Single(Regex.Matches(screen, "球体障碍物\\(Clone\\) \\(-3.00, 1.00, 40.00\\)"));
        Assert.Contains("圆柱", screen);
        Assert.Matches("trigger IDLE\n(.*\n)*旁白 ", Type("enter 主角 剧情触发"));
        Assert.Contains("trigger A", Type("主角 按钮1", "enter 主角 剧情触发"));
    }

    [Fact]
    public void EndSummaryFadesInWithFailsAndTime()
    {
        PlayerPrefs.SetInt("失败次数", 2);
        Editor.Start("关卡1");
        // 51 frames after the last story box the summary image is at 0.5, and it reaches 1 after
        // 200 more frames.
        Assert.Contains("\"你失败了 2次\" \"使用时间 3秒\" fill 0.5", Type("frames 110", "enter 主角 剧情触发", "frames 51"));
        Assert.Contains("\"你失败了 2次\" \"使用时间 3秒\" fill 1.00", Type("frames 200"));
        // GetComponent returns the first Text, which is the story's narration text.
        Assert.True(GameObject.Find("旁白").GetComponent<Text>().color.a >= 1);
    }

    [Fact]
    public void PigWalksJumpsAndLands()
    {
        Editor.Start("关卡1");
        // The axis line and 50 frames make 51 frames, or 1.02 s, so the expected z of 1.0x means
        // about one unit per second.
        Assert.Contains("主角 (0.00, 0.50, 1.0", Type("axis Vertical 1", "frames 50"));
        var screen = Type("axis Vertical 0", "up Jump", "frames 5");
        Assert.True(Y(screen, "主角") > 0.5f);
        // While the hero is in the air, forward input should not change z.
        Assert.Equal(Z(screen, "主角"), Z(Type("axis Vertical 1", "frames 20"), "主角"));
        screen = Type("frames 60");
        // The hero should land back on the ground top at y 0.5, further forward than before.
        Assert.Equal(0.5f, Y(screen, "主角"));
        Assert.True(Z(screen, "主角") > 1.1f);
    }

    [Fact]
    public void CameraAndPigFollowThePig()
    {
        Editor.Start("关卡1");
        var screen = Type("axis Vertical 1", "frames 200");
        Assert.Equal(Z(screen, "主角"), Z(screen, "猪"));
        // The camera should stay 5 units behind the hero and keep its height of 3.
        Assert.Equal(Z(screen, "主角") - 5, Z(screen, "Main Camera"), 0);
        Assert.Equal(3f, Y(screen, "Main Camera"));
    }

    [Fact]
    public void ObstacleTurnsUntilTimeStops()
    {
        Editor.Start("关卡1");
        var before = Type();
        var turned = Type("frames 50");
        // Fifty frames are one second, so an added 100° means the obstacle turns 100° per second.
        Assert.Equal(Read(before, @"^障碍物 .* turned \([^,]+, ([\d.]+)") + 100, Read(turned, @"^障碍物 .* turned \([^,]+, ([\d.]+)"), 0);
        turned = Type("主角 playandpause");
        // While paused, 100 frames should change nothing on screen apart from the countdown line,
        // which is cut from both screens.
        Assert.Equal(Regex.Replace(turned, "倒计时.*", ""), Regex.Replace(Type("frames 100"), "倒计时.*", ""));
    }
}
