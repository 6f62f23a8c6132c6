// The engine's part: loads the scene and sends Awake, Start, OnGUI and Update.
using System.Linq;
using static System.Reflection.BindingFlags;
using UnityEngine;

public static class Program {

	public static void Load(string url){
		Object.scene.ToList().ForEach(Object.Destroy);
		GameObject game = new GameObject("Game"), player = new GameObject("Player");
		Object.scene.AddRange(new[] { game, player });
		player.transform.position = new Vector3(0.5f, 0.2f);
		game.AddComponent<AudioSource>();
		game.AddComponent<MonsterSpawner>();
		TrapManager tm = game.AddComponent<TrapManager>();
		if (url != null) game.AddComponent<BotUtility>().url = url;
		tm.player = player.transform;
		// The prefabs, kept out of the scene.
		tm.arrow = Prefab("ArrowTrap", "Arrow");
		Animator animator = tm.arrow.AddComponent<Animator>();
		animator.state = new ThrowArrow();
		animator.length = 1;
		tm.spike = Prefab("SpikeSet");
		tm.spike.AddComponent<SpikeSet>();
		tm.bigRock = Prefab("BigRock");
		tm.smallRock = Prefab("SmallRock");
		tm.mummy = Prefab("Mummy");
		tm.bolt = Prefab("Bolt", "Strike");
		tm.bolt.AddComponent<BoltManager>();
		tm.maxBoltWaitTime = 1;
		tm.rockAudio = new AudioClip { name = "rock" };
		tm.mummyAudios = new[] { new AudioClip { name = "mummy" } };
		Frame("Awake");
		Frame("Start");
	}

	static GameObject Prefab(string name, string hiddenChild = null){
		GameObject g = new GameObject(name);
		if (hiddenChild != null){
			GameObject c = new GameObject(hiddenChild);
			c.SetActive(false);
			g.transform.children.Add(c.transform);
		}
		return g;
	}

	public static void Frame(string method){
		foreach (GameObject g in Object.scene.ToArray())
			foreach (Component c in g.components.ToArray())
				if (c != null) c.GetType().GetMethod(method, Instance | Public | NonPublic)?.Invoke(c, null);
	}

	// Arguments: the bot's url or "-", then a button to click.
	static void Main(string[] args){
		Load(args.Length > 0 && args[0] != "-" ? args[0] : null);
		GUI.clicked = args.Length > 1 ? args[1] : null;
		Time.deltaTime = 0.1f;
		string last = "";
		for (int i = 1; i <= 120; i++){
			Frame("OnGUI");
			GUI.clicked = null;
			Frame("Update");
			string now = string.Concat(Object.scene.Select(g => $"\n  {g.name} ({g.transform.position.x:0.00}, {g.transform.position.y:0.00})"
				+ (g.name == "SpikeSet" ? $" height {g.transform.localScale.y:0.00}" : "")
				+ string.Concat(g.transform.children.Where(c => c.gameObject.activeSelf).Select(c => " +" + c.gameObject.name))));
			if (now != last) System.Console.WriteLine($"{i / 10f:0.0} s:{last = now}");
		}
	}
}
