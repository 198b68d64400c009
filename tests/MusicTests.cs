/*
 * Checks that the music player moves from one clip to the next, stops and starts again, and stays
 * silent when saved switches turn it off. The static playthis and stopthis values are copied when
 * each test is made and put back in Dispose, so one test's changes do not reach the next.
 */
using System;
using UnityEngine;
using Xunit;

public class MusicTests : SceneTest, IDisposable
{
	bool playthis = music.playthis, stopthis = music.stopthis;

	public void Dispose() { music.playthis = playthis; music.stopthis = stopthis; }

	/// <summary>
	/// Split yields one more piece than there are matches, hence the minus one.
	/// </summary>
	int Plays() => log.ToString().Split("AudioSource plays").Length - 1;

	[Fact]
	public void PlaysOneClipThenAnother()
	{
		var source = Scenes.Music().GetComponent<AudioSource>();
		Engine.Run(1);
		Assert.True(source.isPlaying);
		// Clip length times 50 frames a second, less one, leaves the first clip on its last frame;
		// the second clip starts on the next frame.
		Engine.Run((int)(source.clip.length * 50) - 1);
		Assert.Equal(1, Plays());
		Engine.Run(1);
		Assert.Equal(2, Plays());
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void StopsAndStartsAgain()
	{
		var player = Scenes.Music();
		var source = player.GetComponent<AudioSource>();
		Engine.Run(1);
		player.isPlaying = false;
		Engine.Run(300);
		Assert.False(source.isPlaying);
		Assert.Null(source.clip);
		Assert.Equal(1, Plays());
		player.isPlaying = true;
		Engine.Run(1);
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void SavedOffStaysOff()
	{
		// With these saved before the player starts, no clip plays during the first 10 frames.
		PlayerPrefsX.SetBool("musschsave", true);
		PlayerPrefsX.SetBool("musssave", false);
		Scenes.Music();
		Engine.Run(10);
		Assert.Equal(0, Plays());
	}
}
