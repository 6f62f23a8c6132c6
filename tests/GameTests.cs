using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene and the clock are static, so all tests stay in one class.
public class GameTests {

	static int Count(string name) => Object.scene.Count(g => g.name == name);

	static void Updates(int frames){
		Time.deltaTime = 0.1f;
		for (int i = 0; i < frames; i++) Program.Frame("Update");
	}

	[Fact]
	public void ArrowButtonFiresTrapsThatShowTheirArrowThenLeave(){
		Program.Load(null);
		GUI.clicked = "arrow";
		Program.Frame("OnGUI");
		GUI.clicked = null;
		Updates(1);
		Assert.All(Object.scene.Skip(2), g => Assert.True(g.transform.Find("Arrow").gameObject.activeSelf));
		Assert.NotEqual(0, Count("ArrowTrap"));
		Updates(11);
		Assert.Equal(0, Count("ArrowTrap"));
	}

	[Fact]
	public void MummyWaveAt4sThenRoundWithNoBotFiresAllFiveTraps(){
		Program.Load(null);
		Updates(41);
		int wave = Count("Mummy");
		Assert.InRange(wave, 1, 3);
		Updates(10);
		Assert.Equal(new[] { "ArrowTrap", "SpikeSet", "Rock", "Mummy", "Bolt" }, Object.scene.Skip(2 + wave).Select(g => g.name.Replace("Big", "").Replace("Small", "")).Distinct());
	}

	[Fact]
	public void BotRoundFiresItsTrapsThenGetsTheScreen(){
		string dir = Directory.CreateTempSubdirectory().FullName + "/";
		File.WriteAllText(dir + "traps.json", "{\"arrow\":0.5,\"rock\":0.8,\"ready\":true}");
		Program.Load("file://" + dir);
		TrapManager.Instance.spawnActive = false;
		Updates(51);
		Assert.Equal("Game Player ArrowTrap ArrowTrap ArrowTrap BigRock", string.Join(" ", Object.scene.Select(g => g.name)));
		Updates(19);
		Assert.False(File.Exists(dir + "screen.png"));
		Updates(3);
		Assert.True(File.Exists(dir + "screen.png"));
	}

	[Fact]
	public void TrapsFollowTheirRules(){
		Program.Load(null);
		TrapManager tm = TrapManager.Instance;
		tm.StartArrow(0.5f);
		Assert.Equal(new[] { 44, 48, 52 }, Object.scene.Skip(2).Select(g => Mathf.RoundToInt(g.transform.position.x * 100)));
		tm.StartSpikes(0.3f);
		Assert.Equal(0.3f, Object.scene.Last().transform.localScale.y);
		tm.StartRock(tm.bigRockThreshold);
		Assert.Equal("BigRock", Object.scene.Last().name);
		foreach ((float perc, int n) in new[] { (0.39f, 1), (0.4f, 2), (1f, 3) }){
			int before = Count("Mummy");
			tm.StartMummy(perc);
			Assert.Equal(n, Count("Mummy") - before);
		}
		tm.StartBolt(0.8f);
		var strike = Object.scene.Last().transform.Find("Strike").gameObject;
		Updates(1);
		Assert.False(strike.activeSelf);
		Updates(2);
		Assert.True(strike.activeSelf);
	}

	[Fact]
	public void OneTrapKeepsOneOfThoseAboveZeroEachAsLikely(){
		Assert.Equal(3, Enumerable.Range(0, 50).Select(i => {
			var t = new TrapPercentageContainer { arrow = 0.5f, rock = 0.8f, thunder = 0.2f };
			t.OneRandom();
			return Assert.Single(new[] { t.arrow, t.spike, t.rock, t.evil, t.thunder }, v => v > 0);
		}).Distinct().Count());
	}

	[Fact]
	public void UtilityKnowsLivingTags(){
		Assert.True(Utility.IsLivingTag("Monster") && !Utility.IsLivingTag("Rock"));
	}
}
