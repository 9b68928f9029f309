/*
 * Drives the level scene through the Play harness with typed commands, then checks which objects
 * are shown, the time scale, the taxi's rigidbody and the saved progress. Drive reaches a running
 * level with its story closed. The "wait" commands let each point's timed sequence finish before
 * the next point is entered.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : Play {

	[Fact]
	public void LevelStartsFrozenOnItsStoryWithTheChosenTaxiAtItsSpawn () {
		Prefs.LevelUnlock = 5;
		Do ("click Play", "click Level5", "click NextGamePlay");
		Assert.True (Shown ("Level5") && Shown ("Story5") && !Shown ("Level1"));
		// A time scale of zero keeps the level frozen while its story is shown.
		Assert.Equal (0f, Time.timeScale);
		PlayerActivation taxis = Get<PlayerActivation> ("PlayerActivation");
		foreach (GameObject taxi in new[] { taxis.Player1, taxis.Player2, taxis.Player3 }) {
			Assert.Equal (GameObject.Find ("Spawn5").transform.position, taxi.transform.position);
			// Until release, each taxi has only its Z position frozen.
			Assert.Equal (RigidbodyConstraints.FreezePositionZ, taxi.GetComponent<Rigidbody> ().constraints);
		}
		Assert.True (Shown ("Taxi1") && !Shown ("Taxi2") && !Shown ("Taxi3"));
		Assert.Equal (taxis.Player1.transform, Get<RCCCarCamera> ("RCCMainCamera").playerCar);
		Assert.Equal (taxis.Player1, Get<bl_MiniMap> ("MiniMap").m_Target);
	}

	[Fact]
	public void AStoredLevelPastTheListShowsTheLastLevelOnly () {
		Do ("click Play", "click Level1");
		// This is set after the selection click, so NextGamePlay reads 7. With no such level, the
		// last one, Level6, opens without its story and the taxi stays at the origin.
		Prefs.Level = 7;
		Do ("click NextGamePlay");
		Assert.True (Shown ("Level6") && !Shown ("Story6"));
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (new Vector3 (), GameObject.Find ("Taxi1").transform.position);
	}

	[Fact]
	public void StoryButtonsRunAndFreezeTimeAndTheTaxiIsStartedAndFreed () {
		Drive (2);
		Assert.False (Shown ("Story2"));
		Assert.Equal (1f, Time.timeScale);
		Do ("click showStory");
		Assert.True (Shown ("Story2"));
		Assert.Equal (0f, Time.timeScale);
		Do ("click closeObjective", "click EngineStart", "click ReleaseSpeed");
		Assert.True (GameManager.Instance.isStart);
		// ReleaseSpeed lifts the Z freeze that each taxi has at level start.
		Assert.Equal (RigidbodyConstraints.None, Get<Rigidbody> ("Taxi1").constraints);
	}

	[Fact]
	public void APointFadesStopsTheTaxiAndThenPrompts () {
		Drive (4);
		Do ("enter Start StartPointOne");
		Rigidbody taxi = Get<Rigidbody> ("Taxi1");
		Assert.True (taxi.isKinematic);
		// A start point stops the taxi and hides itself at once. The fader shows by 1.5 seconds,
		// and by 3.5 seconds the taxi is freed with a new prompt.
		Assert.False (Shown ("StartPointOne") || Shown ("StartPointOne icon"));
		Do ("wait 1.5");
		Assert.True (Get<Image> ("Fader").color.a > 0);
		Do ("wait 2");
		Assert.False (taxi.isKinematic);
		Assert.Equal ("Now Reach At Next Destination.", Get<Text> ("GeneralText").text);
	}

	/// <summary>
	/// Each row is a level and its points in order. The 4.5-second wait outlasts each sequence, and
	/// the check before every command proves that completion comes only with the last point.
	/// </summary>
	[Theory]
	[InlineData (1, "enter Finish F", "click TutorialComplete", "enter Finish F")]
	[InlineData (2, "enter Finish F")]
	[InlineData (3, "enter Finish F")]
	[InlineData (4, "enter Start StartPointOne", "enter Finish FinishPointTwo", "enter Start StartPointTwo", "enter Finish FinishPointOne")]
	[InlineData (5, "enter Start S", "enter Finish F", "enter Start S", "enter Finish F", "enter Start S", "enter Finish F")]
	[InlineData (6, "enter Start S", "enter Finish F", "enter Start S", "enter Finish F", "enter Start S", "enter Finish F", "enter Start S", "enter Finish F")]
	public void EachLevelCompletesAtItsLastObjective (int level, params string[] commands) {
		Drive (level);
		foreach (string command in commands) {
			Assert.False (Shown ("LevelComplete"));
			Do (command, "wait 4.5");
		}
		Assert.True (Shown ("LevelComplete"));
	}

	[Fact]
	public void LevelFourDoesNotEndWhenItsFourthPointIsAStart () {
		Drive (4);
		// A start as the fourth point still counts, yet the level stays open, unlike the level-4
		// row above, which ends on a finish.
		Do ("enter Start StartPointOne", "wait 3.5", "enter Finish FinishPointOne", "wait 3.5", "enter Start StartPointTwo", "wait 3.5", "enter Start StartPointOne", "wait 4.5");
		Assert.Equal (4, GameManager.Instance.objectiveCount);
		Assert.False (Shown ("LevelComplete"));
	}

	[Fact]
	public void APointTouchedDuringTheSequenceIsNotCounted () {
		Drive (5);
		// F is entered one second into the sequence that S began, so it is neither counted nor
		// hidden.
		Do ("enter Start S", "wait 1", "enter Finish F", "wait 3");
		Assert.Equal (1, GameManager.Instance.objectiveCount);
		Assert.True (Shown ("F"));
	}

	[Fact]
	public void PassengersWalkWhileIsWalkingStartAndVanishWhenTouched () {
		Drive (4);
		Do ("touch Passenger1");
		Assert.True (Shown ("Passenger1"));
		float z = GameObject.Find ("Passenger1").transform.position.z;
		Do ("enter Start StartPointOne", "wait 1");
		Assert.True (GameObject.Find ("Passenger1").transform.position.z > z);
		Do ("touch Passenger1");
		Assert.False (Shown ("Passenger1"));
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelAndPaysOnce () {
		Drive (3);
		// Two finishes entered with no wait pay 1000 only once and unlock level 4.
		Do ("enter Finish A", "enter Finish B", "wait 2");
		Assert.True (Shown ("LevelComplete"));
		Assert.Equal (4, Prefs.LevelUnlock);
		Assert.Equal (1000, Prefs.Score);
	}
}
