/*
 * Checks the scene harness itself: loading scenes by click, the set of objects a level holds,
 * echoing of unreadable lines, objects made on demand, and the show command's dump. Entering a
 * level records "scene Level_1" first, so the lines that follow start at index 1 of Printed.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void RescuingTheHarpShowsInTheSession()
    {
        // show prints one line per object giving its active state, so the harp rescue flips both
        // objects.
        Run("click Level_1", "frames 1", "collide Player harp", "show rescued_harp", "show not_rescued_harp");

        Assert.Equal("scene Level_1", Printed[0]);
        Assert.StartsWith("rescued_harp active position", Printed[1]);
        Assert.StartsWith("not_rescued_harp inactive position", Printed[2]);
    }

    [Fact]
    public void LevelHoldsAnObjectForEachScriptAndKeepsThePrefabOut()
    {
        Level();

        // Every MonoBehaviour subclass in SceneChanger's assembly is counted, and each one except
        // SceneChanger and Player_control_script must be a component on an object named after its
        // type.
        Type[] scripts = typeof(SceneChanger).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour))).ToArray();
        Assert.Equal(40, scripts.Length);
        foreach (Type script in scripts.Where(t => t != typeof(SceneChanger) && t != typeof(Player_control_script))) {
            Assert.NotNull(Object(script.Name).GetComponents<Component>().SingleOrDefault(script.IsInstanceOfType));
        }
        Assert.Equal("Player", Object("Player").tag);
        Assert.Null(Object("SceneChanger"));
        Assert.Null(Object("CannonBall"));
        Assert.Equal(new Vector3(8, 0, 0).ToString(), Position("object_for_enemy_to_rotate_around").ToString());
        // Loading the level records nothing beyond its own scene line.
        Assert.Empty(Printed.Skip(1));
    }

    [Fact]
    public void UnreadableLinesAreEchoedAndPlayGoesOn()
    {
        // Malformed lines are echoed with a "? " prefix, and the second click of Level_1 is echoed
        // too once that scene is loaded.
        Run("jump", "frames", "frames x", "axis Vertical", "show nobody", "click Nowhere", "click Level_1", "click Level_1", "frames 1");

        Assert.Equal(new[] { "? jump", "? frames", "? frames x", "? axis Vertical", "? show nobody", "? click Nowhere", "scene Level_1", "? click Level_1" }, Printed);
        Assert.NotNull(Object("Player"));
    }

    [Fact]
    public void NamesTheSceneLacksAreMadeWithACollider()
    {
        Level();
        // jewel is not in the level, so collide creates it, tags it with its own name and gives it
        // an enabled Collider.
        Run("collide Player jewel", "show jewel");

        Assert.Equal("jewel", Object("jewel").tag);
        Assert.Contains("  Collider enabled", Printed);
    }

    [Fact]
    public void ShowListsComponentsAndPublicFields()
    {
        Level();
        Run("show Player");

        Assert.Equal("Player active position (0.00, 0.00, 0.00) rotation (0.00, 0.00, 0.00)", Printed[1]);
        Assert.Contains("  Rigidbody velocity (0.00, 0.00, 0.00)", Printed);
        Assert.Contains("  Renderer enabled material null", Printed);
        Assert.Contains("  AudioSource 5 stopped", Printed);
        Assert.Contains("  Player_control_script.maxSpeed 35", Printed);
        Assert.Contains("  Player_control_script.access_collider_to_defeat_enemy_script collider_to_defeat_enemy", Printed);
    }

    [Fact]
    public void LoadingASceneDropsTheOldOnesObjects()
    {
        GameObject menu = Object("SceneChanger");
        Run("click Controls");

        // Unity's overloaded bool conversion reports the old menu object as destroyed after the
        // load.
        Assert.False(menu);
        Assert.NotNull(Object("SceneChanger"));
    }
}
