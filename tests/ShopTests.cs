/*
 * Opens the shop and checks that each of the eight characters is bought only at its price, how a
 * picked slot is highlighted, the first-visit highlight and the review button. Buy1 to Buy8 are
 * called by reflection, so one theory covers every price.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
	static readonly Color picked = new Color (1, 213f / 255, 0.59f, 1);
	static readonly Color other = new Color (253f / 255, 152f / 255, 0, 1);

	static Shop Shop { get { return Find<Shop> ("Coins"); } }

	[Theory]
	[InlineData (1, 200)]
	[InlineData (2, 400)]
	[InlineData (3, 750)]
	[InlineData (4, 1000)]
	[InlineData (5, 1250)]
	[InlineData (6, 1750)]
	[InlineData (7, 2200)]
	[InlineData (8, 2750)]
	public void BuyingTakesThePriceOnlyWhenTheCoinsAreThere (int character, int price)
	{
		Scenes.Shop ();
		// One coin short, nothing is bought: the coins and the Buy key are unchanged, the "buy"
		// clip plays and no ad shows.
		PlayerPrefs.SetInt ("Coins", price - 1);
		typeof (Shop).GetMethod ("Buy" + character).Invoke (Shop, null);
		Assert.Equal (price - 1, PlayerPrefs.GetInt ("Coins"));
		Assert.False (PlayerPrefs.HasKey ("Buy" + character));
		Assert.Equal ("buy", Find<AudioSource> ("Coins").lastPlayed.name);
		Assert.Equal (0, Advertisement.shown);

		// With 5 coins spare, the price is taken and leaves "5", the Buy key is set, "cash" plays
		// and one ad shows.
		PlayerPrefs.SetInt ("Coins", price + 5);
		typeof (Shop).GetMethod ("Buy" + character).Invoke (Shop, null);
		Frame ();
		Assert.Equal ("5", Find<Text> ("Coins").text);
		Assert.Equal (1, PlayerPrefs.GetInt ("Buy" + character));
		Assert.Equal ("cash", Find<AudioSource> ("Coins").lastPlayed.name);
		Assert.Equal (1, Advertisement.shown);
	}

	[Fact]
	public void PickingACharacterHighlightsItsSlot ()
	{
		Scenes.Shop ();
		Frame ();
		// CH1 starts highlighted; picking 7 saves it in CH and repaints every slot.
		Assert.Equal (picked, Find<Image> ("CH1").color);
		Shop.CH7 ();
		Frame ();
		Assert.Equal (7, PlayerPrefs.GetInt ("CH"));
		Assert.Equal (picked, Find<Image> ("CH7").color);
		Assert.Equal (other, Find<Image> ("CH1").color);
		Assert.Equal (other, Find<Image> ("CH10").color);
	}

	[Fact]
	public void FirstSlotIsHighlightedOnlyOnTheFirstVisit ()
	{
		// A stored OneTime of 25 leaves CH1 plain white.
		PlayerPrefs.SetInt ("OneTime", 25);
		Scenes.Shop ();
		Frame ();
		Assert.Equal (Color.white, Find<Image> ("CH1").color);
	}

	[Fact]
	public void ReviewOpensTheStorePage ()
	{
		Scenes.Shop ();
		Shop.ReviewButton ();
		// Reviewing stores reviewed as 1 and opens the store page.
		Assert.Equal (1, PlayerPrefs.GetInt ("reviewed"));
		Assert.StartsWith ("https://play.google.com/store/apps/details?id=", Application.openedURL);
	}
}
