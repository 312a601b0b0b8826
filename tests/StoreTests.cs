/*
 * Exercises the Payment scene: its tabs, the purchase calls made by its pack buttons, and
 * gift-code redemption. loadPaymentMenu opens the scene on the caller's tab; tab clicks swap
 * panels and disable the active tab's button, and Escape or back returns to Shop. Packs are
 * checked by the onPurchase IDs they log. Gift codes come from a temp file set in
 * GiftCodeServer.codesFile and are typed through GUI input, with results read from the log,
 * GUI.shown and a temp prefs file.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using com.dev.util.giftcode;
using Xunit;

// The Payment scene's tabs, packs and gift codes.
public class StoreTests
{
	[Fact]
	public void TheStoreOpensOnTheCallersTabAndSwitchesTabs()
	{
		Play.fresh();
		// One frame after loadPaymentMenu is needed before the PaymentMenu can be found.
		PaymentMenu.loadPaymentMenu(PaymentMenu.PAYMENT_TYPE.FUEL);
		Engine.frame(Play.FRAME);
		PaymentMenu pm = Play.find<PaymentMenu>();
		Assert.Equal("Payment", Application.loadedLevelName);
		Assert.True(pm.fuel.activeSelf);
		Assert.False(pm.gold.activeSelf);
		Assert.Equal(UIButtonColor.State.Disabled, pm.buyFuelButton.state);
		Play.click<PaymentMenu>("chooseBuyZombiePanel");
		Assert.True(pm.zombie.activeSelf);
		Assert.False(pm.fuel.activeSelf);
		Assert.Equal(UIButtonColor.State.Disabled, pm.buyZombieButton.state);
		Assert.Equal(UIButtonColor.State.Normal, pm.buyFuelButton.state);
		// The gift-code tab shows the GiftCodeManager instead of a panel, and switching away hides
		// it.
		Play.click<PaymentMenu>("chooseGiftCodePanel");
		Assert.True(GiftCodeManager.IsVisible);
		Assert.False(pm.zombie.activeSelf);
		Assert.Equal(UIButtonColor.State.Disabled, pm.giftcode.state);
		Play.click<PaymentMenu>("chooseBuyGoldPanel");
		Assert.False(GiftCodeManager.IsVisible);
		Assert.True(pm.gold.activeSelf);
		Assert.Equal(UIButtonColor.State.Disabled, pm.buyGoldButton.state);

		// Escape here needs two frames before the Shop is loaded.
		Input.keyUp = KeyCode.Escape;
		Play.wait(2 * Play.FRAME);
		Assert.Equal("Shop", Application.loadedLevelName);
		Play.load("Payment");
		Play.click<PaymentMenu>("loadFreeScene");
		Assert.Equal("FreeCoin", Application.loadedLevelName);
		Play.load("Payment");
		Play.click<PaymentMenu>("back");
		Assert.Equal("Shop", Application.loadedLevelName);
	}

	[Fact]
	public void PacksGoToBillingAndTheStandInNeverPays()
	{
		UserProfile p = Play.fresh();
		Play.load("Payment");
		string[] packs = { "buyGold_1", "buyGold_2", "buyGold_3", "buyGold_4", "buyZombie_1", "buyZombie_2", "buyZombie_3", "buyZombie_4", "buyFuel" };
		string log = Play.log(delegate
		{
			foreach (string pack in packs)
				Play.click<PaymentMenu>(pack);
		});
		// Captures the product name after the package prefix; one match per click, in click order,
		// so ids[7] belongs to the eighth pack.
		MatchCollection ids = Regex.Matches(log, @"SDK\.onPurchase\(com\.gp_roaddeathmotoracing_a1\.(\w+)\)");
		Assert.Equal(packs.Length, ids.Count);
		Assert.Equal("coin_pack_1", ids[0].Groups[1].Value);
		Assert.Equal("zombie_pack_4", ids[7].Groups[1].Value);
		Assert.Equal("fuel_refill", ids[8].Groups[1].Value);
		// Clicking a pack only requests the purchase: coins and zombies stay 0 and fuel reads 10.
		Assert.Equal(0, p.coin + p.zombie);
		Assert.Equal(10, (int)p.fuel);
	}

	[Fact]
	public void AListedCodeGrantsByItsOpcodeOnceAndIsSaved()
	{
		string codes = Path.GetTempFileName();
		string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName());
		// Each line is a code and an opcode: 1 grants 8000 coins, 6 grants 18000 zombies, 8 fills
		// fuel to 10, and 9 is only logged.
		File.WriteAllText(codes, "GOLD 1\nHEADS 6\nTANK 8\nODD 9\n");
		GiftCodeServer.codesFile = codes;
		UserProfile p = Play.fresh();
		// Prefs go to a temp file so the saved coin key can be checked on disk.
		PlayerPrefs.open(prefs);
		p.fuel.setValue(3);
		PaymentMenu.loadPaymentMenu(PaymentMenu.PAYMENT_TYPE.GIFT_CODE);
		Engine.frame(Play.FRAME);

		redeem("GOLD");
		Assert.Equal(8000, (int)p.coin);
		Assert.Contains("You have received 8000 coins", GUI.shown);
		Assert.Contains("\"coin\"", File.ReadAllText(prefs));
		redeem("HEADS");
		Assert.Equal(18000, (int)p.zombie);
		redeem("TANK");
		Assert.Equal(10, (int)p.fuel);
		string odd = redeem("ODD");
		Assert.Contains("opCode 9", odd);
		Assert.DoesNotContain("Error", odd);

		// Reusing TANK is refused with error 1, and no balance changes.
		p.fuel.setValue(3);
		Assert.Contains("Error 1: invalid or already used gift code", redeem("TANK"));
		Assert.Equal(3, (int)p.fuel);
		Assert.Equal(8000, (int)p.coin);
		Assert.Equal(18000, (int)p.zombie);
		File.Delete(codes);
		File.Delete(prefs);
	}

	/// <summary>
	/// Types the code on one frame, presses Submit on the next, and returns everything logged in
	/// between.
	/// </summary>
	static string redeem(string code)
	{
		return Play.log(delegate
		{
			GUI.typed = code;
			Engine.frame(Play.FRAME);
			GUI.pressed = "Submit";
			Engine.frame(Play.FRAME);
		});
	}
}
