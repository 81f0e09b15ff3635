using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, through the example's levels. The engine's state is static, so all
/// of them stay in this one class, which xunit runs one test at a time.
/// </summary>
public class JobTests
{
	[Fact]
	public void TitleScreenIgnoresKeysForTwoSecondsThenStartsTheGame()
	{
		Program.Start();
		Program.Run(60);
		Program.Run(1, "space");
		Assert.Equal("menuTime", Application.loadedLevelName);
		Program.Run(70);
		Program.Run(1, "space");
		Assert.Equal("gameTime", Application.loadedLevelName);
	}
}
