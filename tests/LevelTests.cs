/*
 * Plays Level_1 through Game's command lines and checks its scripts: the cannon and its timer, the
 * four targets and the harp platform, the enemy, the colour cubes and the door, the layout
 * switches and songs, the moving platforms, the note and the water. Each test starts with Level,
 * drives the game with commands given to Run, and reads objects back by the names BuildLevel and
 * Wire give them. Expected timings are counted in frames and follow from the numbers BuildLevel
 * sets.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    // Plays frames until the cannon has fired, and returns how many it took.
    int Fire()
    {
        int frames = 0;
        // The check comes before each frame, so a clone already present gives 0. The cap of 300
        // ends the loop for a cannon that never fires, and 300 falls outside every expected range.
        while (Object("CannonBall(Clone)") == null && frames < 300) {
            Run("frames 1");
            frames++;
        }
        return frames;
    }

    [Fact]
    public void CannonFiresAtThePlayerEveryTwoSecondsWhileItIsInside()
    {
        Level();
        // "enter" delivers OnTriggerEnter at once, without a frame.
        Run("enter Player cannon_area_trigger_script");
        Assert.True(Script<cannon_area_trigger_script>("cannon_area_trigger_script").activate_cannon);

        // passedTime 2 means about 120 frames at 60 a second, and one frame either way is allowed.
        Assert.InRange(Fire(), 119, 121);
        Transform cannon = Object("CannonScript").transform;
        GameObject ball = Object("CannonBall(Clone)");
        // ToString rounds to two decimals, which absorbs float noise in the comparison.
        Assert.Equal(cannon.position.ToString(), ball.transform.position.ToString());
        Assert.Equal((cannon.forward * 30).ToString(), Velocity("CannonBall(Clone)").ToString());
        // It aimed before the Player moved on in that frame.
        Vector3 aimed = Position("Player") - Velocity("Player") * Frame;
        float range = Vector3.Distance(cannon.position, aimed);
        // The aim holds if going range units along forward from the cannon lands within 0.01 of
        // that point.
        Assert.InRange(Vector3.Distance(cannon.position + cannon.forward * range, aimed), 0, 0.01f);
        Assert.True(Playing("CannonScript", 0));

        Transform follower = Object("CannonFollower").transform;
        range = Vector3.Distance(follower.position, aimed);
        Assert.InRange(Vector3.Distance(follower.position + follower.forward * range, aimed), 0, 0.01f);
    }

    [Fact]
    public void LeavingTheCannonAreaPausesItsTimer()
    {
        Level();
        // Sixty frames are spent inside the area, then 200 frames outside produce no shot.
        Run("enter Player cannon_area_trigger_script", "frames 60", "exit Player cannon_area_trigger_script", "frames 200");
        Assert.Null(Object("CannonBall(Clone)"));

        Run("enter Player cannon_area_trigger_script");
        // About 60 of the 120 frames were spent before leaving, so the shot comes some 60 frames
        // after coming back.
        Assert.InRange(Fire(), 59, 61);
    }

    [Fact]
    public void FourTargetHitsStopTheCannonAndRaiseTheHarpPlatform()
    {
        string[] targets = { "CannonTargetPlatformScript", "CannonTargetPlatformScript_2", "CannonTargetPlatformScript_3", "CannonTargetPlatformScript_4" };
        Level();
        Run("collide Player CannonTargetPlatformScript");
        // A hit by the Player does not count, and the target stays shown.
        Assert.False(Script<CannonTargetPlatformScript>(targets[0]).cannon_fireball_hit_target_platform);
        Assert.True(Shown(targets[0]));

        Run("enter Player cannon_area_trigger_script");
        foreach (string target in targets) {
            Fire();
            GameObject ball = Object("CannonBall(Clone)");
            Run("collide CannonBall(Clone) " + target);
            // A destroyed object converts to false, so this checks that the hit destroyed the
            // ball.
            Assert.False(ball);
            Assert.False(Shown(target));
            Assert.True(Playing(target, 0));
        }
        Assert.True(Script<CannonTargetPlatformScript_4>(targets[3]).cannon_fireball_hit_target_platform);

        float height = Position("harp_platform_script").y;
        Run("frames 40");
        // After the fourth hit the harp platform is silent for 40 frames and plays by frame 45,
        // having risen 45 frames' worth at forceY 2.
        Assert.False(Playing("harp_platform_script", 0));
        Run("frames 5");
        Assert.True(Playing("harp_platform_script", 0));
        Near(height + 45 * 2 * Frame, Position("harp_platform_script").y);
        Assert.True(Script<CannonScript>("CannonScript").cannon_stopped_firing_permanately);
        Assert.False(Shown("Cannon_and_all_elements"));
        // Another 200 frames bring it to max_height 5, and the stopped cannon fires no more.
        Run("frames 200");
        Assert.Null(Object("CannonBall(Clone)"));
        Near(5, Position("harp_platform_script").y);
    }

    [Fact]
    public void EnemyCirclesThenChasesThePlayerInItsTerritory()
    {
        Level();
        Run("frames 59");
        Vector3 anchor = new Vector3(8, 0, 0);
        Near(3, Vector3.Distance(anchor, Position("enemy_script")));
        Vector3 offset = Position("enemy_script") - anchor;
        // The enemy starts on the anchor's -x side, so atan2 of z against -x measures its turn
        // from the start.
        Near(9 * 60 * Frame, (float)(System.Math.Atan2(offset.z, -offset.x) * 180 / System.Math.PI));
        Assert.False(Active("cause_damage_to_player_particles"));

        Run("enter Player enemy_trigger_script");
        Assert.True(Playing("enemy_trigger_script", 0));
        float away = Flat(Position("enemy_script"));
        Run("frames 30");
        // In 30 frames the enemy comes 1.5 units closer to the origin, measured flat so that
        // height does not count.
        Near(away - 1.5f, Flat(Position("enemy_script")));
        Assert.False(Active("cause_damage_to_player_particles"));

        // The Player floats up with its ground push; back at the start it is within reach.
        Run("frames 60", "collide Player game_over_floor", "frames 1");
        Assert.True(Active("cause_damage_to_player_particles"));
        Assert.True(Playing("enemy_script", 0));
        Run("frames 3");
        // The enemy sound started in the frame after the collision and gained one step in it, so
        // three more frames make four.
        Near(4 * Frame, Script<AudioSource>("enemy_script").time);

        Run("exit Player enemy_trigger_script", "frames 1");
        Assert.False(Playing("enemy_trigger_script", 0));
        Assert.False(Active("cause_damage_to_player_particles"));
    }

    static float Flat(Vector3 position) => Vector3.Distance(new Vector3(position.x, 0, position.z), new Vector3(0, 0, 0));

    [Fact]
    public void DefeatZoneDestroysTheEnemyWithParticlesForAMoment()
    {
        Level();
        // Defeated inside its territory, where the chase was driving it.
        Run("enter Player enemy_trigger_script", "enter Player collider_to_defeat_enemy", "frames 1");
        Assert.Null(Object("enemy_script"));
        Assert.True(Active("enemy_gets_destroyed_particles"));
        // The particles last at least 10 frames and are off by the 14th.
        Run("frames 9");
        Assert.True(Active("enemy_gets_destroyed_particles"));
        Run("frames 4");
        Assert.False(Active("enemy_gets_destroyed_particles"));
    }

    [Fact]
    public void CubesInOrderSolveThePuzzleAndOpenTheDoor()
    {
        string[] cubes = Enumerable.Range(1, 4).Select(i => "cube" + i + "_first_puzzle").ToArray();
        Level();
        foreach (string cube in cubes) {
            Run("collide Player " + cube);
            Assert.Equal("box_hit_correct_color", Material(cube));
            Assert.True(Playing(cube, 0));
        }
        Assert.True(Script<cube4_first_puzzle>(cubes[3]).boxes_correct_order);

        // The fourth cube's third source starts between frames 12 and 13, and the door has by then
        // been pushed for 13 frames at forceX 10.
        Run("frames 11");
        Assert.False(Playing(cubes[3], 2));
        Run("frames 2");
        Assert.True(Playing(cubes[3], 2));
        Assert.All(cubes, cube => Assert.Equal("box_hit_correct_color", Material(cube)));
        Near(13 * 10 * Time.fixedDeltaTime, Velocity("left_door_script").x);
    }

    [Fact]
    public void StepOutOfOrderClearsTheBoxesAndFlashesWrong()
    {
        Level();
        // Cube 3 after cube 1 is out of order: cube 3 flashes the wrong colour with its second
        // source, and cube 1 is reset.
        Run("collide Player cube1_first_puzzle", "collide Player cube3_first_puzzle", "frames 1");
        Assert.Equal("box_hit_wrong_color", Material("cube3_first_puzzle"));
        Assert.True(Playing("cube3_first_puzzle", 1));
        Assert.False(Script<cube1_first_puzzle>("cube1_first_puzzle").box_1_triggered);
        Assert.Equal("box_default_color", Material("cube1_first_puzzle"));

        // TimeChangesToDefaultColor is 1, so the wrong colour is still on at frame 59 and gone by
        // frame 61.
        Run("frames 58");
        Assert.Equal("box_hit_wrong_color", Material("cube3_first_puzzle"));
        Run("frames 2");
        Assert.Equal("box_default_color", Material("cube3_first_puzzle"));
    }

    [Fact]
    public void SwitchesPickThePlatformTheCoversAndTheSongs()
    {
        string[] platforms = { "Platform_level_layout_switch", "platform_level_layout_switch_2", "platform_level_layout_switch_3", "Platform_layout_level_switch_4" };
        Level();
        Run("collide Player level_layout_switch", "frames 1", "separate Player level_layout_switch", "frames 1");
        Assert.True(Shown(platforms[0]));

        Run("collide Player level_layout_switch_2", "frames 1");
        Assert.Equal("switch_pressed_color", Material("level_layout_switch_2"));
        Assert.True(Playing("level_layout_switch_2", 0));
        Assert.Equal("switch_not_pressed_color", Material("level_layout_switch"));
        // Only the platform of the second switch is shown.
        Assert.Equal(platforms.Select(p => p == platforms[1]), platforms.Select(Shown));

        Run("separate Player level_layout_switch_2", "collide Player level_layout_switch_3", "frames 1");
        Assert.False(Shown("musical_note_purple_cover"));
        Assert.True(Shown("musical_note_orange_cover"));
        Run("enter Player instrument_song_trigger");
        // With switch 3 the third source stays silent; leaving the trigger stops all five.
        Assert.Equal(new[] { true, true, false, true, true }, Enumerable.Range(0, 5).Select(i => Playing("instrument_song_trigger", i)));
        Run("exit Player instrument_song_trigger");
        Assert.DoesNotContain(true, Enumerable.Range(0, 5).Select(i => Playing("instrument_song_trigger", i)));

        Run("separate Player level_layout_switch_3", "collide Player level_layout_switch_4", "frames 1");
        Assert.True(Shown("musical_note_purple_cover"));
        Assert.False(Shown("musical_note_orange_cover"));
        Run("enter Player instrument_song_trigger");
        // With switch 4 the covers swap, and the second source is silent instead.
        Assert.Equal(new[] { true, false, true, true, true }, Enumerable.Range(0, 5).Select(i => Playing("instrument_song_trigger", i)));
    }

    [Fact]
    public void PlatformsArePushedAndTurnedUntilAStopperTurnsThemBack()
    {
        Level();
        Vector3 y = Velocity("moving_platform_y_axis"), z = Velocity("moving_platform_z_axis"), spin = Velocity("moving_rotating_platform_y_axis");
        float turned = Object("moving_rotating_platform_y_axis").transform.rotation.eulerAngles.y;
        float pivot = Object("pivot_point_rotate_trap_platform_1").transform.rotation.eulerAngles.z;
        Run("frames 60");
        // forceY, forceZ and speed are all 5, so 60 frames add 60 * 5 * fixedDeltaTime to each
        // velocity.
        float pushed = 60 * 5 * Time.fixedDeltaTime;
        Near(y.y + pushed, Velocity("moving_platform_y_axis").y);
        Near(z.z + pushed, Velocity("moving_platform_z_axis").z);
        Near(spin.y + pushed, Velocity("moving_rotating_platform_y_axis").y);
        // Expected turns: 45 degrees from rotation_speed 45, and 120 degrees from the pivot's 2
        // per frame over 60 frames.
        Near(turned + 45, Object("moving_rotating_platform_y_axis").transform.rotation.eulerAngles.y);
        Near(pivot + 120, Object("pivot_point_rotate_trap_platform_1").transform.rotation.eulerAngles.z);

        // Touching a floor or a stopper turns each push back, so 60 more frames return each
        // velocity to its start.
        Run("collide moving_platform_y_axis floor", "collide moving_platform_z_axis floor", "enter moving_rotating_platform_y_axis platform_stopper", "frames 60");
        Near(y.y, Velocity("moving_platform_y_axis").y);
        Near(z.z, Velocity("moving_platform_z_axis").z);
        Near(spin.y, Velocity("moving_rotating_platform_y_axis").y);
    }

    [Fact]
    public void MusicalNoteTurnsUntilThePlayerTakesIt()
    {
        Level();
        float turned = Object("musical_note_script").transform.rotation.eulerAngles.y;
        Run("frames 60");
        // A rotation_speed of 90 gives 90 degrees in 60 frames.
        Near(turned + 90, Object("musical_note_script").transform.rotation.eulerAngles.y);

        Run("collide Player musical_note_script");
        Assert.Null(Object("musical_note_script"));
    }

    [Fact]
    public void WaterCyclesItsColoursAndTheWaterfallPlaysWhileInside()
    {
        Level();
        // The frame counts add up: colour 2 by frame 12, colour 3 by 24, colour 4 by 36 and still
        // at 42, then colour 1 at 43.
        string[] colours = { "water_color_1", "water_color_2", "water_color_3", "water_color_4", "water_color_4", "water_color_1" };
        int[] frames = { 0, 12, 12, 12, 6, 1 };
        for (int i = 0; i < colours.Length; i++) {
            Run("frames " + frames[i]);
            Assert.Equal(colours[i], Material("water_script"));
        }

        Run("enter Player waterfall_sound_trigger");
        Assert.True(Playing("waterfall_sound_trigger", 0));
        Run("exit Player waterfall_sound_trigger");
        Assert.False(Playing("waterfall_sound_trigger", 0));
    }
}
