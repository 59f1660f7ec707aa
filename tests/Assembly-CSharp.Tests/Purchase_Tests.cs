using UnityEngine;
using Xunit;

// Job 7: the unlock purchase, from the garage's lock through the panel to the store stand-in.
public class Purchase_Tests : Garage_Scene
{
	// Taps the lock, then a panel button; the store answers in the frame after the request.
	void Ask_Store(GameObject button)
	{
		Tap(Lock_Collider, Cam);
		Assert.True(Panel.activeSelf);
		Assert.False(Tips.activeSelf);
		Tap(button, Cam);
		Assert.True(Please_Wait.activeSelf);
		Host.Frame();
		Assert.False(Panel.activeSelf);
		Assert.False(Please_Wait.activeSelf);
		Assert.True(Tips.activeSelf);
		Host.Run(1);
	}

	[Theory]
	[InlineData(false, "Purchase full_unlock")]
	[InlineData(true, "Restore full_unlock")]
	public void The_Lock_Opens_The_Panel_Unpaid_Keeps_Bikes_Locked_And_Paid_Unlocks_Them(bool restore, string request)
	{
		Build();
		GameObject button = restore ? Button_Restore : Button_Purchase;
		Assert.False(Panel.activeSelf);
		Swap("Button_Left");
		Assert_Shown(10, true);

		Ask_Store(button);
		Assert.Equal(new[] { request }, Store.Requests.ToArray());
		Assert_Shown(10, true);

		Store.Answer_Paid();
		Ask_Store(button);
		Assert_Shown(10, false);
		Swap("Button_Left");
		Assert_Shown(9, false);
		Assert.Empty(Host.Errors);
	}
}
