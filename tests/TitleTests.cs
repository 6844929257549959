/*
 * Checks that title key presses play a click and load stage 1 after a delay, and that a key in the
 * end roll returns home.
 */
using UnityEngine;
using Xunit;

public class TitleTests : Session
{
	[Fact]
	public void AnyKeyPlaysTheClickAndLoadsTheFirstStage()
	{
		string output = Run("scene HomeScene", "key A", "wait 0.5", "key Space", "wait 0.3");
		Assert.Equal(2, Count(output, "Title: Play Click"));
		Assert.Equal("HomeScene", Application.loadedLevelName);

		// The load happens between 0.3 s and 0.5 s after the second key press.
		Run("wait 0.2");
		Assert.Equal("1", Application.loadedLevelName);
	}

	[Fact]
	public void AnyKeyInTheEndRollGoesBackHome()
	{
		Run("scene EndRoll", "key Space", "wait 1");
		Assert.Equal("HomeScene", Application.loadedLevelName);
	}
}
