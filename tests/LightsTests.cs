/*
 * Checks the bus's indicator, light and horn controls in a career level that starts with its
 * objective dialog already dismissed by the constructor. Blink advances time with wait commands
 * and samples whether an object is active at fixed points of a blink period. The tests compare
 * those samples with expected on-off patterns and check whether the indicator and horn sounds are
 * enabled.
 */
using UnityEngine;
using Xunit;

public class LightsTests : Play
{
	public LightsTests ()
	{
		StartLevel ("CareerMode");
		Do ("click ObjectiveDialogScript OkButtonClicked");
	}

	/// <summary>
	/// Whether the object is on at a quarter, three quarters and five quarters of a blink of that
	/// period after now.
	/// </summary>
	static bool[] Blink (string name, float period)
	{
		bool[] seen = new bool[3];
		for (int i = 0; i < 3; i++) {
			// The first wait is a quarter period and each later one a half, so the samples fall at
			// 0.25, 0.75 and 1.25 periods; for 0.7 the waits are 0.175, 0.35 and 0.35. Invariant
			// culture keeps the decimal point a dot in the command text.
			Do ("wait " + (i == 0 ? period / 4 : period / 2).ToString (System.Globalization.CultureInfo.InvariantCulture));
			seen [i] = Find (name).activeSelf;
		}
		return seen;
	}

	[Fact]
	public void IndicatorsBlinkWithSoundStopOnSecondPressLightAndHorn ()
	{
		Do ("click IndicatorScript LeftIndicatorButtonclicked");
		Assert.Equal (new[] { false, true, false }, Blink ("LeftIndi", 1));
		Assert.True (Get<AudioSource> ("IndicatorSound").enabled);

		Do ("click IndicatorScript LeftIndicatorButtonclicked");
		// A second click on the same button turns the indicator off, so no sample shows it lit and
		// its sound is disabled.
		Assert.Equal (new[] { false, false, false }, Blink ("LeftIndi", 1));
		Assert.False (Get<AudioSource> ("IndicatorSound").enabled);

		Do ("click IndicatorScript CenterIndicatorButtonclicked");
		Assert.Equal (new[] { false, true, false }, Blink ("LeftIndi", 1));
		// With the centre button both sides blink together, so the right light matches the left at
		// the last sample.
		Assert.True (Find ("RightIndi").activeSelf == Find ("LeftIndi").activeSelf);
		Assert.True (Get<AudioSource> ("IndicatorSound").enabled);

		// Two more presses turn the spotlight off and a third turns it on again.
		Do ("click IndicatorScript LightButtonClicked", "click IndicatorScript LightButtonClicked");
		Assert.False (Find ("SpotLight").activeSelf);
		Do ("click IndicatorScript LightButtonClicked");
		Assert.True (Find ("SpotLight").activeSelf);

		Do ("click IndicatorScript hornButtonDown");
		Assert.True (Get<AudioSource> ("HornSound").enabled);
		Do ("click IndicatorScript hornButtonUp");
		Assert.False (Get<AudioSource> ("HornSound").enabled);
	}

	[Fact]
	public void LeftThenRightIndicatorLeavesOnlyRightBlinking ()
	{
		Do ("click IndicatorScript LeftIndicatorButtonclicked", "click IndicatorScript RightIndicatorButtonclicked");

		Assert.Equal (new[] { false, true, false }, Blink ("RightIndi", 1));
		Assert.False (Find ("LeftIndi").activeSelf);
		Do ("wait 0.5");
		Assert.False (Find ("LeftIndi").activeSelf);
		Assert.True (Find ("RightIndi").activeSelf);
	}

	[Fact]
	public void BusLightsBlinkLeftFromStartThenRightAndHazardAndHorn ()
	{
		// The left bus light blinks without any click, and starts lit at the first quarter.
		Assert.Equal (new[] { true, false, true }, Blink ("LeftLight", 0.7f));

		Do ("click LeftIndicator rightindicatoron");
		Assert.False (Find ("LeftLight").activeSelf);
		Assert.Equal (new[] { true, false, true }, Blink ("RightLight", 0.7f));
		Assert.False (Find ("LeftLight").activeSelf);

		Do ("click LeftIndicator StopIndicator");
		Assert.Equal (new[] { true, false, true }, Blink ("LeftLight", 0.7f));
		// While the left light blinks again, the right light stays on rather than off.
		Assert.True (Find ("RightLight").activeSelf);

		// Of left, right, left, the last choice wins: only the left light blinks and the right
		// stays off.
		Do ("click LeftIndicator leftindicatoron", "click LeftIndicator rightindicatoron", "click LeftIndicator leftindicatoron");
		Assert.Equal (new[] { true, false, true }, Blink ("LeftLight", 0.7f));
		Assert.False (Find ("RightLight").activeSelf);

		Do ("click LeftIndicator hornButtonDown");
		Assert.True (Get<AudioSource> ("HornSound").enabled);
		Do ("click LeftIndicator hornButtonUp");
		Assert.False (Get<AudioSource> ("HornSound").enabled);
	}
}
