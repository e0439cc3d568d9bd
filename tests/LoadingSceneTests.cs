using UnityEngine;
using Xunit;

public class LoadingSceneTests : Scene
{
	[Fact]
	public void PlayButtonGoesThroughTheLoadingSceneToScene3 ()
	{
		Add<BgSoundScript> ("bgSound");
		mainPageScript page = Add<mainPageScript> ("mainPage");
		Wire ("playButton", page, "showNextScene");
		Player.Frame ();

		Next (3, "playButton");
		Assert.Equal (new object[] { "LoadingScene", 3 }, Player.Loads);
	}
}
