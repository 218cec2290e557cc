/*
 * Checks a round's timing and the crosshair draw by entering a map, pressing R, letting frames
 * pass and reading the static game_start and game_end flags, Host.drawn and the HUD texts and
 * panels.
 */
using UnityEngine;
using Xunit;

public class RoundTests
{
	[Fact]
	public void Crosshair_of_the_chosen_type_is_drawn_at_the_centre_while_a_round_runs_or_counts_down ()
	{
		Game.Menu();
		GameController.tmp_cross_type = 1;
		Game.Enter(2);
		var (rect, texture) = Assert.Single(Host.drawn);
		Assert.Equal("crosshair_1", texture.name);
		// A 36-wide rect at (942, 522) is centred on (960, 540).
		Assert.Equal((942f, 522f, 36f), (rect.x, rect.y, rect.width));
		// Setting game_end by hand stops the draw within a frame; R's countdown brings it back.
		Scene_Controller.game_end = 1;
		Host.Frame();
		Assert.Empty(Host.drawn);
		Host.Press(KeyCode.R);
		Host.Frame();
		Assert.Single(Host.drawn);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void R_counts_down_2_s_then_a_180_s_round_ends_on_the_score_panel (int mode)
	{
		Game.Play(mode);
		Assert.Equal("PRESS R TO START TRAINING", Game.Text<start_time_text>());
		Assert.Equal(1, Game.On<start_time_control, CanvasGroup>().alpha);
		Host.Press(KeyCode.R);
		Host.Frames(0.1f);
		Assert.Equal("START IN 2 SEC", Game.Text<start_time_text>());
		Host.Frames(2);
		Assert.Equal(1, Scene_Controller.game_start);
		// R came at 0 and the round began near 2.1 s, so 178 s more is still inside the 180 s
		// round and the score panel stays hidden; 2 s more ends it.
		Host.Frames(178);
		Assert.Equal(("0", 0f), (Game.Text<Info_Hits>(), Game.On<Score_UI_control, CanvasGroup>().alpha));
		Host.Frames(2);
		Assert.Equal(1, Scene_Controller.game_end);
		Assert.Equal((1f, 0f), (Game.On<Score_UI_control, CanvasGroup>().alpha, Game.On<start_time_control, CanvasGroup>().alpha));
		Assert.Equal(("0", "0"), (Game.Text<Score_Shots>(), Game.Text<Score_Score>()));
	}
}
