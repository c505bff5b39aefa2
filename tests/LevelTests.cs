/*
 * Checks the example level by subclassing Level, so each xUnit test gets a new instance and a
 * newly built scene. Each test drives the clock with Time.Frame and touches objects through
 * Contact, then asserts on fields, on Shots() and on console text captured in a StringWriter.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Level
{
    // Clears the static engine stand-in before Level builds the scene.
    StringWriter output = Restart();

    /// <summary>
    /// Derived field initializers run before the base constructor, so this clears timers and scene
    /// ahead of Level's own initializers.
    /// </summary>
    static StringWriter Restart()
    {
        Time.Reset();
        StringWriter output = new();
        Console.SetOut(output);
        return output;
    }

    [Fact]
    public void TurretFiresForwardAfterTenSecondsThenEveryThree()
    {
        Time.Frame(9.5f);
        Assert.Empty(Shots());
        // Timers due exactly at the frame end run, so a shot due at 10 appears here; the next
        // frames end at 12.5 and 13, matching the lifeTime of 2.5 and the three-second repeat the
        // test name expects.
        Time.Frame(0.5f);
        Rigidbody shot = Assert.Single(Shots());
        Assert.False(shot.useGravity);
        Assert.Equal(1000, shot.velocity.z);
        Assert.Contains("Turret plays shot", output.ToString());
        Time.Frame(2.5f);
        Assert.Empty(Shots());
        Time.Frame(0.5f);
        Assert.Single(Shots());
    }

    [Fact]
    public void BulletHurtsOnlyThePlayerAndGoesASecondAfterAnyContact()
    {
        turret.Fire();
        Rigidbody shot = Shots()[0];
        Contact(shot, water);
        Contact(shot, player);
        shot.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.Equal(70, character.currentHealth);
        Time.Frame(0.5f);
        Assert.NotEmpty(Shots());
        Time.Frame(0.5f);
        Assert.Empty(Shots());
    }

    [Fact]
    public void DetectorFiresFromEveryPointEachSecondOnce()
    {
        Contact(player, detector);
        Contact(player, detector);
        // A zero-length frame runs only timers already due, such as Start calls and zero delays.
        Time.Frame(0);
        Assert.Equal(new[] { 0f, 2f }, Shots().Select(s => s.transform.position.x));
        Time.Frame(1);
        Assert.Equal(4, Shots().Length);
    }

    [Fact]
    public void DoorOpensForThePlayerOnce()
    {
        Contact(water, door);
        Assert.Equal(0, manager.tasksCompleted);
        Contact(player, door);
        door.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.Contains("Door sets trigger Move", output.ToString());
        Assert.All(door.tagChangeObjects, g => Assert.Equal(20, g.distanceToLostTarget));
        Assert.Equal(1, GameManager.Instance.tasksCompleted);
    }

    [Fact]
    public void LampsSwitchOnHalfASecondApart()
    {
        // 0.4375 and 0.0625 are exact in binary, so the two frames end at exactly 0.5.
        Time.Frame(0.4375f);
        Assert.DoesNotContain(lamps.anims, a => a.enabled);
        Time.Frame(0.0625f);
        Assert.Equal(new[] { true, false }, lamps.anims.Select(a => a.enabled));
        Time.Frame(0.5f);
        Assert.All(lamps.anims, a => Assert.True(a.enabled));
    }

    [Fact]
    public void TaskPickupRemovesTheIconWhereThereIsOneAndCounts()
    {
        Contact(player, task);
        // Runs any zero-delay Destroy, whose removal of a component makes GetComponent return null
        // for it.
        Time.Frame(0);
        Assert.Equal("OtherTag", player.gameObject.tag);
        Assert.Null(task.GetComponent<bl_MiniMapItem>());
        Contact(player, task);
        Assert.Equal(2, manager.tasksCompleted);
    }

    [Fact]
    public void WaterLosesTheGame()
    {
        Contact(player, water);
        Assert.Equal("OtherTag", player.gameObject.tag);
        Assert.Equal(0, manager.lostGame);
    }
}
