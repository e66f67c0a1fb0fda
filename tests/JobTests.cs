using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/JOBS.md, through the example's scenes.
public class JobTests
{
	StringWriter log = new StringWriter();

	public JobTests()
	{
		Console.SetOut(log);
		Scenes.Load();
	}

	static void Play(int level)
	{
		Scenes.Find("HomeController").SendMessage("OnClick", level);
		Scenes.Step(2);
	}

	[Fact]
	public void TappingALevelOpensTheGameOnThatLevel()
	{
		Play(2);
		Assert.Contains("sound: Default", log.ToString());
		Assert.Equal(new object[] { 220, 20, 15f }, new object[] { MainController.instance.myLevel.levelLength, MainController.instance.myLevel.totalDiamond, Ball.instance.speed });
		Assert.True(Scenes.Find("Map_2(Clone)").activeSelf);
	}
}
