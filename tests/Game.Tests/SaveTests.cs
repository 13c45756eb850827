using UnityEngine;
using Xunit;

public class SaveTests
{
	public SaveTests()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
	}

	[Fact]
	public void DailyVipMarksTheFirstPlayOfANewDay()
	{
		DailyVip vip = new GameObject("DailyVip").AddComponent<DailyVip>();
		Engine.Frame();

		Assert.Same(vip, DailyVip.self);
		Assert.Equal(1, vip.FirstPlayToday);
		vip.FirstPlayToday = 0;
		new GameObject("again").AddComponent<DailyVip>();
		Engine.Frame();
		Assert.Equal(0, vip.FirstPlayToday);
	}

	[Fact]
	public void SavedArraysAndAmountsComeBackAsWritten()
	{
		UITools.setIntArrayInPrefs(new int[] { 7, -3, 0 }, "ints");
		UITools.setStringArrayInPrefs(new string[] { "True", "中路大混战", "", "42" }, "strings");
		ConsumerItem item = new ConsumerItem();
		item.id = "scroll";
		item.Amount = 2;
		ConsumerItem.AddAmountById("scroll", 3);

		Assert.Equal(new int[] { 7, -3, 0, 0 }, UITools.getIntArrayInPrefs("ints", 4));
		Assert.Equal(new string[] { "True", "中路大混战", "", "42", "" }, UITools.getStringArrayInPrefs("strings", 5));
		Assert.True(bool.Parse(UITools.getStringArrayInPrefs("strings", 1)[0]));
		Assert.Equal(5, item.Amount);
		Assert.Equal(5, ConsumerItem.GetAmountById("scroll"));
	}
}
