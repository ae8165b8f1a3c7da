/*
 * Each instance picks one round's goal, with id from 1 to 4. Select moves its halo onto the chosen
 * Option, marks that round ready and stores the option's CubeBonus as base points. The new-game
 * button appears once all four are ready.
 */
using UnityEngine;

public class RoundGoalSelectionOptions : MonoBehaviour
{
	public GameObject Halo;
	public int id;
	public static bool[] ready;
	public static int[] BasePoints;
	public GameMaster gm;

	// Start is called before the first frame update
	void Start() {
		if (gm == null) {
			gm = FindObjectOfType<GameMaster>().GetComponent<GameMaster>();
		}
		if (ready == null) {
			ready = new bool[4];
		}
		if (BasePoints == null) {
			BasePoints = new int[4];
		}
	}

	public static void NewGame() {
		ready = new bool[4];
		BasePoints = new int[4];
		foreach (RoundGoalSelectionOptions option in FindObjectsOfType<RoundGoalSelectionOptions>()) {
			option.Halo.SetActive(false);
		}
	}

	public void Select(Option o) {
		Halo.SetActive(true);
		Halo.transform.position = o.transform.position;
		ready[id - 1] = true;
		BasePoints[id - 1] = o.CubeBonus;
		if (ready[0] && ready[1] && ready[2] && ready[3]) {
			gm.NewGameButton.SetActive(true);
		}
	}
}
