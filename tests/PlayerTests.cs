/*
 * Drives the player script with scripted command lines passed to Run, then checks velocity,
 * position, health, active objects, sounds and the scene loads recorded in Printed. Each level
 * test calls Level() first, sends commands such as axis, press, collide, enter, exit and frames,
 * and reads results back through Velocity, Position, Count, Active and Playing. A change over one
 * frame is compared as a rate times Frame, so one frame of full forward input should give a z
 * velocity of -35 * Frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    /// <summary>
    /// Expression-bodied, so every read looks the script up again on the object named Player
    /// instead of keeping a reference.
    /// </summary>
    Player_control_script Player => Script<Player_control_script>("Player");

    [Fact]
    public void MenuButtonsLoadTheirScenes()
    {
        // Each click loads a scene and records "scene <name>"; clicking Level_1 last leaves a
        // Player in the loaded scene.
        Run("click Controls", "click Main_menu", "click Level_1");

        Assert.Equal(new[] { "scene Controls", "scene main_menu", "scene Level_1" }, Printed);
        Assert.NotNull(Object("Player"));
    }

    [Fact]
    public void VerticalInputPushesAlongLocalMinusZAtTheSpeedOfTheGround()
    {
        Level();
        Run("axis Vertical 1", "frames 1");
        // The second check ties position to velocity: one frame moves z by that frame's velocity
        // times Frame, so movement runs along minus z.
        Near(-35 * Frame, Velocity("Player").z);
        Near(Velocity("Player").z * Frame, Position("Player").z);
        // A second of input adds maxSpeed, though frames outnumber physics steps.
        Run("frames 59");
        Near(-35, Velocity("Player").z);

        // Once a jump has started, a frame of input adds only -20 * Frame to z velocity instead of
        // the -35 * Frame on the ground.
        Run("press Jump", "frames 1");
        float before = Velocity("Player").z;
        Run("frames 1");
        Near(-20 * Frame, Velocity("Player").z - before);

        // After slide_floor contact the per-frame change grows to -50 * Frame, measured on the
        // frame after the contact frame.
        Run("collide Player slide_floor", "frames 1");
        before = Velocity("Player").z;
        Run("frames 1");
        Near(-50 * Frame, Velocity("Player").z - before);
    }

    [Fact]
    public void SlideContactGivesOneFrameAtSeventy()
    {
        Level();
        // Input and slide contact in the very first frame give -70 * Frame, twice the ground rate
        // of 35.
        Run("axis Vertical 1", "collide Player slide_floor", "frames 1");

        Near(-70 * Frame, Velocity("Player").z);
    }

    [Fact]
    public void HorizontalInputTurnsThreeDegreesAFrame()
    {
        Level();
        // Two frames of full Horizontal input give 6 degrees of yaw, which is 3 degrees per frame.
        Run("axis Horizontal 1", "frames 2");

        Near(6, Object("Player").transform.rotation.eulerAngles.y);
    }

    [Fact]
    public void JumpOnceUntilTheFloorIsHit()
    {
        Level();
        float before = Velocity("Player").y;
        Run("press Jump", "frames 1");
        // The ground's push of 4 comes on top of the jump.
        Near(300 * Time.fixedDeltaTime + 4 * Frame, Velocity("Player").y - before);
        Assert.True(Playing("Player", 0));

        // A second press while airborne records nothing more, so "Jumping" stays at 1.
        Run("press Jump", "frames 1", "frames 1");
        Assert.Equal(1, Count("Jumping"));

        // Hitting floor while airborne records "You hit the floor" once and allows jumping again,
        // so the next press raises "Jumping" to 2.
        Run("collide Player floor", "frames 1", "press Jump", "frames 1");
        Assert.Equal(1, Count("You hit the floor"));
        Assert.Equal(2, Count("Jumping"));
    }

    [Fact]
    public void FloorOnTheGroundIsNoLandingAndPressLastsOneFrame()
    {
        Level();
        Run("collide Player floor", "press Jump", "frames 1", "collide Player health_pill_platform", "frames 1");

        // Only the platform lands: floor counts only while airborne.
        Assert.Equal(1, Count("You hit the floor"));
        // "Jumping" appears once, so the press was used up in the single frame after it and did
        // not fire again on the second frame.
        Assert.Equal(1, Count("Jumping"));
    }

    [Fact]
    public void HitsAndPickupsMoveHealthAndTheBar()
    {
        Level();
        // Health starts at 6: one enemy_sphere hit leaves 5, and only the bar that matches the
        // current health is active.
        Run("collide Player enemy_sphere");
        Assert.Equal(5, Player.health);
        Assert.Equal(new[] { "health_bar_5" }, Bars());

        // Trace from 5: enemy_fireball gives 4, cannon_fireball gives 3, and health_for_player
        // brings it back to 4.
        Run("collide Player enemy_fireball", "collide Player cannon_fireball", "collide Player health_for_player");
        Assert.Equal(4, Player.health);
        Assert.Equal(new[] { "health_bar_4" }, Bars());

        // Starting from 4, these three pickups end at exactly 6.
        Run("collide Player health_for_player2", "collide Player health_for_player", "collide Player health_for_player");
        Assert.Equal(6, Player.health);

        // musical_note lifts health to 7 and starts sound 2, but one frame later health is back at
        // 6.
        Run("collide Player musical_note");
        Assert.Equal(7, Player.health);
        Assert.True(Playing("Player", 2));
        Run("frames 1");
        Assert.Equal(6, Player.health);
    }

    /// <summary>
    /// Collects health_bar_0 to health_bar_6 whose objects are active; comparing against a
    /// one-element array proves that exactly one bar is shown.
    /// </summary>
    string[] Bars() => Enumerable.Range(0, 7).Select(i => "health_bar_" + i).Where(Active).ToArray();

    [Fact]
    public void RollingRockFlashesAndTakesOnePointAHit()
    {
        Level();
        Run("collide Player rolling_rock", "frames 1");
        Assert.Equal("player_damage_color", Material("Player"));

        // Across 1 + 5 + 23 = 29 frames the damage material stays on and only one point is lost;
        // frame 30 restores default_player_color.
        Run("frames 5");
        Assert.Equal(5, Player.health);
        Assert.Equal(new[] { "health_bar_5" }, Bars());
        Run("frames 23");
        Assert.Equal("player_damage_color", Material("Player"));
        Run("frames 1");
        Assert.Equal("default_player_color", Material("Player"));
        Assert.Equal(5, Player.health);
    }

    [Fact]
    public void EnemyInsideTakesOnePointUntilExit()
    {
        Level();
        // Staying inside enemy for 30 frames costs only one point, 6 to 5.
        Run("enter Player enemy", "frames 30");
        Assert.Equal(5, Player.health);
        Assert.Equal(new[] { "health_bar_5" }, Bars());

        // Leaving and entering again allows another point to be lost, 5 to 4.
        Run("exit Player enemy", "frames 1", "enter Player enemy", "frames 30");
        Assert.Equal(4, Player.health);
    }

    [Fact]
    public void DyingShowsTheParticlesAndGameOverAfterThreeSeconds()
    {
        Level();
        // Six hits take health from 6 to 0, which leaves only health_bar_0 active.
        for (int i = 0; i < 6; i++) {
            Run("collide Player enemy_sphere");
        }
        Assert.Equal(new[] { "health_bar_0" }, Bars());

        Run("frames 1");
        Assert.True(Active("particles_when_player_dies"));
        // Counting from the frame that showed the particles, game_over has not loaded after 171
        // frames but has loaded by 186.
        Run("frames 170");
        Assert.Equal(0, Count("scene game_over"));
        Run("frames 15");
        Assert.Equal(1, Count("scene game_over"));
    }

    [Fact]
    public void RescuingAllFiveCelebratesAndWins()
    {
        Level();
        string[] particles = Enumerable.Range(1, 4).Select(i => "particles_" + i + "_when_player_completes_level").ToArray();
        // The second harp collision does not count again, so four distinct instruments are rescued
        // and do_celebration stays false while sound 1 plays.
        Run("collide Player harp", "collide Player harp", "collide Player saxophone", "collide Player flute", "collide Player guitar_female");
        Assert.False(Player.do_celebration);
        Assert.True(Playing("Player", 1));
        foreach (string instrument in new[] { "harp", "sax", "flute", "guitar" }) {
            Assert.False(Active("not_rescued_" + instrument));
            Assert.True(Active("rescued_" + instrument));
        }
        Assert.True(Active("not_rescued_drums"));

        // drums is the fifth rescue; its frame turns on all four particle objects, and Win_screen
        // loads between 116 and 126 frames later.
        Run("collide Player drums", "frames 1");
        Assert.True(particles.All(Active));
        Run("frames 115");
        Assert.Equal(0, Count("scene Win_screen"));
        Run("frames 10");
        Assert.Equal(1, Count("scene Win_screen"));
    }

    [Fact]
    public void FallingOrTheBossSendsBackToTheStartAndJewelsCount()
    {
        Level();
        foreach (string floor in new[] { "game_over_floor", "boss" }) {
            // Each pass first moves the player off the origin, so the reset on collision with
            // game_over_floor or boss is visible.
            Run("axis Vertical 1", "frames 20");
            Assert.NotEqual(0, Position("Player").z);
            Run("collide Player " + floor);
            Assert.Equal(new Vector3(0, 0, 0).ToString(), Position("Player").ToString());
        }
        // Each jewel collision adds one to jewels.
        Run("collide Player jewel", "collide Player jewel");
        Assert.Equal(2, Player.jewels);
    }

    [Fact]
    public void HintsShowAndHide()
    {
        Level();
        Assert.True(Active("game_introductory_message"));
        // The intro message is gone within 600 frames.
        Run("frames 600");
        Assert.False(Active("game_introductory_message"));

        Run("collide Player game_level_collider_border", "frames 1");
        Assert.True(Active("you_cant_go_beyond_this_point"));
        // The border message shows after the collision and is hidden within 241 frames of
        // separating.
        Run("separate Player game_level_collider_border", "frames 241");
        Assert.False(Active("you_cant_go_beyond_this_point"));

        Run("enter Player cannon_area_trigger_script", "frames 1");
        Assert.True(Active("player_inside_cannon_zone_message"));
        // Rescuing the harp hides the cannon-zone message, and entering the zone again afterwards
        // does not bring it back.
        Run("collide Player harp");
        Assert.False(Active("player_inside_cannon_zone_message"));
        Run("exit Player cannon_area_trigger_script", "enter Player cannon_area_trigger_script", "frames 1");
        Assert.False(Active("player_inside_cannon_zone_message"));
    }

    [Fact]
    public void TriggersPlayWaterAndDefeatSounds()
    {
        Level();
        // Entering water starts sound 4 and stopping happens on exit; sound 5 plays only on entry
        // after a jump.
        Run("enter Player water_script");
        Assert.True(Playing("Player", 4));
        Assert.False(Playing("Player", 5));
        Run("exit Player water_script");
        Assert.False(Playing("Player", 4));

        Run("press Jump", "frames 1", "enter Player water_script");
        Assert.True(Playing("Player", 5));

        // Entering collider_to_defeat_enemy starts sound 3.
        Run("enter Player collider_to_defeat_enemy");
        Assert.True(Playing("Player", 3));
    }
}
