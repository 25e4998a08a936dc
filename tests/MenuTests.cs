using System.Collections.Generic;
using System.Linq;
using Prime31;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The theory further down maps the indexes: 0 is no-ads, 1 to 5 are coin packs, 6 unlocks
	/// levels and 7 unlocks all trains.
	/// </summary>
	static string Sku(int i) { return InAppPurchaseManager.allSkus[i]; }
	/// <summary>
	/// Reads a key as text whether it was saved as a string or as an int. An absent key reads "0".
	/// </summary>
	static string Pref(string key) { return PlayerPrefs.GetString(key, PlayerPrefs.GetInt(key).ToString()); }

	[Fact]
	public void MenuOpensSignedInWithCoinsAndXp()
	{
		// "1500" and "42" parse as ints, so both are saved with SetInt.
		var game = new Game("Menu", "TotalMoney", "1500", "TotalXP", "42");
		game.Do("wait 3");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.False(Game.Any("signin").activeSelf);
		Assert.True(Game.Obj("signout").activeSelf);
		Assert.Equal("1500", Game.Text("totalcoins"));
		Assert.Equal("42", Game.Text("skilltext"));
		// After three seconds the player is signed in and the coins and XP are shown. The play
		// button has settled at y 0.42.
		Assert.Equal(0.42f, Game.Obj("play").transform.position.y, 2);
	}

	[Fact]
	public void SoundButtonTogglesVolumeAndMarkerHomeOrEscapeBack()
	{
		var game = new Game("Menu");
		game.Do("wait 3", "click settingsbutton", "wait 1", "click soundbutton");
		// The first click turns sound on with full volume and moves the marker to 0.521. The
		// second click turns it off and moves the marker to 0.478.
		Assert.Equal("True", PlayerPrefs.GetString("sound"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(0.521f, Game.Obj("sounddummy").transform.localPosition.x, 3);
		game.Do("click soundbutton");
		Assert.Equal("False", PlayerPrefs.GetString("sound"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0.478f, Game.Obj("sounddummy").transform.localPosition.x, 3);
		game.Do("click settings_home", "wait 1.5");
		// The home button and Escape each close settings, returning sbg to y 1 and play to 0.42.
		Assert.Equal(1f, Game.Obj("sbg").transform.position.y, 2);
		Assert.Equal(0.42f, Game.Obj("play").transform.position.y, 2);
		game.Do("click settingsbutton", "wait 1", "key Escape", "wait 1.5");
		Assert.Equal(1f, Game.Obj("sbg").transform.position.y, 2);
		Assert.Equal(0.42f, Game.Obj("play").transform.position.y, 2);
	}

	[Fact]
	public void EscapeOpensQuitPopupNoReturnsYesQuits()
	{
		var game = new Game("Menu");
		game.Do("wait 3", "key Escape", "wait 1");
		// The quit popup sits at y 0 when shown and at 10 when hidden. Only "yes" asks the engine
		// to quit.
		Assert.Equal(0f, Game.Obj("Quitpopup").transform.position.y);
		game.Do("click no", "wait 1.5");
		Assert.Equal(10f, Game.Obj("Quitpopup").transform.position.y);
		Assert.Equal(0.42f, Game.Obj("play").transform.position.y, 2);
		Assert.False(Engine.QuitRequested);
		game.Do("key Escape", "wait 1", "click yes");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void MoreGamesStoreAndPlayFromMenu()
	{
		var game = new Game("Menu");
		// Set after the constructor, and the store button resets it to 1.
		JStore.store = 2;
		game.Do("wait 3", "click moregames", "click store", "wait 0.5");
		Assert.Equal(new[] { "market://search?q=pub:Example Studio" }, Engine.OpenedUrls);
		Assert.Equal("Store", Engine.SceneName);
		Assert.Equal(1, JStore.store);
		game.Do("key Escape", "wait 1");
		Assert.Equal("Menu", Engine.SceneName);
		// The menu needs three seconds again after returning before play responds.
		game.Do("wait 3", "click play", "wait 0.5");
		Assert.Equal("TrainSelection", Engine.SceneName);
	}

	[Theory]
	[InlineData("leaderboard", "show leaderboard YOUR_LEADERBOARD_ID")]
	[InlineData("achievements", "show achievements: ")]
	public void PlayGamesViewShownSigningInFirstWhenSignedOut(string button, string shown)
	{
		var game = new Game("Menu");
		game.Do("wait 3", "click " + button);
		Assert.Equal(shown, PlayGameServices.Calls.Last());
		PlayGameServices.signOut();
		game.Do("click " + button, "wait 0.5");
		Assert.True(PlayGameServices.isSignedIn());
		// When signed out, the button signs in first and then shows the view, so the view is
		// logged twice in total.
		Assert.Equal(new[] { "signed in as local-player", shown }, PlayGameServices.Calls.Skip(PlayGameServices.Calls.Count - 2));
		Assert.Equal(2, PlayGameServices.Calls.Count(c => c == shown));
	}

	[Fact]
	public void SignOutThenSignInAgain()
	{
		var game = new Game("Menu");
		game.Do("wait 3", "click signout", "wait 1.5");
		Assert.False(PlayGameServices.isSignedIn());
		Assert.True(Game.Obj("signin").activeSelf);
		Assert.False(Game.Any("signout").activeSelf);
		game.Do("click signin", "wait 1");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.False(Game.Any("signin").activeSelf);
		Assert.True(Game.Obj("signout").activeSelf);
	}

	[Fact]
	public void NoAdsAsksPurchaseUnpaidThenQueriesInventory()
	{
		var game = new Game("Menu");
		string said = game.Do("wait 3", "click noads");
		int asked = said.IndexOf("purchase asked: " + Sku(0));
		Assert.True(asked >= 0);
		// Searching only after the purchase line checks that the inventory query follows the
		// purchase request.
		Assert.Contains("billing: inventory asked", said.Substring(asked));
		// No purchase completes, so nothing is granted.
		Assert.False(PlayerPrefs.HasKey(gameConfigs.NoAdsDone));
	}

	[Fact]
	public void FbSharesOnRelease()
	{
		var game = new Game("Menu");
		string said = game.Do("wait 3", "drag fb 0.5 0.5");
		// Dragging from fb to the screen centre logs the button but does not share. A click does
		// share.
		Assert.Contains("  fb\n", said);
		Assert.DoesNotContain("share asked", said);
		Assert.Contains("facebook: share asked", game.Do("click fb"));
	}

	[Fact]
	public void BillingSavesPricesAndConsumesOwnedItemsAfterFiveSeconds()
	{
		var game = new Game("Menu");
		GoogleIAB.SetPrices(new Dictionary<string, string> { { Sku(1), "$0.99" } });
		GoogleIABManager.RaisePurchaseSucceeded(Sku(6));
		game.Do("wait 4.5");
		// At 4.5 s the prices array is saved, but the price for Sku(1) is not yet.
		Assert.Equal("1:11:21:3", PlayerPrefs.GetString(InAppPurchaseManager.pricesArrayKey));
		Assert.False(PlayerPrefs.HasKey(Sku(1)));
		string said = game.Do("wait 1");
		Assert.Equal("$0.99", PlayerPrefs.GetString(Sku(1)));
		// By 5.5 s the price is saved and the owned level unlock is consumed. It also grants 10
		// unlocked levels without logging errors.
		Assert.Contains("consume asked: " + Sku(6) + " (consumed)", said);
		Assert.Equal(10, PlayerPrefs.GetInt("unlockLevels"));
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData(0, "NoAdsDone", "true")]
	[InlineData(1, "TotalMoney", "30100")]
	[InlineData(2, "TotalMoney", "60100")]
	[InlineData(3, "TotalMoney", "90100")]
	[InlineData(4, "TotalMoney", "150100")]
	[InlineData(5, "TotalMoney", "300100")]
	[InlineData(6, "unlockLevels", "10")]
	[InlineData(7, "train1 train2 train3 train4 train5 train6 train7 train8", "1")]
	public void PurchaseGrantsItsProductOnceAlsoAfterTheInventoryQuery(int sku, string keys, string value)
	{
		// Starting from 100 coins, each coin pack adds its amount: Sku(1) gives 30100 - 100 =
		// 30000, and Sku(5) gives 300000.
		var game = new Game("Menu", "TotalMoney", "100");
		game.Do("wait 1");
		GoogleIABManager.RaisePurchaseSucceeded(Sku(sku));
		// Five seconds carries past the inventory query, so the test also checks that the query
		// does not grant the product a second time.
		game.Do("wait 5");
		Assert.All(keys.Split(' '), k => Assert.Equal(value, Pref(k)));
	}

	[Fact]
	public void MenuOpenedAgainNeitherSignsInNorGrantsTwice()
	{
		var game = new Game("Menu", "TotalMoney", "100");
		game.Do("wait 3");
		PlayGameServices.signOut();
		game.Do("click store", "wait 0.5", "key Escape", "wait 3");
		Assert.False(PlayGameServices.isSignedIn());
		Assert.True(Game.Obj("signin").activeSelf);
		GoogleIABManager.RaisePurchaseSucceeded(Sku(1));
		// 100 + 30000 = 30100 shows the grant ran once even though the menu loaded twice. The
		// second load also left the player signed out.
		Assert.Equal(30100, PlayerPrefs.GetInt("TotalMoney"));
	}

	[Fact]
	public void CollectedObjectsArrayCreatedOnceThenReadBack()
	{
		var game = new Game("Menu");
		game.Do("wait 0.1");
		// A fresh save writes 18 zeros joined by commas.
		Assert.Equal(string.Join(",", new int[18]), PlayerPrefs.GetString("objCollectedCount"));
		string saved = "7," + string.Join(",", new int[17]);
		// A new Game resets the world. The saved list is then read back unchanged and keeps its 18
		// entries.
		game = new Game("Menu", "objCollectedCount", saved);
		game.Do("wait 0.1");
		Assert.Equal(7, GSConfig.objCollectList[0]);
		Assert.Equal(18, GSConfig.objCollectList.Length);
		Assert.Equal(saved, PlayerPrefs.GetString("objCollectedCount"));
	}

	[Theory]
	[InlineData(3, 0)]
	[InlineData(4, 1)]
	[InlineData(7, 2)]
	[InlineData(12, 3)]
	[InlineData(16, 4)]
	[InlineData(20, 5)]
	public void AchievementsUnlockAtLevelThresholds(int levels, int count)
	{
		// Achievements unlock in order at 4, 7, 12, 16 and 20 levels. Three levels unlock none.
		var game = new Game("Menu", "unlockLevels", levels.ToString());
		game.Do("wait 0.1");
		GSConfig.CheckAchievments();
		var all = new[] { GSConfig.ACH_1, GSConfig.ACH_2, GSConfig.ACH_3, GSConfig.ACH_4, GSConfig.ACH_5 };
		Assert.Equal(all.Take(count), PlayGameServices.UnlockedAchievements);
	}

	[Theory]
	[InlineData("1_1_1")]
	[InlineData("250_40_3", "bestDistance", "250", "totalCoins", "40", "totalGems", "3")]
	public void SavedGameHoldsDistanceCoinsGemsAndIsListedAndLoaded(string expected, params string[] prefs)
	{
		var game = new Game("Menu", prefs);
		game.Do("wait 0.1");
		GSConfig.SaveMyDataSavedGames();
		// The snapshot is distance, coins and gems joined by underscores. With no prefs it is
		// "1_1_1".
		Assert.Equal(expected, System.Text.Encoding.UTF8.GetString(PlayGameServices.Snapshots["trainsimSavedKey"]));
		GSConfig.ShowSavedGames();
		// Showing saved games lists them and then loads the same snapshot back.
		Assert.Equal(new[] { "show saved games \"Saved Game Progress..\": trainsimSavedKey", "load saved game trainsimSavedKey: " + expected }, PlayGameServices.Calls.Skip(PlayGameServices.Calls.Count - 2));
	}

	[Fact]
	public void SavedGamesSignedOutSignsInFirst()
	{
		var game = new Game("Menu");
		game.Do("wait 0.1");
		PlayGameServices.signOut();
		// When signed out, the call signs in first and leaves the show-on-sign-in flag set.
		GSConfig.ShowSavedGames();
		game.Do("wait 0.1");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.True(GameConfigs2015.ShowSavedGamessOnSignIn);
	}

	[Fact]
	public void TrainSelectionOpensOnTrainOneAndStepsThroughEight()
	{
		var game = new Game("TrainSelection", "TotalMoney", "7000", "unlockLevels", "5");
		game.Do("wait 0.5");
		Assert.Equal(1, TrainSelection.trainno);
		Assert.True(Game.Obj("Main Camera").GetComponent<SmoothFollow>().enabled);
		Assert.False(Game.Obj("Main Camera").GetComponent<Animator>().enabled);
		Assert.Equal("7000", Game.Text("totalcoins"));
		// Five unlocked levels show skill 2, and the left arrow is hidden on train 1.
		Assert.Equal("2", Game.Text("skilltext"));
		Assert.Null(Game.Obj("left"));
		// Seven steps reach train 8, where the right arrow hides. An eighth click leaves the train
		// at 8.
		game.Do(Enumerable.Repeat("click right", 8).ToArray());
		Assert.Equal(8, TrainSelection.trainno);
		Assert.Equal("train 8", Game.Tex("Trainimage").texture.name);
		Assert.Null(Game.Obj("right"));
		game.Do("click left");
		Assert.Equal(7, TrainSelection.trainno);
		Assert.NotNull(Game.Obj("left"));
		Assert.NotNull(Game.Obj("right"));
	}

	[Theory]
	[InlineData(1, "0")]
	[InlineData(3, "1")]
	[InlineData(7, "3")]
	[InlineData(9, "4")]
	[InlineData(10, "")]
	public void SkillFollowsUnlockedLevels(int levels, string skill)
	{
		var game = new Game("TrainSelection", "unlockLevels", levels.ToString());
		game.Do("wait 0.1");
		// Ten unlocked levels show an empty skill text.
		Assert.Equal(skill, Game.Text("skilltext"));
	}

	[Fact]
	public void BuyTrainWithEnoughCoinsElseStoreAndBackToTrains()
	{
		var game = new Game("TrainSelection", "TotalMoney", "7000");
		game.Do("wait 0.5", "click right");
		Assert.Equal("price 5000", Game.Tex("cost").texture.name);
		game.Do("click buy");
		// Train 2 costs 5000, so 7000 - 5000 leaves 2000. The train is saved as owned, and the buy
		// button disappears.
		Assert.Equal(2000, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal(1, PlayerPrefs.GetInt("train2"));
		Assert.Equal("2000", Game.Text("totalcoins"));
		Assert.Null(Game.Obj("buy"));
		game.Do("click right", "click buy", "wait 0.2");
		// Train 3 costs more than 2000, so buy opens the Store.
		Assert.Equal("Store", Engine.SceneName);
		game.Do("key Escape", "wait 1");
		Assert.Equal("TrainSelection", Engine.SceneName);
		// Returning keeps train 3 selected with nothing bought and the coins unchanged.
		Assert.Equal(3, TrainSelection.trainno);
		Assert.False(PlayerPrefs.HasKey("train3"));
		Assert.Equal(2000, PlayerPrefs.GetInt("TotalMoney"));
	}

	[Theory]
	[InlineData(3, 10000)]
	[InlineData(4, 15000)]
	[InlineData(5, 20000)]
	[InlineData(6, 30000)]
	[InlineData(7, 40000)]
	[InlineData(8, 50000)]
	public void LockedTrainShowsPriceBuysWithExactCoinsThenPlays(int train, int price)
	{
		var game = new Game("TrainSelection", "TotalMoney", price.ToString());
		TrainSelection.trainno = train;
		game.Do("wait 0.5", "click play", "wait 0.7");
		Assert.Equal("TrainSelection", Engine.SceneName);
		Assert.Equal("price " + price, Game.Tex("cost").texture.name);
		// With a locked train, play stays faded and does not leave the scene.
		Assert.True(Game.Tex("play").color.a < 0.35f);
		game.Do("click buy");
		// Exactly enough coins buy the train and leave 0.
		Assert.Equal(0, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal(1, PlayerPrefs.GetInt("train" + train));
		Assert.Equal("owned", Game.Tex("cost").texture.name);
		game.Do("click play", "wait 0.2");
		Assert.Equal("LevelSelection", Engine.SceneName);
	}

	[Fact]
	public void PlayOpensLevelSelectionOnlyWithAnOwnedTrain()
	{
		var game = new Game("TrainSelection", "train2", "1");
		game.Do("wait 0.5", "click right");
		Assert.Null(Game.Obj("buy"));
		Assert.Equal("owned", Game.Tex("cost").texture.name);
		// Train 3 is not owned, so play stays put. Stepping back to the owned train 2 lets play
		// reach LevelSelection.
		game.Do("click right", "click play", "wait 0.5");
		Assert.Equal("TrainSelection", Engine.SceneName);
		game.Do("click left", "click play", "wait 0.2");
		Assert.Equal("LevelSelection", Engine.SceneName);
	}

	[Fact]
	public void UnlockAllTrainsAsksPurchaseUnpaidEscapeToMenu()
	{
		var game = new Game("TrainSelection");
		Assert.Contains("purchase asked: " + Sku(7), game.Do("wait 0.5", "click unlockalltrains"));
		// The purchase is only asked for, so no train is unlocked.
		Assert.False(PlayerPrefs.HasKey("train2"));
		game.Do("key Escape", "wait 0.5");
		Assert.Equal("Menu", Engine.SceneName);
	}

	[Fact]
	public void LevelButtonsNumberedUnlockedGreenNewestAnimated()
	{
		var game = new Game("LevelSelection", "unlockLevels", "5");
		game.Do("wait 0.1");
		for (int i = 1; i <= 21; i++) {
			var button = Game.Obj("Level" + i);
			Assert.Equal(i.ToString(), button.transform.GetChild(0).GetComponent<Text>().text);
			// The first five buttons are green and the rest grey.
			Assert.Equal(i <= 5 ? "green" : "grey", button.GetComponent<Image>().sprite.name);
		}
		Assert.Equal(0f, Game.Obj("Level4").GetComponent<Animator>().speed);
		// Only the newest unlocked button animates.
		Assert.Equal(1f, Game.Obj("Level5").GetComponent<Animator>().speed);
		Assert.Equal(5, Game.Obj("MapTrain").GetComponent<Animator>().GetInteger("Unlock"));
		// Wrapping both sides through Quaternion.Euler gives the angles in the same normalised
		// form for comparison.
		Assert.True(Game.Obj("Globe").transform.eulerAngles == Quaternion.Euler(354, 111, 11).eulerAngles);
	}

	[Theory]
	[InlineData(1, 0, 0, 0)]
	[InlineData(2, 346, 120, 25)]
	[InlineData(3, 348, 129, 20)]
	[InlineData(4, 351, 123, 18)]
	[InlineData(6, 351, 108, 11)]
	[InlineData(7, 354, 105, 4)]
	[InlineData(8, 358, 100, 355)]
	[InlineData(9, 358, 94, 354)]
	[InlineData(10, 3, 95, 342)]
	[InlineData(11, 23, 148, 318)]
	[InlineData(12, 38, 156, 319)]
	[InlineData(13, 40, 164, 320)]
	[InlineData(14, 42, 195, 320)]
	[InlineData(15, 42, 195, 320)]
	[InlineData(16, 16, 244, 28)]
	[InlineData(17, 16, 244, 28)]
	[InlineData(18, 8, 262, 31)]
	[InlineData(19, 16, 267, 33)]
	[InlineData(20, 16, 267, 33)]
	[InlineData(21, 341, 277, 42)]
	public void GlobeTurnsToTheUnlockedCount(int levels, float x, float y, float z)
	{
		// Levels 14 and 15, 16 and 17, and 19 and 20 share a globe angle. One level leaves the
		// globe unrotated.
		var game = new Game("LevelSelection", "unlockLevels", levels.ToString());
		game.Do("wait 0.1");
		Assert.True(Game.Obj("Globe").transform.eulerAngles == Quaternion.Euler(x, y, z).eulerAngles);
	}

	[Fact]
	public void UnlockedLevelLoadsThroughLoadingLockedDoesNothing()
	{
		var game = new Game("LevelSelection", "unlockLevels", "5");
		game.Do("wait 0.1", "click Level6", "wait 0.5");
		// A locked level button does nothing.
		Assert.Equal("LevelSelection", Engine.SceneName);
		string said = game.Do("click Level5", "wait 0.5");
		// An unlocked level loads the Loading scene first, then the level, whose briefing shows ":
		// 5".
		Assert.True(said.IndexOf("[scene] Loading") < said.IndexOf("[scene] Level5"));
		Assert.Equal("Level5", Engine.SceneName);
		Assert.Equal(": 5", Game.Text("Levelno"));
	}

	[Fact]
	public void LevelOneIsUnlockedOnAFreshSave()
	{
		var game = new Game("LevelSelection");
		game.Do("wait 0.1", "click Level2", "click Level1", "wait 0.5");
		Assert.Equal("Level1", Engine.SceneName);
		// On a fresh save only level 1 opens, and it is saved as unlocked.
		Assert.Equal(1, PlayerPrefs.GetInt("unlockLevels"));
	}

	[Fact]
	public void DraggingTheMapMovesTheCameraEscapeBackToTrains()
	{
		var game = new Game("LevelSelection", "unlockLevels", "5");
		game.Do("wait 0.1", "drag Map 0.2 0.5");
		// Dragging the map to x 0.2 moves the camera to -3.84.
		Assert.Equal(-3.84f, Game.Obj("Main Camera").transform.position.x, 2);
		game.Do("key Escape", "wait 0.2");
		Assert.Equal("TrainSelection", Engine.SceneName);
	}

	[Fact]
	public void StoreShowsPricesAsksCoinPacksUnpaidHomeToMenu()
	{
		var game = new Game("Store", "TotalMoney", "100", Sku(2), "$1.99");
		JStore.store = 2;
		// Only Sku(2) has a saved price. Pack 1 without a saved price shows "BUY".
		string said = game.Do("wait 0.1", "click btn1", "click btn2", "click btn3", "click btn4", "click btn5", "click moregames");
		Assert.Equal("BUY", Game.Text("price1"));
		Assert.Equal("$1.99", Game.Text("price2"));
		// The trailing newline makes each match exact, so one SKU cannot match as the prefix of a
		// longer line.
		for (int i = 1; i <= 5; i++) Assert.Contains("purchase asked: " + Sku(i) + "\n", said);
		// The packs are only requested, so the coins stay at 100.
		Assert.Equal(100, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal(new[] { "market://search?q=pub:Example Studio" }, Engine.OpenedUrls);
		game.Do("click home", "wait 0.5");
		Assert.Equal("Menu", Engine.SceneName);
	}
}
