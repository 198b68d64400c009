/*
 * Checks the rewarded ads and the interstitial through the garage and game-mode scenes, running
 * frames by hand. Before the first frame the service is not ready and only the empty panel shows.
 * After that, a rewarded ad's result arrives one frame later: a finished money ad adds 1200, and a
 * skipped one adds nothing and shows the normal panel. A finished rent ad marks the current car
 * rented and saves when the rent happened.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : SceneTest
{
	[Fact]
	public void WatchForMoneyInTheGarage()
	{
		var garage = Scenes.Garage();
		var ads = garage.GetComponent<Adds>();
		var cars = garage.GetComponent<vehicles>();
		ads.ShowRewardedAd();
		Assert.Equal("money: empty", Scenes.Shown(ads));
		Assert.Equal(500, cars.playermoneycount);
		Engine.Run(1);
		ads.ShowRewardedAd();
		Assert.Equal("money: normal, money: empty", Scenes.Shown(ads));
		Engine.Run(1);
		// 500 plus 1200 gives 1700, both in the live count and in the saved one.
		Assert.Equal(1700, cars.playermoneycount);
		Assert.Equal(1700, PlayerPrefs.GetInt("plmoney"));
		Assert.Equal("money: shown", Scenes.Shown(ads));
		Advertisement.viewer = ShowResult.Skipped;
		ads.ShowRewardedAd();
		Engine.Run(1);
		Assert.Equal(1700, cars.playermoneycount);
		Assert.Equal("money: normal", Scenes.Shown(ads));
	}

	[Fact]
	public void WatchForMoneyInAGameMode()
	{
		var mode = Scenes.GameMode();
		var game = mode.GetComponent<GAMEMODS>();
		Engine.Run(1);
		mode.GetComponent<Adds>().ShowRewardedAd();
		Engine.Run(1);
		// 10.5 plus 1200 gives 1210.5, while the saved int keeps 1210.
		Assert.Equal(1210.5f, game.playermoney);
		Assert.Equal(1210, PlayerPrefs.GetInt("plmoney"));
		Assert.True(game.adshown);
	}

	[Fact]
	public void WatchToRentTheCurrentCar()
	{
		var garage = Scenes.Garage();
		var ads = garage.GetComponent<Adds>();
		var car = garage.GetComponent<vehicles>().newVehicle.GetComponent<carstatistica>();
		ads.ShowRewardedAdrent();
		Assert.Equal("rent: empty", Scenes.Shown(ads));
		Engine.Run(1);
		Advertisement.viewer = ShowResult.Skipped;
		ads.ShowRewardedAdrent();
		Engine.Run(1);
		Assert.Equal("rent: normal", Scenes.Shown(ads));
		Assert.False(car.rentnow);
		Advertisement.viewer = ShowResult.Finished;
		ads.ShowRewardedAdrent();
		Engine.Run(1);
		Assert.True(car.rentnow);
		Assert.True(PlayerPrefsX.GetBool("rentnow3"));
		// The saved time must parse, and it must lie within the minute before now.
		Assert.InRange(DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("hhr")), TimeSpan.Zero, TimeSpan.FromMinutes(1));
		Assert.Equal("rent: shown", Scenes.Shown(ads));
	}

	[Fact]
	public void InterstitialOnlyOnceTheServiceIsReady()
	{
		var ads = Scenes.Garage().GetComponent<Adds>();
		ads.ShowAd();
		// Before any frame has run, no interstitial may be printed.
		Assert.DoesNotContain("interstitial", log.ToString());
		Engine.Run(1);
		ads.ShowAd();
		Assert.Contains("interstitial", log.ToString());
	}
}
