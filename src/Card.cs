/// <summary>
/// Each card pairs a primary action with a secondary effect; Deck builds them and deals them at
/// random.
/// </summary>
public enum Actions {
	Play,
	Draw,
	Food1,
	Food2,
	Food3,
	Food4,
	Food5,
	Egg1,
	Egg2,
	Egg3,
}

public enum SecondaryActions {
	GainCube,
	LoseCube,
	Pink,
	Nothing,
}

public class Card {
	public Actions action;
	public SecondaryActions secondary;

	public Card(Actions a, SecondaryActions s) {
		action = a;
		secondary = s;
	}
}
