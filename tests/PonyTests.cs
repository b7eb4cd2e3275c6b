using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class PonyTests
{
    ControlledItem _dog;
    Pony[] _ponies;

    public PonyTests()
    {
        UIData.ponyCount = UIData.bonuses = UIData.time = 0;
        Engine.Start(Scenes.Pony);
        Run("wait 0.1");
        _dog = Get<ControlledItem>("dog1");
        _ponies = (Pony[])Object.FindObjectsOfType(typeof(Pony));
    }

    /// <summary>
    /// Clicks the screen point over a field point (the camera looks down at (15, 15), 30 pixels a unit)
    /// </summary>
    static void Click(Vector3 point, string button = "")
    {
        Run($"click {(int)(400 + (point.x - 15) * 30)} {(int)(300 + (point.z - 15) * 30)} {button}");
    }

    void Bring(int count)
    {
        _ponies.Where(p => !p._dog && Vector3.Distance(p.transform.position, p.farm.position) >= 5).Take(count).ToList().ForEach(p => p.transform.position = _dog.transform.position);
        Run("wait 0.1");
    }

    [Fact]
    public void PoniesSpawnWanderAndTheTimerCountsSeconds()
    {
        var start = _ponies.Select(p => p.transform.position).ToList();
        Run("wait 2.4");
        Assert.Equal("Time: 3", Text("timer"));
        Run("wait 1");
        Assert.Equal("Time: 4", Text("timer"));
        Assert.Equal(8, _ponies.Length);
        Assert.All(_ponies, p => Assert.InRange(p.transform.position.z, 11, 29));
        Assert.NotEqual(start, _ponies.Select(p => p.transform.position).ToList());
    }

    [Fact]
    public void ClicksSelectDeselectAndSendADogAndTheEdgeScrolls()
    {
        Click(_dog.transform.position);
        Assert.NotNull(Find("dog1Marker"));
        Click(new Vector3(20, 0, 20));
        Assert.Null(Find("dog1Marker"));
        Click(_dog.transform.position);
        Click(new Vector3(15, 0, 20), "right");
        Run("wait 4");
        Assert.True(Vector3.Distance(new Vector3(15, 0, 20), _dog.transform.position) < 0.01f);
        Assert.Equal(_dog.transform.position, _dog._grid.position);
        Run("mouse 5 300", "wait 0.5");
        Assert.True(Find("camera").transform.position.x < 14);
    }

    [Fact]
    public void TouchedPoniesFollowTheDogToTheFarmAndAreCounted()
    {
        Click(_dog.transform.position);
        Click(new Vector3(15, 0, 20), "right");
        Run("wait 4");
        Bring(7);
        Assert.Equal(6, _dog.animals.Count);
        Assert.Equal(6, _ponies.Count(p => p._controlled));
        Click(Find("Farm").transform.position, "right");
        Run("wait 7");
        Assert.Equal("Pony: 6", Text("counter"));
        Assert.Empty(_dog.animals);
        _ponies.First(p => !p._dog && p.transform.position.z >= 11).transform.position = new Vector3(15, 0, 10);
        Run("wait 0.1");
        Assert.Equal("Pony: 7", Text("counter"));
        Assert.All(_ponies.Where(p => p._dog == null && p.transform.position.z < 11),
            p => Assert.True(Vector3.Distance(p.transform.position, p.farm.position) < 6));
    }

    [Fact]
    public void BringingFivePoniesInShowsABonusTheDogCanTake()
    {
        var bonus = Get<SpriteRenderer>("bonus");
        Click(_dog.transform.position);
        Click(new Vector3(15, 0, 20), "right");
        Run("wait 4");
        Bring(5);
        Click(Find("Farm").transform.position, "right");
        Run("wait 7");
        Assert.True(bonus.enabled);
        Click(bonus.transform.position, "right");
        Run("wait 5");
        Assert.False(bonus.enabled);
        Assert.Equal("Bonuses: 1", Text("bonuses"));
    }

    [Fact]
    public void AllPoniesInShowTheScoreAndRestartResets()
    {
        Click(_dog.transform.position);
        Click(Find("Farm").transform.position, "right");
        Run("wait 4");
        Bring(6);
        Bring(2);
        Assert.NotNull(Find("restartPanel"));
        Assert.StartsWith($"Time: {UIData.time} sec.", Text("score"));
        Assert.Equal(0f, Time.timeScale);
        Run("wait 2");
        Assert.Equal($"Time: {UIData.time}", Text("timer"));
        Run("press restart", "wait 0.1");
        Assert.Equal((0, 1f), (UIData.ponyCount, Time.timeScale));
        Assert.Null(Find("restartPanel"));
        Assert.Equal(8, Object.FindObjectsOfType(typeof(Pony)).Length);
    }
}
