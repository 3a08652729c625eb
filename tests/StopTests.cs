/*
 * Follows the bus through a pick-up stop and a drop-off stop in a career level that starts with
 * its objective dialog dismissed. Entering a stop's trigger freezes the bus, opens its doors and
 * switches cameras. Passengers then walk to their end trigger. Once the third passenger arrives,
 * the bus is released and the next stop is shown. The tests also cover the level timer, how long
 * stop objects remain in Engine.objects, and triggers that must ignore other objects or a second
 * arrival.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StopTests : Play
{
	public StopTests ()
	{
		StartLevel ("CareerMode");
		Do ("click ObjectiveDialogScript OkButtonClicked");
	}

	[Fact]
	public void PickUpHoldsBusOpensDoorsSeatsPassengersThenDrivesOn ()
	{
		// Known positions show how the bus is snapped: it takes the stop's x and z and keeps its
		// own height, giving (5, 1, 7).
		Find ("PickUp1").transform.position = new Vector3 (5, 0, 7);
		Find ("Bus").transform.position = new Vector3 (0, 1, 0);
		Do ("wait 1");
		// The clock text stays null until the passengers are seated.
		Assert.Null (Get<Text> ("Time").text);

		Do ("enter PickUp1 Bus");
		Assert.Equal (new Vector3 (5, 1, 7), Find ("Bus").transform.position);
		Assert.True (Get<Rigidbody> ("Bus").isKinematic);
		Assert.Equal ("bus1DoorOpen", Get<Animator> ("Body").runtimeAnimatorController.name);
		Assert.True (Find ("ParkingCamera").activeSelf);
		Assert.False (Find ("MainCamera").activeSelf);
		Assert.False (Find ("Marker").activeSelf);
		Assert.True (Get<SWS.splineMove> ("Passenger3").enabled);
		Assert.True (Get<Animator> ("Passenger3").GetBool ("walk"));

		// Each passenger who reaches the end point fills one seat and disappears, so one arrival
		// shows only Seat1.
		Do ("enter PassengerEndPosition Passenger1");
		Assert.True (Find ("Seat1").activeSelf);
		Assert.False (Find ("Seat2").activeSelf);
		Assert.False (Find ("Passenger1").activeSelf);
		Do ("enter PassengerEndPosition Passenger2", "enter PassengerEndPosition Passenger3");

		Assert.False (Get<Rigidbody> ("Bus").isKinematic);
		Assert.Equal ("bus1Door1", Get<Animator> ("Body").runtimeAnimatorController.name);
		Assert.True (Find ("MainCamera").activeSelf);
		Assert.True (Find ("Timebar").activeSelf);
		Assert.True (Find ("DropOff1").activeSelf);
		Assert.Same (Find ("FinalPath").transform, Object.FindObjectOfType<SmoothLookAt> ().target);
		Do ("wait 1");
		// One second after seating, the clock shows minutes and seconds separated by a spaced
		// colon.
		Assert.Equal ("1 : 29", Get<Text> ("Time").text);
		// The stop still exists one second after departure but is gone one second later, along
		// with the body animator.
		Assert.Contains (Find ("PickUp1"), Engine.objects);

		Do ("wait 1");
		Assert.DoesNotContain (Engine.objects, o => o.name == "PickUp1");
		Assert.False (Get<Animator> ("Body").enabled);
	}

	[Fact]
	public void DropOffOpensDoorsLetsPassengersOffAndLeadsOnRefillingTime ()
	{
		Do ("enter PickUp1 Bus");
		Passengers ("PassengerEndPosition");
		// Five seconds of driving make currentTime drop below LevelTime, so the refill can be
		// checked later.
		Do ("wait 5");
		GameplayScript gameplay = Object.FindObjectOfType<GameplayScript> ();
		Assert.True (gameplay.currentTime < gameplay.LevelTime);

		Do ("enter DropOff1 Bus");
		Assert.True (Get<Rigidbody> ("Bus").isKinematic);
		Assert.Equal ("bus1DoorOpen", Get<Animator> ("Body").runtimeAnimatorController.name);
		Assert.True (Find ("ParkingCamera").activeSelf);
		// Arriving at the drop-off also stops the timer.
		Assert.False (GameplayScript.istimestart);
		// The characters stay hidden until 1.5 seconds after arrival: still hidden at 1.4, shown
		// at 1.5.
		Do ("wait 1.4");
		Assert.False (Find ("Characters").activeInHierarchy);
		Do ("wait 0.1");
		Assert.True (Find ("Characters").activeInHierarchy);
		Assert.True (Get<SWS.splineMove> ("Passenger1").enabled);

		Passengers ("PassengerEndPositionFinalPosition");
		Assert.False (Get<Rigidbody> ("Bus").isKinematic);
		Assert.Equal ("bus1Door1", Get<Animator> ("Body").runtimeAnimatorController.name);
		Assert.True (Find ("PickUp2").activeSelf);
		// Once all three are off, the time is refilled to LevelTime and the timebar is hidden. The
		// complete dialog waits for the last pair of stops.
		Assert.Equal (gameplay.LevelTime, gameplay.currentTime);
		Assert.False (Find ("Timebar").activeSelf);
		Assert.False (Find ("GameCompleteDialog").activeSelf);

		Do ("wait 2");
		Assert.DoesNotContain (Engine.objects, o => o.name == "DropOff1");
	}

	[Fact]
	public void StopsIgnoreOthersAndDoNotStartAgainAfterParking ()
	{
		// Triggers entered by anything other than the bus or a passenger change nothing.
		Do ("enter PickUp1 Ground", "enter PassengerEndPosition Ground", "wait 0.1");
		Assert.False (Find ("ParkingCamera").activeSelf);
		Assert.False (Get<SWS.splineMove> ("Passenger1").enabled);
		Assert.False (Find ("Seat1").activeSelf);

		Do ("enter PickUp1 Bus");
		Passengers ("PassengerEndPosition");
		// Leaving and re-entering a stop already served does not freeze the bus or bring back the
		// parking camera.
		Do ("exit PickUp1 Bus", "enter PickUp1 Bus", "wait 0.1");
		Assert.False (Get<Rigidbody> ("Bus").isKinematic);
		Assert.False (Find ("ParkingCamera").activeSelf);
	}
}
