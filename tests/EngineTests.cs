/*
 * Checks that a new GameManager's ball limit grows by exactly 0.5 once four seconds of engine time
 * pass.
 */
using UnityEngine;
using Xunit;

public class EngineTests
{
	[Fact]
	public void GameManagerRaisesTheBallLimitAfterFourSeconds()
	{
		Play.Fresh("Demo");
		GameManager manager = new GameObject("Game Manager").AddComponent<GameManager>();
		float before = manager.maxBallX;
		EngineHost.Run(4.02f);
		Assert.Equal(before + 0.5f, manager.maxBallX);
	}
}
