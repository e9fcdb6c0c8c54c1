/*
 * Checks the item store, the gun store and the coin store. It covers the prices shown, the
 * confirmation and not-enough-coins popups, what a purchase adds and takes away, and that the
 * result is saved. Coins start at 10 unless a test saves another amount, and paid purchases need
 * PayPurchasesInTest(true).
 */
using UnityEngine;
using Xunit;

public class StoreTests : HostTest
{
	[Fact]
	public void ItemStoreSellsAPackForItsPriceAndSavesIt()
	{
		// Started with nothing saved, the starting values stand.
		Engine.LoadScene("Store");
		Run("wait 0.02");
		// Opened directly, the store still shows the starting 5 of each item and 10 coins.
		Assert.Equal("5 5 10", Text("playerHealthPackCountText") + " " + Text("playerAirStrikeCountText") + " " + Player.coins);
		Assert.True(Game.levelsUnlocked == 1 && Game.isMusic && Game.isSound);
		StartGame();
		Run("click StoreButton");
		// A health pack costs 5 coins and adds 2 kits, so one purchase takes the kits from 5 to 7
		// and the coins from 10 to 5.
		Assert.Equal("5 x 2 5", Text("healthPackPriceText") + " " + Text("healthPackBuyQunatityText") + " " + Text("playerHealthPackCountText"));
		Assert.False(Active("AirStrikePanel"));
		Run("click Buy_HealthKitButton");
		Assert.True(Active("HealthKitConfirmationPopup"));
		Run("click YesButton", "wait 0.02");
		Assert.False(Active("HealthKitConfirmationPopup"));
		Assert.Equal("7", Text("playerHealthPackCountText"));
		// Answering No closes the air strike confirmation and leaves the count at 5.
		Run("click AirStrikeButton_StoreMenu", "click Buy_AirStrikeButton", "click NoButton");
		Assert.True(Active("AirStrikePanel") && !Active("AirStrikeConfirmationPopup"));
		Assert.Equal("5", Text("playerAirStrikeCountText"));
		Restart();
		Assert.Equal(5f, PlayerPrefs.GetFloat(Constants.PLAYER_PREF_COINS));
		Assert.Equal(7, PlayerPrefs.GetInt(Constants.PLAYER_PREF_HELTH_KIT_COUNT));
		Run("click GunsButton_StoreMenu");
		Assert.Equal("StoreGuns", Engine.SceneName);
		Run("key escape", "click BackButton");
		Assert.Equal("MainMenu", Engine.SceneName);
	}

	[Fact]
	public void TooFewCoinsOfferToBuyCoinsInBothStores()
	{
		// 4 coins are fewer than the 5 a health pack costs, so the store offers more coins instead
		// of a confirmation.
		Saved(Constants.PLAYER_PREF_COINS, 4f);
		StartGame();
		Run("click StoreButton", "click Buy_HealthKitButton");
		Assert.True(Active("NotEnoughCoinsPopup") && !Active("HealthKitConfirmationPopup"));
		Run("click BuyMoreCoins_NoButton");
		Assert.False(Active("NotEnoughCoinsPopup"));
		Run("click Buy_HealthKitButton", "click BuyMoreCoins_YesButton");
		Assert.Equal("BuyCoinsScene", Engine.SceneName);
		Assert.Equal(4f, Player.coins);
		// The gun store makes the same offer for Gun3. The gun is hidden while the popup shows and
		// returns when it closes, and it stays locked.
		Run("click BackButton", "click GunsButton_StoreMenu", "click Gun3", "click BuyButton");
		Assert.True(Active("NotEnoughCoinsPopup") && !Active("ConfirmationPopup") && !Active("gun3"));
		Run("click BuyMoreCoins_NoButton");
		Assert.True(Active("gun3") && !Active("NotEnoughCoinsPopup"));
		Run("click BuyButton", "click BuyMoreCoins_YesButton");
		Assert.Equal("BuyCoinsScene", Engine.SceneName);
		Assert.True(MainGame.Instance.GunsDictionary[GunType.Gun3].IsLocked);
	}

	[Fact]
	public void GunStoreShowsStatsAndUnlocksABoughtGun()
	{
		Saved(Constants.PLAYER_PREF_COINS, 1600f);
		StartGame();
		Run("click StoreButton", "click GunsButton_StoreMenu");
		// Gun1 shows a clip of 8, 50% damage and a price of 200; it is owned, so there is no buy
		// button.
		Assert.Equal("8 50% 200", Text("clipSize") + " " + Text("damage") + " " + Text("priceText"));
		Assert.True(!Active("BuyButton") && Active("gun2_lock") && Active("gun1"));
		Run("click Gun2");
		Assert.True(Active("BuyButton") && Active("gun2") && !Active("gun1"));
		Assert.Equal("1500", Text("priceText"));
		Run("click BuyButton");
		Assert.True(Active("ConfirmationPopup") && !Active("gun2"));
		// Buying Gun2 at 1500 from 1600 leaves 100 coins and saves Gun2 as unlocked.
		Run("click YesButton");
		Assert.True(!Active("ConfirmationPopup") && Active("gun2") && !Active("gun2_lock") && !Active("BuyButton"));
		Assert.False(MainGame.Instance.GunsDictionary[GunType.Gun2].IsLocked);
		Restart();
		Assert.Equal(100f, PlayerPrefs.GetFloat(Constants.PLAYER_PREF_COINS));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.PLAYER_PREF_GUN2_UNLOCKED));
		Run("click BackButton");
		Assert.Equal("Store", Engine.SceneName);
	}

	[Fact]
	public void BuyCoinsShowsPacksAndAddsCoinsOnlyWhenPaid()
	{
		StartGame();
		Engine.LoadScene("BuyCoinsScene");
		Run("wait 0.02");
		// The three packs add 50, 150 and 200 coins.
		Assert.Equal("x50 x150 x200 0.99 1.5 2.5", string.Join(" ", Text("coins1Text"), Text("coins2Text"), Text("coins3Text"),
			Text("priceCoins1Text"), Text("priceCoins2Text"), Text("priceCoins3Text")));
		// An unpaid pack adds nothing; a paid one adds its coins (10 + 150 = 160) and is consumed.
		Run("click coins1");
		Assert.Contains("coins1 not paid", Output);
		Assert.Equal(10f, Player.coins);
		StoreScript.PayPurchasesInTest(true);
		Run("click coins2");
		Assert.Equal(160f, Player.coins);
		Assert.Contains("consume com.examplestudio.citycop.snipershooter.coins2", Output);
		Restart();
		Assert.Equal(160f, PlayerPrefs.GetFloat(Constants.PLAYER_PREF_COINS));
		Run("key escape");
		Assert.Equal("Store", Engine.SceneName);
	}

	[Fact]
	public void AClickBesideTheButtonsOrOnNothingDoesNothing()
	{
		StartGame();
		// A click on a text that is not a button, and one on a name that nothing has, both leave
		// the store as it was; the missing name is reported in the output without an exception.
		Run("click StoreButton", "click healthPackPriceText", "click NoSuchButton");
		Assert.Equal("Store", Engine.SceneName);
		Assert.False(Active("HealthKitConfirmationPopup") || Active("NotEnoughCoinsPopup"));
		Assert.Contains("nothing active is named or tagged NoSuchButton", Output);
		Assert.DoesNotContain("exception", Output);
	}
}
