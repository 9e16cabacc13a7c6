using UnityEngine;
using Xunit;

public class ScreensTests
{
	[Fact]
	public void SplashGoesToTheMainMenuOneSecondAfterStart()
	{
		World.Reset();
		new GameObject("Splash").AddComponent<SplashScript>();
		Engine.Frame();
		Engine.Run(0.98f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal("MainMenu", Constant.Current_Scene);
	}
}
