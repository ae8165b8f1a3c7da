/*
 * Holds one static card list per round and deals from it at random without replacement.
 * InitializeDecks must run before Draw, and it rebuilds all four lists from fixed contents,
 * optionally adding an extra card to each. The lists and the Automubon flag are static, so every
 * Deck component shares them, and a toggle only affects decks built afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

public class Deck : MonoBehaviour {
	/// <summary>
	/// Indexed by round minus one, 0 to 3; each draw shrinks a list until InitializeDecks replaces
	/// it.
	/// </summary>
	static List<Card>[] Round;
	static List<Card>[] Discard;
	static bool Automubon;

	public void ToggleAutomubon() {
		Automubon = !Automubon;
	}

    public Card Draw(int round) {
		// Unity's integer Random.Range excludes the upper bound, so a list of 10 gives an index
		// from 0 to 9; removing the card afterwards means it cannot come up again this round.
		int rand = Random.Range(0, Round[round].Count);
		Card card = Round[round][rand];
		Round[round].RemoveAt(rand);
		return card;
	}

	public static void InitializeDecks() {
		Round = new List<Card>[4];
		Round[0] = new List<Card>() {
			new Card(Actions.Food4, SecondaryActions.GainCube),
			new Card(Actions.Play, SecondaryActions.Nothing),
			new Card(Actions.Draw, SecondaryActions.GainCube),
			new Card(Actions.Egg1, SecondaryActions.Nothing),
			new Card(Actions.Food1, SecondaryActions.Pink),
			new Card(Actions.Draw, SecondaryActions.LoseCube),
			new Card(Actions.Play, SecondaryActions.Nothing),
			new Card(Actions.Egg1, SecondaryActions.GainCube),
			new Card(Actions.Egg1, SecondaryActions.LoseCube),
			new Card(Actions.Food4, SecondaryActions.Pink),
		};
		// Round decks shrink from 10 to 7 cards while a round's draws drop from 8 to 5, so two
		// cards per round are never drawn.
		Round[1] = new List<Card>() {
			new Card(Actions.Play, SecondaryActions.GainCube),
			new Card(Actions.Egg2, SecondaryActions.LoseCube),
			new Card(Actions.Play, SecondaryActions.Nothing),
			new Card(Actions.Food1, SecondaryActions.Pink),
			new Card(Actions.Draw, SecondaryActions.Nothing),
			new Card(Actions.Egg2, SecondaryActions.GainCube),
			new Card(Actions.Egg2, SecondaryActions.LoseCube),
			new Card(Actions.Draw, SecondaryActions.GainCube),
			new Card(Actions.Food3, SecondaryActions.Pink),
		};
		Round[2] = new List<Card>() {
			new Card(Actions.Food5, SecondaryActions.Pink),
			new Card(Actions.Draw, SecondaryActions.LoseCube),
			new Card(Actions.Draw, SecondaryActions.Nothing),
			new Card(Actions.Food2, SecondaryActions.Pink),
			new Card(Actions.Egg3, SecondaryActions.LoseCube),
			new Card(Actions.Egg2, SecondaryActions.GainCube),
			new Card(Actions.Play, SecondaryActions.GainCube),
			new Card(Actions.Play, SecondaryActions.GainCube),
		};
		Round[3] = new List<Card>() {
			new Card(Actions.Egg3, SecondaryActions.GainCube),
			new Card(Actions.Draw, SecondaryActions.GainCube),
			new Card(Actions.Draw, SecondaryActions.LoseCube),
			new Card(Actions.Egg3, SecondaryActions.GainCube),
			new Card(Actions.Egg3, SecondaryActions.LoseCube),
			new Card(Actions.Food4, SecondaryActions.Pink),
			new Card(Actions.Play, SecondaryActions.Nothing),
		};

		// With the flag set, each round gets one extra Play card that gains a cube, so three cards
		// per round go undrawn.
		if (Automubon) {
			for (int i = 0; i < 4; i++) {
				Round[i].Add(new Card(Actions.Play, SecondaryActions.GainCube));
			}
		}
	}
}
