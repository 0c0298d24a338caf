/*
 * Drives the gameplay scene through the shared harness. Each fact enters a level with Play, sends
 * touches, clicks and timed waits as text commands, then checks which named objects are active and
 * what components, stored prefs and analytics hold. Waits add up across consecutive Do calls, so
 * every timing is counted from the last triggering command. Starting state, such as level locks or
 * Constants.coinsEarned, is set before Play.
 */
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{
	[Fact]
	public void LevelTenBuildsTheTenthLevelAndReplayBuildsItAgain ()
	{
		Play (10);
		Assert.True (Active ("Level10(Clone)"));
		Catch ();
		// After level ten the completion screen has no active Next button; replay then rebuilds
		// the same level prefab and closes the screen.
		Assert.False (Active ("NextButton"));
		Do ("click LevelComplete ReplayButtonEvent\nwait 0.1");
		Assert.True (Active ("Level10(Clone)"));
		Assert.False (Active ("LevelComplete"));
	}

	[Fact]
	public void AStoredLevelAboveTenGoesBackToLevelOne ()
	{
		// Eleven is out of range, so loading resets both the built prefab and the stored current
		// level to one.
		PrefsManager.SetCurrentLevel (11);
		Do ("click LevelSelection LoadGamePlay\nwait 0.1");
		Assert.True (Active ("Level1(Clone)"));
		Assert.Equal (1, PrefsManager.GetCurrentLevel ());
	}

	[Fact]
	public void TheArrowPointsAtTheThief ()
	{
		Play (1);
		Assert.True (Active ("ArrowModel"));
		Assert.False (Active ("ProofArrowModel"));
		AssertPointsAt ("Arrow", "Thief");
	}

	[Fact]
	public void OnLevelThreeTheProofArrowPointsAtTheBagFirst ()
	{
		Play (3);
		Assert.True (Active ("ProofArrowModel"));
		Assert.False (Active ("ArrowModel"));
		AssertPointsAt ("ProofArrow", "Bag");
	}

	static void AssertPointsAt (string arrow, string target)
	{
		Transform from = GameObject.Find (arrow).transform;
		Vector3 to = GameObject.Find (target).transform.position - from.position, facing = from.forward;
		// forward is a unit vector, so the dot product over the target distance is the cosine of
		// the angle between them. At three decimals it must round to 1.000, which needs the angle
		// below about 1.8 degrees: cos 2.5° ≈ 0.99905 rounds to 0.999 and fails.
		Assert.Equal (1, (facing.x * to.x + facing.y * to.y + facing.z * to.z) / to.magnitude, 3);
	}

	[Fact]
	public void SniffingAtTheSecretBagRemovesItAndTurnsThePointerToTheThief ()
	{
		Play (3);
		// Touching the bag alone leaves it in place; only the sniff event removes it and swaps the
		// proof arrow for the thief arrow.
		Do ("touch Bag Player\nwait 0.5");
		Assert.True (Active ("Bag"));
		Do ("click GameManager OnSniffEvent\nwait 0.5");
		Assert.False (Active ("Bag"));
		Assert.True (Active ("ArrowModel"));
		Assert.False (Active ("ProofArrowModel"));
	}

	[Fact]
	public void CatchingTheThiefBringsThePoliceManAndLevelCompleteFiveSecondsLater ()
	{
		Play (1);
		Do ("touch Player Thief\nwait 1");
		Assert.False (Active ("PoliceMan"));
		// Counted from the attack: at 0.2 s the police man is out and the thief's agent is off, at
		// 1.2 s its animator is off, at 4.7 s there is still no completion screen and at 5.2 s
		// there is.
		Do ("click GameManager OnAttackEvent\nwait 0.2");
		Assert.True (Active ("PoliceMan"));
		Assert.False (Get<NavMeshAgent> ("Thief").enabled);
		Do ("wait 1");
		Assert.False (Get<Animator> ("ThiefModel").enabled);
		Do ("wait 3.5");
		Assert.False (Active ("LevelComplete"));
		Do ("wait 0.5");
		Assert.True (Active ("LevelComplete"));
	}

	[Fact]
	public void LevelCompletePaysUnlocksTheNextLevelAndNextPlaysItAfresh ()
	{
		// With levels unlocked up to two, completing level two pays 200 and raises the lock to
		// three; the closing touch without an attack event must not complete the fresh level
		// three.
		PrefsManager.SetLevelLocking (2);
		Play (2);
		Catch ();
		Assert.Equal ("Reward : 200", Get<Text> ("Reward").text);
		Assert.Equal (200, PrefsManager.GetCoinsValue ());
		Assert.Equal (3, PrefsManager.GetLevelLocking ());
		Do ("click LevelComplete NextButtonEvent\nwait 2.5");
		Assert.True (Active ("Level3(Clone)"));
		Do ("touch Player Thief\nwait 6");
		Assert.False (Active ("LevelComplete"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelPaysButUnlocksNothing ()
	{
		// Level one pays 100; the lock is already above the played level, so it stays at three.
		PrefsManager.SetLevelLocking (3);
		Play (1);
		Catch ();
		Assert.Equal (100, PrefsManager.GetCoinsValue ());
		Assert.Equal (3, PrefsManager.GetLevelLocking ());
	}

	[Fact]
	public void ADeadThiefLeavesItsEffectCountsForTheObjectiveAndIsRemoved ()
	{
		Play (1);
		Assert.Contains ("Demage Called", Do ("touch Thief Bullet"));
		DamageManager thief = Get<DamageManager> ("Thief");
		Do ("click Thief ApplyDamage 100");
		// Unity's bool conversion of a destroyed component is false, so this checks that the thief
		// was destroyed; completion follows at once, with no wait.
		Assert.False (thief);
		Assert.True (Active ("Blood(Clone)"));
		Assert.True (Get<TweenScale> ("ChangeToDrive").enabled && Active ("DriveHint") && Active ("DriveHand"));
		Assert.True (Active ("LevelComplete"));
	}

	[Fact]
	public void AThiefThatCannotBeDestroyedIsOnlyDeactivatedLosesItsMarkerAndDiesOnce ()
	{
		Play (1);
		DamageManager thief = Get<DamageManager> ("Thief");
		thief.CanDestroy = false;
		thief.ApplyDamage (100);
		// The second hit must not add a second blood effect; Assert.Single counts Blood(Clone)
		// among all hosted objects.
		thief.ApplyDamage (100);
		Do ("wait 0.1");
		Assert.True (thief && !thief.gameObject.activeSelf);
		Assert.Null (thief.GetComponent<bl_MiniMapItem> ());
		Assert.Single (Host.Objects, o => o.name == "Blood(Clone)");
	}

	[Fact]
	public void TheHealthBarFallsAndADeadPlayerSwitchesToDriveAndFailsTheLevel ()
	{
		Play (1);
		Do ("click Player ApplyDamage 30");
		// 30 damage leaves a 0.7 fill, so the bar shows remaining health out of 100; the further
		// 70 kills the player, and the fail screen appears between 2.4 and 2.6 s later.
		Assert.Equal (0.7, Get<Image> ("HealthBar").fillAmount, 3);
		Do ("click Player ApplyDamage 70");
		Assert.True (Player_Controller_Manger.instance.isDrivemood && Active ("Vehicle"));
		Assert.False (Active ("Player") || Active ("Controls"));
		Do ("wait 2.4");
		Assert.False (Active ("LevelFail"));
		Do ("wait 0.2");
		Assert.True (Active ("LevelFail"));
	}

	[Fact]
	public void RespawnPutsThePlayerBackWhereTheLevelStarted ()
	{
		Play (1);
		Vector3 start = GameObject.Find ("Player").transform.position;
		GameObject.Find ("Player").transform.position = new Vector3 (30, 0, 30);
		Do ("click GameManager RespawnPlayer");
		Assert.Equal (start, GameObject.Find ("Player").transform.position);
	}

	[Fact]
	public void APlayerAlreadyDrivingStaysInTheVehicleWhenItDies ()
	{
		Play (1);
		Player_Controller_Manger.instance.isDrivemood = true;
		Do ("click Player ApplyDamage 100");
		Assert.True (Active ("Player"));
		Assert.False (Active ("Vehicle") || Active ("Controls"));
	}

	[Fact]
	public void WalkingForwardSwapsTheJoystickTutorialForTheSniffTutorialOnce ()
	{
		Play (1);
		Do ("touch TutorialTrigger Player");
		Assert.False (Active ("JoystickTutorial"));
		Assert.True (Active ("SniffTutorial"));
		// A second touch of the same trigger prints that it can't be touched, so the swap happens
		// once.
		Assert.Contains ("can't touch", Do ("touch TutorialTrigger Player"));
	}

	[Fact]
	public void TheIntroRunsTheCameraPointsAndHidesTheHudForSixSeconds ()
	{
		Play (1);
		Assert.False (Active ("HUD") || Active ("Loading"));
		Do ("touch CamPoint1 CinematicCam");
		Assert.Equal (GameObject.Find ("CamPoint2").transform.position, Get<NavMeshAgent> ("CinematicCam").destination);
		Do ("touch CamPoint3 CinematicCam");
		Assert.False (Active ("CinematicCam"));
		Do ("wait 4");
		Assert.True (Active ("HUD"));
		Assert.False (Active ("SecondaryCamera"));
	}

	[Fact]
	public void EachWaypointSendsTheThiefOnToTheNext ()
	{
		Play (1);
		Do ("touch Waypoint2 Thief");
		// With two waypoints the thief goes back and forth: reaching either one targets the other.
		Assert.Equal (GameObject.Find ("Waypoint1").transform.position, Get<NavMeshAgent> ("Thief").destination);
		Do ("touch Waypoint1 Thief");
		Assert.Equal (GameObject.Find ("Waypoint2").transform.position, Get<NavMeshAgent> ("Thief").destination);
	}

	[Fact]
	public void TheShopDogSpinsTheGangFreezesAndThePlayerAnimationIsSet ()
	{
		Do ("click DogSelection RedirectToDogSelection\nwait 0.5");
		Assert.Equal (1, GameObject.Find ("Dog0").transform.forward.x, 1);
		Play (1);
		Assert.True (Get<Animator> ("Gang").enabled);
		Do ("wait 1\nclick Player PlayAnimation 4");
		Assert.False (Get<Animator> ("Gang").enabled);
		Assert.Equal (4, Get<Animator> ("Player").GetInteger ("param"));
	}

	[Fact]
	public void AProgressionEventCarriesItsPrizeAndGameplayClearsTheCoinsEarned ()
	{
		Constants.coinsEarned = 50;
		Play (1);
		// Entering gameplay resets coinsEarned to zero; the event is stored as status and the
		// three parts joined by colons, followed by the score.
		Assert.Equal (0, Constants.coinsEarned);
		Constants.LogProgressionEvent (GAProgressionStatus.Complete, "City", "Level1", "Catch", 100);
		Assert.Equal ("Complete:City:Level1:Catch score 100", GameAnalytics.Events[^1]);
	}
}
