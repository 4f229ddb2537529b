/*
 * Drives the scene that Program builds through Play, frame by frame, and checks starting, steering
 * and wrapping, spawning, cloud removal, damage, restart, score and background scroll through the
 * static references that Build fills. The constructor resets Data.HP and reloads the Game scene,
 * so each test opens on the start screen, where time stays frozen until a click. Drop places a
 * copy of a prefab directly. HitByBlackCloud runs one frame with a black cloud just above the
 * plane so that the overlap is found.
 */
using UnityEngine;
using Xunit;
using static Program;

// One class, run one test at a time (Time and Data.HP are static); each ends before a spawned cloud
// can reach the plane.
public class GameTests
{
    public GameTests()
    {
        // Set before Load, because the static health outlives the previous test.
        Data.HP = 3;
        Program.Load();
    }

    static Vector3 PlanePosition => plane.transform.position;

    static GameObject Drop(GameObject prefab, float x, float y) => GameObject.Instantiate(prefab, new Vector3(x, y, 0f), Quaternion.identity);

    static void HitByBlackCloud()
    {
        // Unit boxes overlap while their centres are less than 1 apart, and after one fall of 3/60
        // the gap is 0.85.
        Drop(blackCloud, PlanePosition.x, PlanePosition.y + 0.9f);
        Play("none 1");
    }

    [Fact]
    public void StartWaitsWithTimeFrozenThenActivatesTheSpawners()
    {
        float time = Time.time;
        Play("none 60");
        // With timeScale at 0, each step adds nothing to Time.time.
        Assert.Equal((time, "0"), (Time.time, scoreText.text));
        Play("click");
        Play("none 30");
        Assert.False(startButton.activeSelf);
        Assert.Equal((1, 1), (Count(whiteCloud), Count(blackCloud)));

        // with nothing listed, time still waits for the press
        Engine.scenes["Game"] += () => startButton.GetComponent<StartButton>().objectsToActivate = new GameObject[0];
        // Set to 1 first so the next assertion shows that the load itself freezes time.
        Time.timeScale = 1f;
        Engine.Load("Game");
        Assert.Equal(0f, Time.timeScale);
        Play("click");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PlaneMovesAndBanksWithTheKeysLevelsWithoutAndWrapsAtBothEdges()
    {
        Play("click");
        Play("right 30");
        // Moving 2.5 over 30 frames of 1/60 s is 5 units a second.
        Assert.Equal(2.5f, PlanePosition.x, 0.01f);
        Assert.InRange(Angle(plane.transform), -45f, -40f);
        Play("left 30");
        Assert.Equal(0f, PlanePosition.x, 0.01f);
        Assert.InRange(Angle(plane.transform), 35f, 45f);
        Play("none 60");
        Assert.InRange(Angle(plane.transform), -1f, 1f);

        plane.transform.position = new Vector3(10.05f, -3f, 0f);
        Play("none 5");
        Assert.Equal(-9.9f, PlanePosition.x, 0.01f);
        plane.transform.position = new Vector3(-10.05f, -3f, 0f);
        Play("none 5");
        Assert.Equal(9.9f, PlanePosition.x, 0.01f);
    }

    [Fact]
    public void SpawnerDropsACloudAtItsHeightAtMostOncePerSpawnRate()
    {
        Play("click");
        spawners[1].SetActive(false);
        Play("none 1");
        // The newest object is the cloud just spawned, after one fall of 3/60.
        var cloud = Engine.objects[^1].transform.position;
        Assert.InRange(cloud.x, -7f, 7f);
        Assert.Equal(6f - 3f / 60f, cloud.y, 0.001f);
        // At 119 frames, under 2 s, the second drop has not come yet, and by 123 frames it has.
        Play("none 118");
        Assert.Equal(1, Count(whiteCloud));
        Play("none 4");
        Assert.Equal(2, Count(whiteCloud));
    }

    [Fact]
    public void CloudFallsAndIsDestroyedOnTheBoxBelowTheScreen()
    {
        Play("click");
        // Falling from -6 at 3 units a second, the cloud needs 20 frames to come within 1 of the
        // box at -8, so it is still there after 10 frames and gone by 30.
        var cloud = Drop(whiteCloud, 5f, -6f);
        Play("none 10");
        Assert.Contains(cloud, Engine.objects);
        Play("none 20");
        Assert.DoesNotContain(cloud, Engine.objects);
    }

    [Fact]
    public void WhiteCloudHasNoContactWithThePlane()
    {
        Play("click");
        // tagged as a black one, so that a contact would cost health
        Drop(whiteCloud, PlanePosition.x, PlanePosition.y).tag = "CloudBlack";
        Play("none 5");
        Assert.Equal(3, Data.HP);
    }

    [Fact]
    public void BlackCloudTakesOneHealthAndTurnsThePlaneThenHitsAreIgnoredForTwoSeconds()
    {
        Play("click");
        HitByBlackCloud();
        Assert.Equal(2, Data.HP);
        Assert.Equal(180f, System.Math.Abs(Angle(plane.transform)), 2f);
        HitByBlackCloud();
        Assert.Equal(2, Data.HP);
        // 120 frames make the 2 s during which hits are ignored.
        Play("none 120");
        HitByBlackCloud();
        Assert.Equal(1, Data.HP);
    }

    [Fact]
    public void HealthRunningOutRestartsANewGameWithFullHealth()
    {
        Play("click");
        Data.HP = 1;
        HitByBlackCloud();
        Play("none 1");
        Assert.True(startButton.activeSelf);
        Assert.Equal((0f, "3"), (Time.timeScale, hpText.text));
        Play("click");
        HitByBlackCloud();
        Play("none 1");
        Assert.Equal("2", hpText.text);
    }

    [Fact]
    public void HpTextShowsTheHealth()
    {
        Data.HP = 2;
        Play("none 1");
        Assert.Equal("2", hpText.text);
    }

    [Fact]
    public void ScoreGrowsTenPointsASecondOfGameTime()
    {
        Play("click");
        Play("none 90");
        // 90 frames make 1.5 s, which at ten points a second gives 15.
        Assert.Equal("15", scoreText.text);
    }

    [Fact]
    public void BackgroundOffsetGrowsWithGameTime()
    {
        Play("click");
        Play("none 60");
        Assert.Equal(0.1f, background.material.mainTextureOffset.y, 0.001f);
    }
}
