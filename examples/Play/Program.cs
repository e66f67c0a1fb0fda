// The start: plays one level as a person would and prints what the game shows.
using System;
using UnityEngine;
using UnityEngine.UI;

void Show(string what) => Console.WriteLine($"[t={Time.time:0.00}] {what}");
// Reads the text of the newest object with that name, as Scenes.Find picks it.
string Text(string name) => Scenes.Find(name).GetComponent<Text>().text;

Scenes.Load();
Show($"home: level progress {Text("LevelProgress")}, diamonds {Text("LevelDiamond")}");

// Each Step runs one frame, so the held pointer jumps 300 pixels left, from x 500 to 200, between
// two frames, and is then released.
Input.mouse = true;
Input.mousePosition = new Vector3(500, 500, 0);
Scenes.Step();
Input.mousePosition = new Vector3(200, 500, 0);
Scenes.Step();
Input.mouse = false;
Scenes.Step();
Show($"dragged left: page content at {Scenes.Find("Content").transform.position}, level progress {Text("LevelProgress")}, diamonds {Text("LevelDiamond")}");

Show("tap on level 2");
Scenes.Find("HomeController").SendMessage("OnClick", 2);
Scenes.Step(2);
Show($"game: level {MainController.instance.myLevel.name}, length {MainController.instance.myLevel.levelLength}, ball speed {Ball.instance.speed}");

// The ball is steered right for 10 frames and then left for 10. The axis is set back to 0 so later
// frames read no steering.
Input.axes["Horizontal"] = 1;
Scenes.Step(10);
Input.axes["Horizontal"] = -1;
Scenes.Step(10);
Input.axes["Horizontal"] = 0;
Show($"steered: ball at {Ball.instance.transform.position}, camera at {Camera.main.transform.position}");

// The first diamond sits at z 20 in every map: the Diamonds group is at 15 and the diamond 5
// further on. The ball is rolled there before its trigger is delivered.
Scenes.RollTo(20);
Scenes.Touch("Diamond");
Show($"diamond touched: {MainController.instance.numDiamond} diamond(s)");
Scenes.RollTo(220);
Scenes.Touch("EndTile", trigger: false);
Scenes.RollTo(240);
Scenes.Touch("Portal");
Scenes.Step(60);
Show($"complete screen active {MainController.instance.completeScreen.activeSelf} at {MainController.instance.completeScreen.transform.localPosition}, diamonds {Text("WinDiamond")}");

Show("home button");
CUtils.LoadScene(0, isAutoShowAdReward: false);
Scenes.Step(2);
Show($"home: level progress {Text("LevelProgress")}, diamonds {Text("LevelDiamond")}");
