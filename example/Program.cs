// Stands in for Unity's scene and input: builds the objects the scene would hold, calls Start as
// Unity does, turns a typed line into a button press and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scene {
	static GameObject canvas;
	static Slider slider;
	static Dictionary<GameObject, Action> presses;

	/// <summary>
	/// Builds the scene's objects under one root panel named Canvas, starts them and returns the
	/// GameMaster.
	/// </summary>
	public static GameMaster Load() {
		Object.NewScene();
		presses = new Dictionary<GameObject, Action>();
		canvas = new GameObject("Canvas");
		canvas.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		GameMaster gm = canvas.AddComponent<GameMaster>();
		gm.deck = canvas.AddComponent<Deck>();
		canvas.AddComponent<ScreenScale>();
		gm.DifficultyText = Label("Difficulty", canvas, "Eagle");
		presses[gm.DifficultyText.gameObject] = gm.IncrementDifficulty;

		gm.RoundSelectionGroup = Add("RoundSelectionGroup", canvas);
		for (int id = 1; id <= 4; id++) {
			GameObject goal = Add("Goal" + id, gm.RoundSelectionGroup);
			RoundGoalSelectionOptions selector = goal.AddComponent<RoundGoalSelectionOptions>();
			selector.id = id;
			selector.Halo = Add("Halo", goal);
			for (int i = 0; i < 3; i++) {
				Option option = Add("Goal" + id + "-" + i, goal).AddComponent<Option>();
				option.transform.position = new Vector3(100 * i, -100 * id, 0);
				option.CubeBonus = id + i;
				presses[option.gameObject] = option.SelectMe;
			}
		}
		Button("Automubon", gm.RoundSelectionGroup, gm.deck.ToggleAutomubon);
		gm.NewGameButton = Button("NewGameButton", canvas, gm.NewGame);

		gm.TopStuff = Add("TopStuff", canvas);
		gm.RoundCount = Label("RoundCount", gm.TopStuff, "Round 0");
		gm.RemainingTurns = Label("RemainingTurns", gm.TopStuff, "Remaining Turns: 0");
		gm.BasePointsText = Label("BasePointsText", gm.TopStuff, "0");
		gm.DrawButton = Button("DrawButton", gm.TopStuff, gm.DrawCard);
		gm.ActionIconsGroup = Add("ActionIconsGroup", gm.TopStuff);
		gm.ActionIcons = Icons(typeof(Actions), gm.ActionIconsGroup);
		gm.SecondaryIcons = Icons(typeof(SecondaryActions), gm.ActionIconsGroup);
		gm.NextTurn = Button("NextTurn", gm.TopStuff, gm.NewTurn);
		gm.SliderGroup = Add("SliderGroup", gm.TopStuff);
		gm.slider = slider = Button("Slider", gm.SliderGroup, gm.UpdateSliderButton).AddComponent<Slider>();
		gm.SliderButtonText = Label("Confirm", gm.SliderGroup, "Confirm: 0");
		presses[gm.SliderButtonText.gameObject] = gm.SliderConfirm;
		Button("NoValidBird", gm.SliderGroup, gm.NoValidBird);
		gm.EndRoundGroup = Add("EndRoundGroup", gm.TopStuff);
		Button("PlayerWonBonus", gm.EndRoundGroup, gm.PlayerWonBonus);
		Button("AutomaWonBonus", gm.EndRoundGroup, gm.AutomaWonBonus);
		Button("TiedForBonus", gm.EndRoundGroup, gm.TiedForBonus);
		gm.NextRoundButton = Button("NextRoundButton", gm.TopStuff, gm.NewRound);
		Label("Text", gm.NextRoundButton, "Next Round");

		gm.ScoreStuff = Add("ScoreStuff", canvas);
		gm.ScoreText = Label("ScoreText", gm.ScoreStuff, "Score 0");
		gm.RoundBonusesText = Label("RoundBonusesText", gm.ScoreStuff, "Round Bonuses: 0");
		gm.EggCount = Label("EggCount", gm.ScoreStuff, "Eggs: 0");
		gm.FaceUpBirds = Label("FaceUpBirds", gm.ScoreStuff, "Face Up Birds: 0");
		gm.FaceDownBirds = Label("FaceDownBirds", gm.ScoreStuff, "Face Down Birds: 0");
		gm.CubeCounter = Label("CubeCounter", gm.ScoreStuff, "Cubes: 0");

		foreach (GameObject later in new[] { gm.ActionIconsGroup, gm.SliderGroup, gm.EndRoundGroup, gm.NextRoundButton }) {
			later.SetActive(false);
		}
		foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>()) {
			MethodInfo start = behaviour.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			start?.Invoke(behaviour, null);
		}
		return gm;
	}

	static GameObject Add(string name, GameObject parent) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent.transform;
		return o;
	}

	static Text Label(string name, GameObject parent, string text) {
		Text label = Add(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static GameObject Button(string name, GameObject parent, Action press) {
		GameObject o = Add(name, parent);
		presses[o] = press;
		return o;
	}

	// One icon per value of the enum, in its order and named after the value.
	static GameObject[] Icons(Type values, GameObject parent) {
		List<GameObject> icons = new List<GameObject>();
		foreach (object value in Enum.GetValues(values)) {
			icons.Add(Add(value.ToString(), parent));
		}
		return icons.ToArray();
	}

	// The shown objects under o with their depth: active, and all their parents active.
	static IEnumerable<KeyValuePair<GameObject, int>> Shown(GameObject o, int depth) {
		if (o.activeSelf) {
			yield return new KeyValuePair<GameObject, int>(o, depth);
			foreach (Transform child in o.transform) {
				foreach (KeyValuePair<GameObject, int> shown in Shown(child.gameObject, depth + 1)) {
					yield return shown;
				}
			}
		}
	}

	/// <summary>
	/// Presses the shown button named by the line; "Slider N" moves the shown slider to N.
	/// Returns false, changing nothing, when no such button is shown.
	/// </summary>
	static bool Press(string line) {
		string[] words = line.Split(' ');
		foreach (KeyValuePair<GameObject, int> shown in Shown(canvas, 0)) {
			GameObject o = shown.Key;
			if (o.name != words[0] || !presses.ContainsKey(o)) {
				continue;
			}
			int value = 0;
			bool isSlider = o == slider.gameObject;
			if (words.Length != (isSlider ? 2 : 1) || isSlider && !int.TryParse(words[1], out value)) {
				return false;
			}
			if (isSlider) {
				slider.value = value;
			}
			presses[o]();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Every shown object, indented under its parent, with its label's text, each halo's
	/// position and the Canvas's scale.
	/// </summary>
	static string Show() {
		StringBuilder screen = new StringBuilder();
		foreach (KeyValuePair<GameObject, int> shown in Shown(canvas, 0)) {
			GameObject o = shown.Key;
			screen.Append(new string(' ', 2 * shown.Value)).Append(o.name);
			Text label = o.GetComponent<Text>();
			if (label != null) {
				screen.Append(" \"").Append(label.text).Append("\"");
			}
			if (o.name == "Halo") {
				screen.Append(" at ").Append(o.transform.position);
			}
			if (o == canvas) {
				screen.Append(" scale ").Append(o.transform.localScale);
			}
			screen.AppendLine();
		}
		return screen.ToString();
	}

	static void Main(string[] args) {
		if (args.Length == 2) {
			Screen.width = int.Parse(args[0]);
			Screen.height = int.Parse(args[1]);
		}
		Load();
		Console.Write(Show());
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (Press(line)) {
				Console.Write(Show());
			} else {
				Console.WriteLine("No button \"" + line + "\" is shown.");
			}
		}
	}
}
