// The main menu and its scenery (mainMenu3).
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MenuOpensHelpTogglesSoundOpensLinksAndPlay()
	{
		Do("click help");
		Assert.Contains("texture HelpImage", Shown());
		// Help closes by itself after four seconds, so 4.1 seconds later the menu's play button
		// shows again.
		Do("wait 4.1");
		Assert.Contains("button play", Shown());
		// The button named soundOn turns sound off: it saves SoundOff as 1 and mutes the listener.
		// soundOff then brings the volume back to 1.
		Do("click soundOn");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOff"));
		Assert.Equal(0, AudioListener.volume);
		Do("click soundOff");
		Assert.Equal(1, AudioListener.volume);
		// Do returns what the commands print, and a link that opens prints "open" and its address,
		// so the test checks that text.
		Assert.Contains("open https://play.google.com/store/search", Do("click moreGames"));
		Assert.Contains("open http://www.facebook.com/sharer.php", Do("click share"));
		Do("click play");
		Assert.Equal("bikeSelection", Application.loadedLevelName);
	}

	[Fact]
	public void HelpClosesByItsButtonAndEscapeOpensTheQuitDialog()
	{
		// Close ends help after three seconds, before its timer runs out, and the menu comes back
		// at once.
		Do("click help", "wait 3", "click close");
		Assert.Contains("button play", Shown());
		// Opened again, help stays its full four seconds.
		Do("click help", "wait 3.5");
		Assert.Contains("texture HelpImage", Shown());
		Do("click close");
		Do("key escape");
		Assert.Contains("button yes", Shown());
		Do("click no");
		Assert.Contains("button play", Shown());
		Do("key escape");
		// Yes prints "quit" and also sets Engine.quit.
		Assert.Contains("quit", Do("click yes"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MenuBikesRideSpinStuntAndChangeSkinWhileTrackAndItemsMove()
	{
		// The positions are saved before the wait so that the movement over the next nine seconds
		// can be measured.
		Vector3 camera = Get("Main Camera").transform.position, wheelBike = Get("wheelBike").transform.position;
		Vector3 track = Get("backgroundTrack").transform.position;
		Do("wait 9");
		GameObject rider = Get("menuBike");
		Assert.InRange(rider.transform.position.z, 175, 185);
		Assert.Equal("race", rider.animation.playing);
		Assert.NotEqual(0, Get("wheelFL").transform.localEulerAngles.z);
		Assert.Equal("biker_t01", Get("biker-v3").renderer.material.mainTexture.name);
		Assert.Equal("racing", Get("bike2").animation.playing);
		Assert.Equal(new Vector3(4, 0, 10), Get("endless").transform.position);
		Assert.Equal(new Vector3(-4, 0, 10), Get("knockout").transform.position);
		// The background track moves back 20 units a second, so after 9 seconds it is 180 lower in
		// z. The camera moves forward one unit a second.
		Assert.Equal(track.z - 20 * 9, Get("backgroundTrack").transform.position.z, 1);
		Assert.Equal(camera.z + 9, Get("Main Camera").transform.position.z, 1);
		Assert.True(Get("wheelBike").transform.position.z > wheelBike.z + 100);
		// At 10.5 seconds the second bike changes from racing to its stunt animation.
		Do("wait 1.5");
		Assert.Equal("stunt", Get("bike2").animation.playing);
		Do("wait 24.5");
		// After 35 seconds in all, one track piece has been moved ahead past z 1000, to 1076.849.
		GameObject piece = Engine.objects.Find(o => o.name.StartsWith("menuTrack") && o.transform.position.z > 1000);
		Assert.Equal(1076.849f, piece.transform.position.z, 2);
	}
}
