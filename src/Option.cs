using UnityEngine;

public class Option : MonoBehaviour {
	public RoundGoalSelectionOptions selector;
	public int CubeBonus;

	// Start is called before the first frame update
	void Start() {
		// Requires the option to be a direct child of its round's selector.
		selector = transform.parent.GetComponent<RoundGoalSelectionOptions>();
	}

	public void SelectMe() {
		selector.Select(this);
	}
}
