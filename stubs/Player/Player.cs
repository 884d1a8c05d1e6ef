// Stand-in for the Unity player: starts the game server stand-in, loads SceneLoading, runs the
// frames, and reads one command a line from standard input (see README): the taps that NGUI
// delivers, physics contacts at the collector, time passing, the app's pause and quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Player {
	static readonly CultureInfo inv = CultureInfo.InvariantCulture;

	public static int Main(string[] args) {
		int i = Array.IndexOf(args, "--data");
		string data = i >= 0 && i + 1 < args.Length ? args[i + 1] : Path.Combine(Environment.CurrentDirectory, "save");
		int k = Array.IndexOf(args, "--server");
		Boot(data, k >= 0 && k + 1 < args.Length ? args[k + 1] : Path.Combine(Environment.CurrentDirectory, "server"), args.Contains("--development"));
		string line;
		while ((line = Console.ReadLine()) != null) {
			string output = Execute(line);
			Console.Write(output);
			if (line.Trim() == "quit") break;
		}
		GameServerStandIn.GameServer.Stop();
		return 0;
	}

	/// <summary>Starts the game as the host does: the save folder, the server stand-in on its folder
	/// (the game's server and the product-management server), the scenes, then frames until the
	/// table scene is up. A development build is the build's choice, made before the start.</summary>
	public static void Boot(string dataFolder, string serverFolder, bool development = false) {
		Engine.Reset();
		made.Clear();
		gSimulation.isDevelopmentBuild = development;
		Directory.CreateDirectory(dataFolder);
		Application.persistentDataPath = Path.GetFullPath(dataFolder);
		int port = FreePort();
		GameServerStandIn.GameServer.Start(port, serverFolder);
		cServerController.serverURL = "http://127.0.0.1:" + port + "/";
		ProductManagementSDK.ServerConnector.PMSServerConnector.serverUrl = cServerController.serverURL + "pms/";
		SceneBuilder.Register();
		Application.LoadLevel(Scenes.SceneLoading.ToString());
		for (int f = 0; f < 300 && Application.loadedLevelName != Scenes.SceneJungle.ToString(); f++) Engine.Step();
		Engine.Run(0.5f);
	}

	static int FreePort() {
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	/// <summary>Runs one command line and returns what it prints.</summary>
	public static string Execute(string line) {
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		var output = new StringBuilder();
		switch (w[0]) {
		case "click": Click(w[1], w.Skip(2).ToArray(), output); break;
		case "tap":
			Input.mousePosition = new Vector3(float.Parse(w[1], inv), float.Parse(w[2], inv), 0);
			if (UICamera.fallThrough != null) UICamera.fallThrough.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			break;
		case "fall": Contact(w[1], Object.FindObjectOfType<eObjectCollected>(), "OnTriggerEnter", output); break;
		case "land": Contact(w[1], Object.FindObjectOfType<eTableUpdate>(), "OnCollisionEnter", output); break;
		case "wait": Engine.Run(float.Parse(w[1], inv)); break;
		case "screen": Screen(output); break;
		case "pause": Engine.Broadcast("OnApplicationPause", true); break;
		case "resume": Engine.Broadcast("OnApplicationPause", false); break;
		case "quit": Engine.Broadcast("OnApplicationQuit"); break;
		default: output.AppendLine("unknown command: " + w[0]); break;
		}
		if (w[0] != "wait" && w[0] != "quit") Engine.Run(0.2f);
		return output.ToString();
	}

	// The tap that NGUI delivers to a button: OnClick on the shown object that carries TYPE with
	// those inspector values, or with TYPE.METHOD on the shown button that the scene wires to METHOD
	// of the object carrying TYPE (UIButtonMessage). A button that the loaded scenes would hold but
	// no scene file gives us is made then, on the open screen, and takes the values given; one that
	// the scenes hold hidden, switched off or with other values takes no tap. TYPE is the whole
	// name when the game has such a type (namespaced ones too).
	static readonly HashSet<Component> made = new HashSet<Component>();
	static void Click(string name, string[] values, StringBuilder output) {
		Assembly game = typeof(cAppManager).Assembly;
		Type type = game.GetType(name);
		string method = type == null && name.Contains('.') ? name.Substring(name.LastIndexOf('.') + 1) : null;
		if (method != null) type = game.GetType(name.Remove(name.LastIndexOf('.')));
		if (type == null) { output.AppendLine("no such component: " + name); return; }
		if (method != null) {
			Component button = Engine.SceneComponents(typeof(UIButtonMessage)).Cast<UIButtonMessage>()
				.FirstOrDefault(b => b.functionName == method && b.target != null && b.target.GetComponents(type).Length > 0 && Shown(b));
			if (button == null) output.AppendLine("not shown: " + name);
			else button.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			return;
		}
		Component[] held = Engine.SceneComponents(type);
		Component target = held.FirstOrDefault(c => Shown(c) && (made.Contains(c) || Fields(c, values).All(f => Equals(f.field.GetValue(c), f.value))));
		if (target == null && held.Any(c => !made.Contains(c))) { output.AppendLine("not shown: " + name); return; }
		if (target == null) {
			Transform parent = OpenScreenRoot();
			Engine.Build(() => {
				var go = new GameObject(name);
				if (parent != null) go.transform.SetParent(parent, false);
				made.Add(target = go.AddComponent(type));
				Set(target, values);
			});
		} else Set(target, values);
		target.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	// NGUI reaches a button through its collider: one that is hidden, switched off or whose
	// collider is off takes no tap.
	static bool Shown(Component c) => c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled) && c.gameObject.GetComponents<Collider>().All(k => k.enabled);

	static Transform OpenScreenRoot() {
		string[] screens = Engine.SceneNames;
		GameObject root = Object.FindObjectsOfType<GameObject>().LastOrDefault(g => g.transform.parent == null && screens.Contains(g.name));
		return root?.transform;
	}

	static void Set(Component target, string[] values) {
		foreach (var (field, value) in Fields(target, values)) field.SetValue(target, value);
	}

	static IEnumerable<(FieldInfo field, object value)> Fields(Component target, string[] values) {
		foreach (string pair in values) {
			string[] kv = pair.Split(new[] { '=' }, 2);
			FieldInfo f = target.GetType().GetField(kv[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f != null) yield return (f, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, kv[1]) : Convert.ChangeType(kv[1], f.FieldType, inv));
		}
	}

	// Physics reports a table object's contact: its fall into the collector (a trigger), or its
	// landing on the table (a collision).
	static void Contact(string name, Component with, string message, StringBuilder output) {
		GameObject item = Object.FindObjectsOfType<GameObject>().FirstOrDefault(g => g.name == name)
			?? Object.FindObjectsOfType<GameObject>().FirstOrDefault(g => g.tag == name && g.GetComponent<Rigidbody>() != null)
			?? GameObject.FindWithTag(name);
		if (item == null || with == null) { output.AppendLine("nothing named " + name + " on the table"); return; }
		if (message == "OnTriggerEnter") with.SendMessage(message, item.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
		else item.SendMessage(message, new Collision { collider = with.GetComponent<Collider>(), contacts = new[] { new ContactPoint { point = item.transform.position } } }, SendMessageOptions.DontRequireReceiver);
	}

	// The open screens: the scene, then every active root that shows text, with its labels.
	static void Screen(StringBuilder output) {
		output.AppendLine("scene " + Application.loadedLevelName);
		foreach (GameObject root in Object.FindObjectsOfType<GameObject>().Where(g => g.transform.parent == null)) {
			var labels = root.GetComponentsInChildren<UILabel>().Where(l => l.enabled && !string.IsNullOrEmpty(l.text)).ToList();
			if (labels.Count == 0) continue;
			output.AppendLine(root.name);
			foreach (UILabel l in labels) output.AppendLine("  " + LabelPath(l.transform, root.transform) + ": " + l.text);
		}
	}

	static string LabelPath(Transform t, Transform root) {
		string p = t.name;
		for (Transform k = t.parent; k != null && k != root; k = k.parent) p = k.name + "/" + p;
		return p;
	}
}
