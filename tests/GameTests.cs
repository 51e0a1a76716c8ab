/*
 * xUnit tests that build the bus selection screen, passengers, a bus stop and levels from plain
 * GameObjects, drive them through SendMessage and the button methods, and check bars, panels,
 * saved progress, loaded scenes and positions. All the tests share static state: PlayerPrefs,
 * Time.timeScale, the loaded scene's name, the ad readiness flag, and the GameStateManager and
 * BusData singletons. Parallel runs are turned off for this reason. xUnit builds a new instance
 * for each test, so the canvas and buttons fields are new each time, while the static values carry
 * over unless the constructor resets them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	private readonly GameObject canvas = new GameObject("Canvas");
	private BusSelection selection;
	private UIAC ui;
	private readonly SceneButtons buttons = new GameObject("Buttons").AddComponent<SceneButtons>();
	private readonly GameStateManager state = GameStateManager._instance();

	public GameTests() {
		// Clearing the saved ints keeps unlocks and levels from earlier tests out of this one;
		// timeScale is reset because the pause test changes it.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
	}

	// The bus selection screen as the example builds it: bus 0 unlocked, the root's child 2 the next panel.
	private void StartSelection() {
		// The children are added in an order that makes NextPanel the canvas's child 2, which the
		// Select test reads back.
		ui = canvas.AddComponent<UIAC>();
		selection = Child("BusSelection").AddComponent<BusSelection>();
		selection.adPnl = Child("AdPanel");
		Child("NextPanel").SetActive(false);
		selection.adPnl.SetActive(false);
		ui.accelerationBar = Child("Bar").AddComponent<Image>();
		ui.speedBar = Child("Bar").AddComponent<Image>();
		ui.brakeBar = Child("Bar").AddComponent<Image>();
		selection.Lock = Child("Lock").AddComponent<Image>();
		selection.OKbutton = Child("OK");
		selection.VideoAdButton = Child("VideoAd");
		selection.mainCamera = Child("Camera").AddComponent<Camera>();
		selection.postion = new[] { Point(0), Point(10), Point(20) };
		selection._busDetail = new busDetail[3];
		for (int i = 0; i < 3; i++) {
			// Bus i shows i, i + 0.5 and i + 0.25, so AssertShown(2, true) expects 2, 2.5 and
			// 2.25; values above 1 only survive because this Image does not clamp them.
			selection._busDetail[i] = new busDetail { id = i, isUnlock = i == 0, Acceleration = i, Speed = i + 0.5f, brake = i + 0.25f };
		}
		selection.gameObject.SendMessage("Start");
	}

	private GameObject Child(string name) {
		GameObject child = new GameObject(name);
		child.transform.parent = canvas.transform;
		return child;
	}

	private static Transform Point(float x, float z = 0) {
		Transform point = new GameObject("Point").transform;
		point.position = new Vector3(x, 0, z);
		return point;
	}

	/// <summary>
	/// Unlike the example, Start is sent here and the passenger stays active.
	/// </summary>
	private static HumanController Passenger(HumanController.PassengerState passengerState) {
		GameObject person = new GameObject("Passenger");
		person.AddComponent<Animation>();
		HumanController controller = person.AddComponent<HumanController>();
		controller._State = passengerState;
		controller.speed = 2;
		person.SendMessage("Start");
		return controller;
	}

	/// <summary>
	/// Debug.Log writes to the console, so swapping Console.Out captures what the action logged.
	/// </summary>
	private static string Logged(Action action) {
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		action();
		Console.SetOut(console);
		return log.ToString();
	}

	/// <summary>
	/// For a locked bus the Lock image is enabled, the video ad button shown and OK hidden; for an
	/// unlocked bus it is the reverse.
	/// </summary>
	private void AssertShown(int bus, bool locked) {
		Assert.Equal(new[] { bus, bus + 0.5f, bus + 0.25f }, new[] { ui.accelerationBar.fillAmount, ui.speedBar.fillAmount, ui.brakeBar.fillAmount });
		Assert.Equal(new[] { locked, locked, !locked }, new[] { selection.Lock.enabled, selection.VideoAdButton.activeSelf, selection.OKbutton.activeSelf });
	}

	[Fact]
	public void SelectionStartsAtTheFirstBusAndReadsSavedUnlocks() {
		// Unlocking before Start checks that Start reads saved unlocks into _busDetail.
		BusData._BusInstance.unlockBus(1);
		StartSelection();
		Assert.Equal(0, selection.mainCamera.transform.position.x);
		AssertShown(0, false);
		Assert.True(selection._busDetail[1].isUnlock);
	}

	[Fact]
	public void BrowsingWrapsAndEasesTheCameraTowardsTheSelectedBus() {
		StartSelection();
		selection.BtnLeft();
		selection.gameObject.SendMessage("FixedUpdate");
		// Left wraps round to bus 2 at x 20, and one step covers 0.03 of the 20 units from x 0.
		Assert.Equal(0.6f, selection.mainCamera.transform.position.x, 4);
		AssertShown(2, true);
		selection.BtnRight();
		selection.gameObject.SendMessage("FixedUpdate");
		// Both presses stay set, so each step now eases twice.
		Assert.Equal(0.6f * 0.97f * 0.97f, selection.mainCamera.transform.position.x, 4);
		AssertShown(0, false);
	}

	[Fact]
	public void SelectSavesThePositionAndOpensTheNextPanel() {
		StartSelection();
		// Right from bus 0 selects bus 1, so index 1 is saved and the canvas's child 2, NextPanel,
		// opens.
		selection.BtnRight();
		selection.BtnSelect();
		Assert.Equal(1, state.getMaterialIndex());
		Assert.True(canvas.transform.GetChild(2).gameObject.activeSelf);
	}

	[Fact]
	public void AVideoAdUnlocksTheBusAndWithoutOneTheAdPanelOpens() {
		StartSelection();
		selection.BtnRight();
		// Bus 1 is locked and no ad is ready, so the ad panel opens; OK closes it without
		// unlocking anything.
		selection.ShowVidoeAds();
		Assert.True(selection.adPnl.activeSelf);
		selection.btnOK();
		Assert.False(selection.adPnl.activeSelf);
		Assert.Empty(BusData._BusInstance.getUnlockBus());

		// Now the next ad succeeds, and showing it clears readiness again; bus 1 is unlocked and
		// its lock image hidden.
		Advertisement.MakeReadyForTest();
		selection.ShowVidoeAds();
		Assert.Equal(new List<int> { 1 }, BusData._BusInstance.getUnlockBus());
		Assert.False(selection.Lock.enabled);
	}

	[Fact]
	public void MenuButtonsSaveTheLevelAndLoadTheirScenes() {
		buttons.play(4);
		Assert.Equal(4, state.getCurrentLevel());
		Assert.Equal("GamePlay", Application.loadedLevelName);
		buttons.levelSelection();
		Assert.Equal("levelSelection", Application.loadedLevelName);
		buttons.Home();
		Assert.Equal("MainScene", Application.loadedLevelName);
		// rateUs and QuitGame only log here, so their output is captured and checked for the URL
		// and the word Quit.
		Assert.Contains("https://example.org/rate", Logged(() => buttons.rateUs("https://example.org/rate")));
		Assert.Contains("Quit", Logged(buttons.QuitGame));
	}

	[Fact]
	public void InGameButtonsPauseResetAndAdvanceUpToLevelTen() {
		HumanController person = Passenger(HumanController.PassengerState.Pick);
		person.SetPath(new[] { Point(0, 10) });
		// Expected: no movement while paused, and movement after resume.
		buttons.pause();
		person.gameObject.SendMessage("Update");
		Assert.Equal(0, person.transform.position.z);
		buttons.resume();
		person.gameObject.SendMessage("Update");
		Assert.True(person.transform.position.z > 0);

		// From level 9, nextLevel reaches level 10, loads the scene and restores timeScale to 1
		// after the pause; a second call logs nothing and the level stays at 10.
		buttons.play(9);
		Assert.Contains("Loading scene GamePlay", Logged(buttons.Reset));
		buttons.pause();
		Assert.Contains("Loading scene GamePlay", Logged(buttons.nextLevel));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("", Logged(buttons.nextLevel));
		Assert.Equal(10, state.getCurrentLevel());
	}

	[Fact]
	public void SavedProgressKeepsTheHighestLevelPaysRewardsReadsSoundAndOnlyTwoBuses() {
		// The completed level is expected to keep the highest value, so 5 survives a later 3.
		state.LevelCompleted(5);
		state.LevelCompleted(3);
		Assert.Equal(5, state.getCompleteLevel());
		state.currentLevel(6);
		// With level 6 current, the reward is expected to be 500.
		Assert.Equal(500, state.getReward());
		state.setSoundState(2);
		Assert.False(state.getSoundState());
		state.setSoundState(1);
		Assert.True(state.getSoundState());
		// Buses 0 and 3 are expected to be ignored, leaving only bus 2 in the list, which starts
		// empty after the prefs are cleared.
		BusData._BusInstance.unlockBus(0);
		BusData._BusInstance.unlockBus(3);
		BusData._BusInstance.unlockBus(2);
		Assert.Equal(new List<int> { 2 }, BusData._BusInstance.getUnlockBus());
	}

	[Fact]
	public void GameEventsReachTheSubscriberAndNeedOne() {
		List<object> received = new List<object>();
		GameEvents.Notification handler = (gameState, sender) => received.AddRange(new object[] { gameState, sender });
		GameEvents.GameNotification += handler;
		GameEvents.callEvent(GameState.Paused, buttons);
		GameEvents.GameNotification -= handler;
		Assert.Equal(new object[] { GameState.Paused, buttons }, received);
		// With the handler removed there is no subscriber, and callEvent is expected to throw.
		Assert.Throws<NullReferenceException>(() => GameEvents.callEvent(GameState.Playing, buttons));
	}

	[Theory]
	[InlineData(HumanController.PassengerState.Pick, 0, 1)]
	[InlineData(HumanController.PassengerState.Drop, 4, 0)]
	public void PassengersWalkTheirPathAndStopAtItsEnd(HumanController.PassengerState passengerState, float startX, int last) {
		Transform[] path = { Point(0, 3), Point(4, 3) };
		HumanController person = Passenger(passengerState);
		person.SetPath(path);
		Assert.Equal(startX, person.transform.position.x);
		Assert.True(person.GetComponent<Animation>().IsPlaying("Walk"));
		// The loop stops once the passenger deactivates at the end of its path, or after 1000
		// frames.
		for (int frame = 0; frame < 1000 && person.gameObject.activeSelf; frame++) {
			person.gameObject.SendMessage("Update");
		}
		Assert.False(person.gameObject.activeSelf);
		Assert.True(Vector3.Distance(person.transform.position, path[last].position) < 1);
	}

	[Fact]
	public void BusStopActivatesEveryPassenger() {
		BusStop stop = new GameObject("BusStop").AddComponent<BusStop>();
		stop.People = new List<HumanController> { Passenger(HumanController.PassengerState.Pick), Passenger(HumanController.PassengerState.Drop) };
		// The first passenger is switched off first, so ActivePeople has to turn it back on.
		stop.People[0].gameObject.SetActive(false);
		stop.ActivePeople();
		Assert.All(stop.People, person => Assert.True(person.gameObject.activeSelf));
	}

	[Fact]
	public void LevelManagerActivatesTheCurrentLevelAndPlacesTheBus() {
		state.currentLevel(1);
		// StartSelection is not called here, so Level 0 and Level 1 are the canvas's children 0
		// and 1.
		LevelManager levels = canvas.AddComponent<LevelManager>();
		levels.position = new[] { Point(0), Point(50) };
		// 0.6² + 0.8² = 1, so this is a valid turn about y; it checks that the bus copies rotation
		// as well as position.
		levels.position[1].rotation = new Quaternion(0, 0.6f, 0, 0.8f);
		Child("Level 0").SetActive(false);
		Child("Level 1").SetActive(false);
		Bus bus = new GameObject("Bus").AddComponent<Bus>();
		bus.levelManager = levels;
		// On the canvas only LevelManager receives Start here, and it runs before the bus's Start.
		canvas.SendMessage("Start");
		bus.gameObject.SendMessage("Start");
		Assert.Equal(new[] { false, true }, new[] { canvas.transform.GetChild(0).gameObject.activeSelf, canvas.transform.GetChild(1).gameObject.activeSelf });
		Assert.Equal(levels.position[1].position, bus.transform.position);
		Assert.Equal(levels.position[1].rotation, bus.transform.rotation);
	}
}
