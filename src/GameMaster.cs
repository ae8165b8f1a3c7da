/*
 * Runs the turn flow and scoring of a four-round game. Start shows the round-goal picker; NewGame
 * resets every counter, rebuilds the decks and opens round 1. NewRound sets the turn count,
 * NewTurn counts it down, DrawCard draws from the current round's deck and applies the card, and
 * FinishTurn re-enables the next-turn control. When turns run out, EndRound waits for a bonus
 * method; after round 4, NewRound calls EndGame, which zeroes the counters and returns to the
 * picker.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMaster : MonoBehaviour
{
	public GameObject[] ActionIcons;
	public GameObject[] SecondaryIcons;
	public GameObject ActionIconsGroup;
	public Text RemainingTurns;
	public Text RoundCount;
	private int RoundBonuses { get; set; }
	/// <summary>
	/// 1-based during play and 0 before NewGame, so deck and base-point lookups subtract one.
	/// </summary>
	private int Round { get; set; }
	public GameObject NextTurn;
	public GameObject NewGameButton;
	private int DifficultyModifier = 4;
	private int Turn { get; set; }
	public GameObject SliderGroup;
	public Slider slider;
	public Text SliderButtonText;
	public Text EggCount;
	public Text FaceUpBirds;
	public Text FaceDownBirds;
	public Text CubeCounter;
	public Text DifficultyText;
	public GameObject DrawButton;
	private int Eggs { get; set; }
	private int TuckedCards { get; set; }
	private int Birds { get; set; }
	private int Cubes { get; set; }
	private Card card;
	public Deck deck;
	public Text ScoreText;
	public Text RoundBonusesText;
	public GameObject NextRoundButton;
	public GameObject EndRoundGroup;
	public GameObject RoundSelectionGroup;
	public GameObject TopStuff;
	public GameObject ScoreStuff;
	public Text BasePointsText;

	private void PreGame() {
		RoundSelectionGroup.SetActive(true);
		NewGameButton.SetActive(false);
		TopStuff.SetActive(false);
		ScoreStuff.SetActive(false);
		RoundGoalSelectionOptions.NewGame();
	}

	void UpdateScore() {
		// Each tucked card is worth DifficultyModifier points: 5 eggs, 3 birds, 2 tucked at 4 and
		// 6 bonus points give 5 + 3 + 8 + 6 = 22.
		ScoreText.text = "Score " + (Eggs + Birds + TuckedCards * DifficultyModifier + RoundBonuses);
	}

	public void UpdateSliderButton() {
		SliderButtonText.text = "Confirm: " + slider.value;
	}

	public void SliderConfirm() {
		PlayBird();
		HideSlider();
		FinishTurn();
	}

	void ShowSlider() {
		SliderGroup.SetActive(true);
	}

	void HideSlider() {
		SliderGroup.SetActive(false);
	}

	void PlayBird() {
		Birds += (int)slider.value;
		FaceUpBirds.text = "Face Up Birds: " + Birds;
		UpdateScore();
	}

	public void NewRound() {
		// Checked before incrementing, so the call after round 4's bonus ends the game instead of
		// starting a fifth round.
		if (Round == 4) {
			EndGame();
		} else {
			Cubes = 0;
			UpdateCubeText();
			RoundCount.text = "Round " + ++Round;
			// NewTurn pre-decrements, so round 1 starts at 9 and gives 8 draws, and round 4 starts
			// at 6 and gives 5.
			Turn = 10 - Round;
			NewTurn();
		}
		HideNewRoundButton();
		UpdateBasePointsText();
	}

	private void EndGame() {
		// Zero bonuses plus UpdateRoundBonus resets the bonus label; NewRound hides the button it shows.
		RoundBonuses = 0;
		UpdateRoundBonus(0);
		// Starting one below zero lets GainTuckedCard bring it to 0 while refreshing its label and
		// the score; the bird and egg resets below reuse PlayBird and GainEggs with zero the same
		// way.
		TuckedCards = -1;
		GainTuckedCard();
		Birds = 0;
		slider.value = 0;
		Cubes = 0;
		UpdateCubeText();
		PlayBird();
		Eggs = 0;
		GainEggs(0);
		PreGame();
	}

	public void NewTurn() {
		RemainingTurns.text = "Remaining Turns: " + --Turn;
		if (Turn == 0) {
			EndRound();
		} else {
			DrawButton.SetActive(true);
			NextTurn.SetActive(false);
		}
		HideActions();
	}

	public void DrawCard() {
		DrawButton.SetActive(false);
		card = deck.Draw(Round - 1);
		if (card.action != Actions.Play) {
			FinishTurn();
		} else {
			ShowSlider();
		}
		// Food actions fall to the default and change no counter; a Draw card tucks one face-down
		// card.
		switch (card.action) {
		case Actions.Draw:
			GainTuckedCard();
			FinishTurn();
			break;
		case Actions.Play:
			ShowSlider();
			break;
		case Actions.Egg1:
			GainEggs(1);
			FinishTurn();
			break;
		case Actions.Egg2:
			GainEggs(2);
			FinishTurn();
			break;
		case Actions.Egg3:
			GainEggs(3);
			FinishTurn();
			break;
		default:
			FinishTurn();
			break;
		}
		// LoseCube never drops below zero; Pink and Nothing leave cubes unchanged.
		if (card.secondary == SecondaryActions.GainCube) {
			GainCube();
		} else if (card.secondary == SecondaryActions.LoseCube) {
			LoseCube();
		}
		// Icons are picked by enum position, so ActionIcons and SecondaryIcons must follow the
		// declaration order: Egg1 lights ActionIcons[7].
		ShowAction(card.action);
		ShowSecondary(card.secondary);
	}

	void HideActions() {
		ActionIconsGroup.SetActive(false);
	}

	void ShowAction(Actions icon) {
		ActionIconsGroup.SetActive(true);
		for (int i = 0; i < ActionIcons.Length; i++) {
			ActionIcons[i].SetActive(i == (int)icon);
		}
	}

	void ShowSecondary(SecondaryActions icon) {
		ActionIconsGroup.SetActive(true);
		for (int i = 0; i < SecondaryIcons.Length; i++) {
			SecondaryIcons[i].SetActive(i == (int)icon);
		}
	}

	void GainTuckedCard () {
		TuckedCards++;
		UpdateFaceDownBirds();
		UpdateScore();
	}

	void UpdateFaceDownBirds() {
		FaceDownBirds.text = "Face Down Birds: " + TuckedCards;
	}

	void GainEggs(int eggs) {
		Eggs += eggs;
		EggCount.text = "Eggs: " + Eggs;
		UpdateScore();
	}

	public void FinishTurn() {
		NextTurn.SetActive(true);
	}

	public void NewGame() {
		NextTurn.SetActive(true);
		NewGameButton.SetActive(false);
		RoundBonuses = 0;
		Round = 0;
		Eggs = 0;
		Birds = 0;
		TuckedCards = 0;
		Cubes = 0;
		Deck.InitializeDecks();
		NewRound();
		RoundSelectionGroup.SetActive(false);
		TopStuff.SetActive(true);
		ScoreStuff.SetActive(true);
	}

	void EndRound() {
		// Hiding the next-turn control below holds play until a bonus method records the round's
		// result.
		EndRoundGroup.SetActive(true);
		HideNewRoundButton();
		NextTurn.SetActive(false);
	}

	void GainCube () {
		Cubes++;
		UpdateCubeText();
	}

	void LoseCube () {
		if (Cubes > 0) {
			Cubes--;
			UpdateCubeText();
		}
	}

	void UpdateCubeText() {
		CubeCounter.text = "Cubes: " + Cubes;
	}

	private void HideNewRoundButton() {
		NextRoundButton.SetActive(false);
	}

	private void ShowNewRoundButton() {
		NextRoundButton.SetActive(true);
		// Round 1 puts the label back after a finished game; rounds 2 and 3 keep whatever it
		// already says.
		if (Round == 4) {
			NextRoundButton.GetComponentInChildren<Text>().text = "New Game";
		} else if (Round == 1){
			NextRoundButton.GetComponentInChildren<Text>().text = "Next Round";
		}
	}

	public void PlayerWonBonus() {
		UpdateRoundBonus(Round);
	}

	public void AutomaWonBonus() {
		UpdateRoundBonus(Round + 3);
	}
	public void TiedForBonus() {
		// Integer division already floors: round 2 gives (2 + 3 + 2) / 2 = 3, between
		// PlayerWonBonus's 2 and AutomaWonBonus's 5.
		UpdateRoundBonus(Mathf.FloorToInt((Round + 3 + Round) / 2));
	}

	private void UpdateRoundBonus(int value) {
		ShowNewRoundButton();
		RoundBonuses += value;
		RoundBonusesText.text = "Round Bonuses: " + RoundBonuses;
		UpdateScore();
		EndRoundGroup.SetActive(false);
	}

	public void NoValidBird() {
		slider.value = 0;
		// Confirms zero birds, which also finishes the turn, then tucks one card in their place.
		SliderConfirm();
		GainTuckedCard();
	}

	public void IncrementDifficulty() {
		// The modifier cycles 3, 4, 5, 3 with matching labels; values outside 3 to 5 are left as
		// they are, and the score is recomputed right away.
		switch (DifficultyModifier) {
			case 3:
				DifficultyModifier++;
				DifficultyText.text = "Eagle";
				break;
			case 4:
				DifficultyModifier++;
				DifficultyText.text = "Eagle-Eyed Eagle";
				break;
			case 5:
				DifficultyModifier = 3;
				DifficultyText.text = "Eaglet";
				break;
		}
		UpdateScore();
	}
	public void UpdateBasePointsText() {
		// On the end-game path Round is still 4 and PreGame has just cleared BasePoints, so this
		// shows 0.
		BasePointsText.text = string.Empty + RoundGoalSelectionOptions.BasePoints[Round - 1];
	}

	// Start is called before the first frame update
	void Start() {
		PreGame();
	}
}
