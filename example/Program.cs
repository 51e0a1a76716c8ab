/*
 * Builds the bus selection screen and a gameplay scene from plain GameObjects, fills in the game
 * components' fields by hand, and then drives them the way the engine would. It sends Start,
 * FixedUpdate and Update with SendMessage, presses the buttons in between, and prints the camera,
 * bars, panels and passengers after each step. The local functions at the end read the top-level
 * variables selection, ui and stop, so those must be assigned before any of the functions is
 * called.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Plays the engine's and the scenes' part with the game's own classes, printing what each step changed.

// The bus selection screen: the root holds the UI, and its child 2 is the next panel.
GameObject canvas = new GameObject("Canvas");
UIAC ui = canvas.AddComponent<UIAC>();
BusSelection selection = Make("BusSelection", canvas.transform).AddComponent<BusSelection>();
selection.adPnl = Make("AdPanel", canvas.transform);
// Make calls add the children in order, which fixes their indexes: BusSelection is child 0,
// AdPanel child 1 and NextPanel child 2, so adding or moving a child here changes which panel
// Select opens.
GameObject nextPanel = Make("NextPanel", canvas.transform);
// Both panels start hidden, so an activeSelf of true printed later shows that a button opened
// them.
selection.adPnl.SetActive(false);
nextPanel.SetActive(false);
ui.accelerationBar = Make("AccelerationBar", canvas.transform).AddComponent<Image>();
ui.speedBar = Make("SpeedBar", canvas.transform).AddComponent<Image>();
ui.brakeBar = Make("BrakeBar", canvas.transform).AddComponent<Image>();
selection.Lock = Make("Lock", canvas.transform).AddComponent<Image>();
selection.OKbutton = Make("OK", canvas.transform);
selection.VideoAdButton = Make("VideoAd", canvas.transform);
selection.mainCamera = Make("Main Camera", null).AddComponent<Camera>();
// Each point goes with the bus of the same index in _busDetail, and the camera eases towards the
// selected bus's point.
selection.postion = new[] { Point(0, 2, -5), Point(10, 2, -5), Point(20, 2, -5) };
selection._busDetail = new busDetail[3];
for (int i = 0; i < 3; i++) {
	// This gives bus 0 the figures 0.5, 0.8 and 0.6, bus 1 0.7, 0.6 and 0.6, and bus 2 0.9, 0.4
	// and 0.6; only bus 0 starts unlocked.
	selection._busDetail[i] = new busDetail { id = i, isUnlock = i == 0, Acceleration = 0.5f + i * 0.2f, Speed = 0.8f - i * 0.2f, brake = 0.6f };
}

// Start runs after every field above is set, as the tests also do before pressing any button.
selection.gameObject.SendMessage("Start");
ShowSelection("Start");
// The tests expect Left from bus 0 to wrap round to bus 2, which is locked, so the video ad button
// shows and OK hides.
selection.BtnLeft();
ShowSelection("Left");
// No ad is ready here, so the tests expect the ad panel to open rather than the bus to unlock.
selection.ShowVidoeAds();
Console.WriteLine("Video ad: ad panel open " + selection.adPnl.activeSelf);
selection.btnOK();
Console.WriteLine("OK: ad panel open " + selection.adPnl.activeSelf);
selection.BtnRight();
ShowSelection("Right");
// After Left and then Right the selection is back at bus 0, so Select saves index 0 and opens the
// root's child 2.
selection.BtnSelect();
Console.WriteLine("Select: saved bus " + GameStateManager._instance().getMaterialIndex() + ", next panel open " + nextPanel.activeSelf);

// The menu's play button, then the gameplay scene that it loads.
Make("Buttons", null).AddComponent<SceneButtons>().play(1);
Console.WriteLine("Play: level " + GameStateManager._instance().getCurrentLevel() + ", scene " + Application.loadedLevelName);
LevelManager levels = Make("Levels", null).AddComponent<LevelManager>();
// One position per level: with level 1 current, the bus is expected at (0, 0, 50).
levels.position = new[] { Point(0, 0, 0), Point(0, 0, 50) };
// Level i is the level manager's child i, and both start inactive so that the printed state shows
// which one Start turned on.
Make("Level 0", levels.transform).SetActive(false);
Make("Level 1", levels.transform).SetActive(false);
Bus bus = Make("Bus", null).AddComponent<Bus>();
bus.levelManager = levels;
BusStop stop = Make("BusStop", null).AddComponent<BusStop>();
stop.People = new System.Collections.Generic.List<HumanController> { Passenger("Pick", HumanController.PassengerState.Pick), Passenger("Drop", HumanController.PassengerState.Drop) };
Transform[] path = { Point(0, 0, 3), Point(4, 0, 3) };

// Start goes to the levels, then the bus, then the passengers, the same order the level test uses.
levels.gameObject.SendMessage("Start");
bus.gameObject.SendMessage("Start");
stop.People.ForEach(person => person.gameObject.SendMessage("Start"));
Console.WriteLine("Level 1 active " + levels.transform.GetChild(1).gameObject.activeSelf + ", bus at " + bus.transform.position);
// Passengers are first activated and only then given the path, as Passenger leaves them inactive.
stop.ActivePeople();
stop.People.ForEach(person => person.SetPath(path));
ShowPeople("Frame 0");
int frame = 0;
// The 1000-frame cap ends the loop even if a passenger never deactivates.
for (; frame < 1000 && stop.People.Exists(person => person.gameObject.activeSelf); frame++) {
	stop.People.ForEach(person => person.gameObject.SendMessage("Update"));
}
ShowPeople("Frame " + frame);

// A null parent leaves a root object; otherwise the new object becomes the parent's last child.
GameObject Make(string name, Transform parent) {
	GameObject made = new GameObject(name);
	made.transform.parent = parent;
	return made;
}

// Each point is its own root GameObject, used only for its position.
Transform Point(float x, float y, float z) {
	Transform point = Make("Point", null).transform;
	point.position = new Vector3(x, y, z);
	return point;
}

// The passenger is created as a child of stop, so stop must already be assigned; it starts
// inactive so that ActivePeople has something to turn on.
HumanController Passenger(string name, HumanController.PassengerState state) {
	GameObject person = Make(name, stop.transform);
	person.AddComponent<Animation>();
	HumanController controller = person.AddComponent<HumanController>();
	controller._State = state;
	controller.speed = 2;
	person.SetActive(false);
	return controller;
}

void ShowPeople(string step) {
	stop.People.ForEach(person => Console.WriteLine(step + ": " + person.name + " at " + person.transform.position + ", active " + person.gameObject.activeSelf));
}

// Sends 60 physics steps first.
void ShowSelection(string step) {
	// In the browsing test a single step moves the camera from x 0 to 0.6, three hundredths of the
	// way to the bus at x 20.
	for (int i = 0; i < 60; i++) {
		selection.gameObject.SendMessage("FixedUpdate");
	}
	Console.WriteLine(step + ": camera at " + selection.mainCamera.transform.position + ", bars " + ui.accelerationBar.fillAmount + " " + ui.speedBar.fillAmount + " " + ui.brakeBar.fillAmount
		+ ", locked " + selection.Lock.enabled + ", OK shown " + selection.OKbutton.activeSelf + ", video ad shown " + selection.VideoAdButton.activeSelf);
}
