using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class DinoTests
{
    CharController _hero;

    public DinoTests()
    {
        Engine.Start(Scenes.Default, 3);
        Run("wait 0.1");
        _hero = Get<CharController>("player");
    }

    /// <summary>
    /// Sets the player and its walking target down at a point of the terrain
    /// </summary>
    static void Put(Vector3 point)
    {
        Find("player").transform.position = Find("playerTarget").transform.position = new Vector3(point.x, 0, point.z);
    }

    [Fact]
    public void IntroIsTypedThenThePanelFadesOut()
    {
        Assert.InRange(Text("startText").TrimEnd('\0').Length, 1, 5);
        Run("wait 3");
        Assert.Equal("Find mushrooms and survive!", Text("startText"));
        Run("wait 10");
        Assert.InRange(Get<Image>("startPanel").color.a, 0.1f, 0.9f);
        Run("wait 11");
        Assert.Null(Find("startPanel"));
    }

    [Fact]
    public void TerrainClickWalksThePlayerThere()
    {
        Run("click 400 200", "wait 4");
        var target = Find("playerTarget").transform.position;
        Assert.InRange(target.z, 35, 45);
        Assert.Equal(target, Find("player").transform.position);
    }

    [Fact]
    public void MushroomsAreFoundCollectedAndEaten()
    {
        Put(Find("mushroom1").transform.position);
        Run("wait 0.1", "press collectMushrooms", "wait 1.5");
        Assert.Equal("0", Text("mushCounter"));
        Run("wait 0.6");
        Assert.Equal("1", Text("mushCounter"));
        _hero._health = 50;
        Run("press eat");
        Assert.Equal((51, "0"), (_hero._health, Text("mushCounter")));
        Run("press eat");
        Assert.Equal(51, _hero._health);
        Put(new Vector3(50, 0, 50));
        Run("wait 0.1");
        Assert.Null(Find("findMush"));
        Assert.Null(Find("collectMushrooms"));
    }

    [Fact]
    public void BitesTakeHealthAndZeroEndsTheGame()
    {
        var bite = Find("bite").transform;
        void Touch()
        {
            Put(bite.position);
            Run("wait 0.02");
            Put(new Vector3(10, 0, 10));
            Run("wait 0.02");
        }
        Touch();
        Assert.Equal(80, Get<Slider>("health").value);
        _hero._health = 30;
        Touch();
        Touch();
        Assert.Equal(0, _hero._health);
        Assert.Equal(0f, Time.timeScale);
        Run("press mainMenu");
        Assert.Equal((1, 1f), (Engine.scene, Time.timeScale));
    }

    [Fact]
    public void PauseTogglesThePanelAndTime()
    {
        Run("press pause");
        Assert.Equal((true, 0f), (Find("pausePanel") != null, Time.timeScale));
        Run("press pause");
        Assert.Equal((false, 1f), (Find("pausePanel") != null, Time.timeScale));
    }

    [Fact]
    public void DinosaurPursuesAndAttacksWhatItSeesButNotAHidingPlayer()
    {
        var dino = Get<DinoCOntroller>("dino");
        void Meet(Vector3 point, float distance)
        {
            for (var i = 0; i < 3; i++)
            {
                Put(point);
                dino.transform.position = new Vector3(point.x, 0, point.z) - dino.transform.forward * distance;
                Run("wait 0.02");
            }
        }
        Meet(Find("bush").transform.position, 8);
        Assert.True(_hero._hide);
        Assert.False(dino.pursuit);
        Meet(new Vector3(40, 0, 60), 8);
        Assert.True(dino.pursuit);
        Assert.Equal(new Vector3(40, 0, 60), dino._agent.destination);
        Meet(new Vector3(40, 0, 60), 1);
        Assert.True(dino.attack);

        var brachio = Get<BrachDinoCon>("brachio");
        var start = brachio.transform.position;
        Put(start + brachio.transform.forward * 3);
        Run("wait 30");
        Assert.NotEqual(start, brachio.transform.position);
        Assert.False(brachio.pursuit || brachio.attack);
    }

    [Fact]
    public void CameraOrbitsZoomsWithinLimitsAndIsPushedOffTheRock()
    {
        var pivot = Find("cameraPivot").transform;
        var camera = Find("camera").transform;
        Run("axis Horizontal 1", "wait 2", "axis Horizontal 0");
        Assert.Equal(HorizontalDir.Left, CameraController.hDir);
        Assert.InRange(pivot.eulerAngles.y, 300, 330);
        Assert.False(CameraController.touched);
        Run("axis Vertical 1", "wait 2", "axis Vertical 0");
        Assert.InRange(pivot.eulerAngles.x, 59, 62);
        Run("press zoomIn", "wait 2", "press zoomIn");
        Assert.InRange(camera.localPosition.z, -15.1f, -14.9f);
        Run("press zoomOut", "wait 4", "press zoomOut");
        Assert.InRange(camera.localPosition.z, -30.1f, -29.9f);
    }
}
