using UnityEngine;
using Xunit;

public class TitleTests : Session
{
	[Fact]
	public void AnyKeyPlaysTheClickAndLoadsTheFirstStageOnce()
	{
		string output = Run("scene HomeScene", "key A", "wait 0.5", "key Space", "wait 0.3");
		Assert.Equal(2, Count(output, "Title: Play Click"));
		Assert.Equal("HomeScene", Application.loadedLevelName);

		Run("wait 0.2");
		GameObject player = Named("Player");
		Assert.Equal("1", Application.loadedLevelName);
		Run("wait 0.5");
		Assert.Same(player, Named("Player"));
	}

	[Fact]
	public void AnyKeyInTheEndRollGoesBackHome()
	{
		Run("scene EndRoll", "key Space", "wait 1");
		Assert.Equal("HomeScene", Application.loadedLevelName);
	}
}
