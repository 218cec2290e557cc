/*
 * Checks each mode's target rules. Tests start a round, find visible targets with Scenes.Shown and
 * fire through Game.Shoot. They then read the static shot and hit counters, HUD texts and target
 * positions, some after long spans of frames that cover the 2 s countdown and timers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TargetTests
{
	[Fact]
	public void Simple_shows_one_target_a_hit_moves_it_and_the_HUD_counts_hits_and_misses ()
	{
		Game.Play(1);
		// A click before R starts the round counts no shot.
		Game.Shoot(null);
		Assert.Equal(0, Score_Controller.shoots);
		Host.Press(KeyCode.R);
		Host.Frames(2.2f);
		var live = Assert.Single(Scenes.Shown());
		// Clicking a Target that is not shown counts a shot but no hit.
		Game.Shoot(Host.scene.First(g => g.tag == "Target" && g != live));
		Assert.Equal((1, 0), (Score_Controller.shoots, Score_Controller.hits));
		Game.Shoot(live);
		Assert.Equal((2, 1), (Score_Controller.shoots, Score_Controller.hits));
		Assert.NotSame(live, Assert.Single(Scenes.Shown()));
		// One hit, one miss, and the time still reads 180 a fraction of a second into the round.
		Assert.Equal(("1", "1", "180"), (Game.Text<Info_Hits>(), Game.Text<Info_Miss>(), Game.Text<Info_Time>()));
	}

	[Fact]
	public void Simple_with_a_lone_target_shows_it_again_after_a_hit ()
	{
		Game.Menu();
		// Map 1's loader is replaced: it builds the map, then passes every Target after the first
		// to Host.Prefab, so only one is left in play.
		Host.scenes[GameController.levels[1, 0]] = () =>
		{
			Scenes.Map(1);
			foreach (var extra in Host.scene.Where(g => g.tag == "Target").Skip(1).ToList()) { Host.Prefab(extra); }
		};
		Game.Enter(1);
		Host.Press(KeyCode.R);
		Host.Frames(2.2f);
		var live = Assert.Single(Scenes.Shown());
		Game.Shoot(live);
		Assert.Equal(1, Score_Controller.hits);
		Assert.Same(live, Assert.Single(Scenes.Shown()));
	}

	[Fact]
	public void Strafing_keeps_the_one_target_live_and_a_hit_moves_it_sideways ()
	{
		Game.Run(2);
		var target = Assert.Single(Scenes.Shown());
		var before = target.transform.position;
		Game.Shoot(target);
		Assert.Equal(1, Score_Controller.hits);
		Assert.Same(target, Assert.Single(Scenes.Shown()));
		// A hit moves the target along x only.
		Assert.NotEqual(before.x, target.transform.position.x);
		Assert.Equal((before.y, before.z), (target.transform.position.y, target.transform.position.z));
	}

	[Fact]
	public void Penta_brings_the_next_wave_when_all_are_down_and_stops_shots_after_7_misses ()
	{
		Game.Run(3);
		Host.Frames(2);
		var wave = Scenes.Shown();
		Assert.Equal(5, wave.Length);
		// Five hits clear the wave and none is shown until the next wave comes 4 s later.
		foreach (var target in wave) { Game.Shoot(target); }
		Assert.Equal((5, 5), (Score_Controller.shoots, Score_Controller.hits));
		Assert.Empty(Scenes.Shown());
		Host.Frames(4);
		Assert.Equal(5, Scenes.Shown().Length);
		// After 7 misses the next shot, though aimed at a live target, counts as neither shot nor
		// hit: 5 + 7 = 12 shots, 5 hits.
		for (int i = 0; i < 7; i++) { Game.Shoot(null); }
		Game.Shoot(Scenes.Shown()[0]);
		Assert.Equal((12, 5), (Score_Controller.shoots, Score_Controller.hits));
	}

	[Fact]
	public void Reflex_shows_the_target_after_its_delay_and_a_hit_hides_it ()
	{
		Game.Run(4);
		Assert.Empty(Scenes.Shown());
		Host.Frames(3);
		var target = Assert.Single(Scenes.Shown());
		Game.Shoot(target);
		Assert.Equal(1, Score_Controller.hits);
		Assert.Empty(Scenes.Shown());
	}

	[Fact]
	public void Classic_keeps_3_plus_level_targets_a_missed_one_costs_a_life_and_no_lives_end_the_round ()
	{
		Game.Play(5);
		// The classic prefab's life_time is cut to 10 so targets expire within the test.
		Scenes.Find<Scene_Controller>().classic_target.GetComponent<target_controller>().life_time = 10;
		Host.Press(KeyCode.R);
		Host.Frames(2.2f);
		Assert.Equal(3, Scenes.Shown().Length);
		Assert.Equal(("LEVEL: 1", "LIVES: 5"), (Game.Text<classic_level_text>(), Game.Text<classic_lives_text>()));
		// After 10 s the three targets have expired and lives drop from 5 to 2, one per missed
		// target.
		Host.Frames(10);
		Assert.Equal("LIVES: 2", Game.Text<classic_lives_text>());
		Game.Shoot(Scenes.Shown()[0]);
		Assert.Equal(1, Score_Controller.hits);
		Host.Frames(5);
		// One hit and 5 s later: level 2, lives back to 5, and 3 + 2 = 4 targets.
		Assert.Equal(("LEVEL: 2", "LIVES: 5"), (Game.Text<classic_level_text>(), Game.Text<classic_lives_text>()));
		Assert.Equal(4, Scenes.Shown().Length);
		// 30 s with no hits use up the lives; the round ends with no target shown.
		Host.Frames(30);
		Assert.Equal(1, Scene_Controller.game_end);
		Assert.Empty(Scenes.Shown());
	}

	[Fact]
	public void Fast_aim_adds_a_target_every_0_4_s_on_difficulty_1_and_10_alive_end_the_round ()
	{
		Game.Run(6);
		Assert.Single(Scenes.Shown());
		// One target at the start plus one per 0.4 s: 1 + 0.8 / 0.4 = 3.
		Host.Frames(0.8f);
		Assert.Equal(3, Scenes.Shown().Length);
		Game.Shoot(Scenes.Shown()[0]);
		Assert.Equal(1, Score_Controller.hits);
		// Within 5 s the count reaches 10 and the round ends.
		Host.Frames(5);
		Assert.Equal(1, Scene_Controller.game_end);
		Assert.Equal(10, Scenes.Shown().Length);
	}

	[Fact]
	public void A_new_best_score_is_saved_under_save_name_and_shown_by_the_next_round ()
	{
		Game.Run(1);
		for (int i = 0; i < 3; i++) { Game.Shoot(Scenes.Shown()[0]); }
		Game.Shoot(null);
		// 3 hits of 4 shots give accuracy 75; 181 s passes the end of the 180 s round.
		Host.Frames(181);
		Assert.Equal(("2500", "2500", "75"), (Game.Text<Score_Score>(), Game.Text<Score_BestScore>(), Game.Text<Score_Accuracy>()));
		// The best score is stored under save_name: a_plant_simple, mode 1, difficulty 1.
		Assert.Equal(2500, PlayerPrefs.GetInt("a_plant_simple11"));
		Host.Press(KeyCode.Escape);
		Host.Frames(0.1f);
		Game.Enter(1);
		Host.Press(KeyCode.R);
		// 183 s covers the countdown and a whole round with no hits, so the score is 0 and the
		// best stays 2500.
		Host.Frames(183);
		Assert.Equal(("0", "2500"), (Game.Text<Score_Score>(), Game.Text<Score_BestScore>()));
	}

	[Fact]
	public void Targets_turn_their_side_to_the_player ()
	{
		Game.Play(2);
		var target = Scenes.Find<rotate_to_player>().transform;
		target.position = new Vector3(0, 1.5f, 10);
		Host.Frame();
		// For a rotation about y alone, y times w is half the sine of the angle, so -0.5 means a
		// -90° turn; x at 0 means no tilt.
		Assert.Equal(-0.5f, target.rotation.y * target.rotation.w, 3);
		Assert.Equal(0, target.rotation.x, 3);
	}
}
