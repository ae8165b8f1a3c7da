using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the scene as the example does and presses what the buttons press. The decks, the
// goal choices and the Automubon flag are static, so the tests run one at a time.
public class GameTests {
	[Fact]
	public void StartShowsTheGoalChoice() {
		GameMaster gm = Scene.Load();
		Assert.True(gm.RoundSelectionGroup.activeSelf);
		Assert.False(gm.NewGameButton.activeSelf);
		Assert.False(gm.TopStuff.activeSelf);
		Assert.False(gm.ScoreStuff.activeSelf);
	}
}
