/*
 * Tests that drive the game the way the example host does: Scene.Load builds the scene and runs
 * each component's Start, then the tests call the same GameMaster methods the buttons are mapped
 * to and check label text and which objects are active. StartGame and PlayRound are the shared
 * setup: the first picks each round's goal and starts a game, the second plays out one round.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the scene as the example does and presses what the buttons press. The decks, the
// goal choices and the Automubon flag are static, so the tests run one at a time.
public class GameTests {
	// Loads the scene, chooses the last option of each round's goal and starts a game.
	static GameMaster StartGame() {
		GameMaster gm = Scene.Load();
		// FindObjectsOfType returns the options in the order Load added them, goal by goal. Within
		// each goal the last SelectMe wins, so option 2 is left chosen, with CubeBonus id + 2 (3
		// for goal 1).
		foreach (Option option in Object.FindObjectsOfType<Option>()) {
			option.SelectMe();
		}
		gm.NewGame();
		return gm;
	}

	// Draws and ends turns until the round ends, confirming no bird on a Play card; returns the draws.
	static int PlayRound(GameMaster gm) {
		int draws = 0;
		// The loop stops when the draw button is hidden at the round's end.
		// RoundsShrinkAndTheGameEnds expects 8 draws in round 1, down to 5 in round 4.
		for (; gm.DrawButton.activeSelf; draws++) {
			gm.DrawCard();
			// The slider group shows only for a Play card. Each Load makes a new Slider whose
			// value is 0, so confirming plays no bird.
			if (gm.SliderGroup.activeSelf) {
				gm.SliderConfirm();
			}
			gm.NewTurn();
		}
		return draws;
	}

	[Fact]
	public void GoalChoice() {
		GameMaster gm = Scene.Load();
		Assert.True(gm.RoundSelectionGroup.activeSelf);
		Assert.False(gm.NewGameButton.activeSelf || gm.TopStuff.activeSelf || gm.ScoreStuff.activeSelf);
		Option[] options = Object.FindObjectsOfType<Option>();
		for (int round = 0; round < 4; round++) {
			Assert.False(gm.NewGameButton.activeSelf);
			// Picks the middle option of each goal: options[3 * round + 1] is goal round + 1 with
			// i = 1. For round 0 that is options[1], CubeBonus 2.
			options[3 * round + 1].SelectMe();
		}
		Assert.True(gm.NewGameButton.activeSelf);
		// Options 0 to 2 share goal 1's selector and halo. Choosing again after all four goals are
		// set moves the halo, replaces BasePoints[0] and keeps New Game shown.
		GameObject halo = options[0].selector.Halo;
		Assert.True(halo.activeSelf);
		Assert.Equal(options[1].transform.position, halo.transform.position);
		Assert.Equal(options[1].CubeBonus, RoundGoalSelectionOptions.BasePoints[0]);
		options[2].SelectMe();
		Assert.Equal(options[2].transform.position, halo.transform.position);
		Assert.Equal(options[2].CubeBonus, RoundGoalSelectionOptions.BasePoints[0]);
		Assert.True(gm.NewGameButton.activeSelf);
	}

	[Fact]
	public void DifficultyCyclesAndWeighsTuckedCards() {
		GameMaster gm = StartGame();
		// One tucked card scores 4 at the starting Eagle difficulty. The loop expects each step to
		// rescore it: Eagle-Eyed Eagle 5, Eaglet 3, then Eagle 4 again.
		gm.NoValidBird();
		Assert.Equal("Score 4", gm.ScoreText.text);
		string[] labels = { "Eagle-Eyed Eagle", "Eaglet", "Eagle" };
		int[] scores = { 5, 3, 4 };
		for (int i = 0; i < 3; i++) {
			gm.IncrementDifficulty();
			Assert.Equal(labels[i], gm.DifficultyText.text);
			Assert.Equal("Score " + scores[i], gm.ScoreText.text);
		}
	}

	[Fact]
	public void NewGameStartsRoundOne() {
		GameMaster gm = StartGame();
		Assert.True(gm.TopStuff.activeSelf && gm.DrawButton.activeSelf);
		Assert.False(gm.RoundSelectionGroup.activeSelf);
		Assert.Equal("Round 1", gm.RoundCount.text);
		Assert.Equal("Remaining Turns: 8", gm.RemainingTurns.text);
		Assert.Equal(Object.FindObjectsOfType<Option>()[2].CubeBonus.ToString(), gm.BasePointsText.text);
	}

	[Fact]
	public void DrawsFollowTheIconsShown() {
		GameMaster gm = StartGame();
		int eggs = 0, tucked = 0, cubes = 0;
		while (gm.DrawButton.activeSelf) {
			gm.DrawCard();
			Assert.True(gm.ActionIconsGroup.activeSelf);
			string action = Assert.Single(gm.ActionIcons, icon => icon.activeSelf).name;
			string secondary = Assert.Single(gm.SecondaryIcons, icon => icon.activeSelf).name;
			// For actions whose names start with Egg, the character after Egg is read as a digit
			// and added to the egg count.
			eggs += action.StartsWith("Egg") ? action[3] - '0' : 0;
			tucked += action == "Draw" ? 1 : 0;
			// The expected cube count never drops below zero: LoseCube subtracts only when cubes
			// are held.
			cubes += secondary == "GainCube" ? 1 : secondary == "LoseCube" && cubes > 0 ? -1 : 0;
			Assert.Equal("Eggs: " + eggs, gm.EggCount.text);
			Assert.Equal("Face Down Birds: " + tucked, gm.FaceDownBirds.text);
			Assert.Equal("Cubes: " + cubes, gm.CubeCounter.text);
			Assert.Equal(action == "Play", gm.SliderGroup.activeSelf);
			Assert.Equal(action != "Play", gm.NextTurn.activeSelf);
			if (action == "Play") {
				gm.SliderConfirm();
			}
			gm.NewTurn();
		}
	}

	[Fact]
	public void SliderPlaysBirdsOrTucksACard() {
		GameMaster gm = StartGame();
		// Sets the value and then calls the slider's action, in that order, as Press does for a
		// "Slider N" line.
		gm.slider.value = 3;
		gm.UpdateSliderButton();
		Assert.Equal("Confirm: 3", gm.SliderButtonText.text);
		gm.SliderConfirm();
		Assert.Equal("Face Up Birds: 3", gm.FaceUpBirds.text);
		Assert.Equal("Score 3", gm.ScoreText.text);
		Assert.False(gm.SliderGroup.activeSelf);
		Assert.True(gm.NextTurn.activeSelf);
		// Tucking after playing 3 birds leaves the face-up count alone and adds 4 to the score,
		// from 3 to 7.
		gm.NoValidBird();
		Assert.Equal("Face Up Birds: 3", gm.FaceUpBirds.text);
		Assert.Equal("Face Down Birds: 1", gm.FaceDownBirds.text);
		Assert.Equal("Score 7", gm.ScoreText.text);
	}

	[Fact]
	public void RoundThreeBonuses() {
		GameMaster gm = StartGame();
		for (int round = 1; round < 3; round++) {
			PlayRound(gm);
			gm.NewRound();
		}
		PlayRound(gm);
		// The round-3 totals are cumulative: player win +3, Automa win +6, tie +4, giving 3, 9,
		// 13.
		gm.PlayerWonBonus();
		Assert.Equal("Round Bonuses: 3", gm.RoundBonusesText.text);
		gm.AutomaWonBonus();
		Assert.Equal("Round Bonuses: 9", gm.RoundBonusesText.text);
		gm.TiedForBonus();
		Assert.Equal("Round Bonuses: 13", gm.RoundBonusesText.text);
		Assert.True(gm.NextRoundButton.activeSelf);
		Assert.Equal("Next Round", gm.NextRoundButton.GetComponentInChildren<Text>().text);
	}

	// Turns per round, the end of each round, and the game's end.
	[Fact]
	public void RoundsShrinkAndTheGameEnds() {
		GameMaster gm = StartGame();
		for (int round = 1; round <= 4; round++) {
			Assert.Equal(9 - round, PlayRound(gm));
			Assert.True(gm.EndRoundGroup.activeSelf);
			Assert.False(gm.NextTurn.activeSelf);
			gm.TiedForBonus();
			Assert.False(gm.EndRoundGroup.activeSelf);
			if (round < 4) {
				gm.NewRound();
			}
		}
		// After round 4 the button reads New Game, and NewRound returns to goal selection with the
		// counters at zero. Score and bonuses are checked only after NewGame.
		Assert.Equal("New Game", gm.NextRoundButton.GetComponentInChildren<Text>().text);
		gm.NewRound();
		Assert.True(gm.RoundSelectionGroup.activeSelf);
		Assert.False(gm.TopStuff.activeSelf || gm.NextRoundButton.activeSelf);
		Assert.Equal("Eggs: 0", gm.EggCount.text);
		Assert.Equal("Face Up Birds: 0", gm.FaceUpBirds.text);
		Assert.Equal("Face Down Birds: 0", gm.FaceDownBirds.text);
		Assert.Equal("Cubes: 0", gm.CubeCounter.text);
		gm.NewGame();
		Assert.Equal("Score 0", gm.ScoreText.text);
		Assert.Equal("Round Bonuses: 0", gm.RoundBonusesText.text);
	}

	[Fact]
	public void AutomubonAddsAPlayCardToTheNextGame() {
		GameMaster gm = Scene.Load();
		// The second toggle restores the static flag, so later tests see the 10-card deck.
		Assert.Equal(10, RoundOneCards(gm));
		gm.deck.ToggleAutomubon();
		Assert.Equal(11, RoundOneCards(gm));
		gm.deck.ToggleAutomubon();
	}

	// Starts a game and draws round 1's deck to its end.
	static int RoundOneCards(GameMaster gm) {
		gm.NewGame();
		int cards = 0;
		// The deck being drawn dry throws ArgumentOutOfRangeException, which ends the count; cards
		// holds the successful draws.
		try {
			for (; ; cards++) {
				gm.deck.Draw(0);
			}
		} catch (System.ArgumentOutOfRangeException) {
		}
		return cards;
	}

	[Fact]
	public void ScreenScaleKeepsTheConfiguredScaleOnlyNearSixteenByNine() {
		// Screen is static and its width stays 1080. At 1080 x 1920 the Canvas keeps Load's 0.5
		// scale; at 2400 it becomes 1. The height is reset to 1920 for the other tests.
		Screen.height = 1920;
		Assert.NotEqual(new Vector3(1f, 1f, 1f), Scene.Load().transform.localScale);
		Screen.height = 2400;
		Assert.Equal(new Vector3(1f, 1f, 1f), Scene.Load().transform.localScale);
		Screen.height = 1920;
	}
}
