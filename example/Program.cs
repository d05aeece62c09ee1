// The start: does the Unity player's part. It starts on Title and reads typed commands until its input ends:
//   press <object> <method>   a button: calls the method of a component on that object of the current scene
//   toggle <object>           flips that toggle and calls its handler
//   wait <seconds>            runs that many seconds of frames, then prints one status line
//   load <scene>              opens a scene, as the editor's play button does
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	public static void Main(){
		Host.buildScene = Scenes.build;
		Host.load("Title");
		Host.step();
		string line;
		while((line = Console.ReadLine()) != null){
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(w.Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			run(w);
			Host.step();
		}
	}

	static void run(string[] w){
		GameObject g = w.Length > 1 ? GameObject.Find(w[1]) : null;
		if(w[0] == "wait" && w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)){
			Host.run(seconds);
			Console.WriteLine(status());
		}else if(w[0] == "load" && w.Length == 2){
			Application.LoadLevel(w[1]);
		}else if(w[0] == "press" && w.Length == 3 && g != null){
			g.SendMessage(w[2]);
		}else if(w[0] == "toggle" && w.Length == 2 && Scenes.toggles.ContainsKey(w[1])){
			UnityEngine.UI.Toggle t = g.GetComponent<UnityEngine.UI.Toggle>();
			t.isOn = !t.isOn;
			Scenes.toggles[w[1]]();
		}else{
			Console.WriteLine("unknown: " + string.Join(" ", w));
		}
	}

	public static string status(){
		string s = "[" + Application.loadedLevelName + "] coins: " + PlayerPrefs.GetInt("total_coin", 0) + ", stage: " + (Config.getCurrentStage() + 1);
		if(Application.loadedLevelName == "Main"){
			s += ", hero life: " + PowerManager.instance.heroLifeBar.transform.localScale.x.ToString("0.00", CultureInfo.InvariantCulture)
				+ ", boss life: " + PowerManager.instance.bossLifeBar.transform.localScale.x.ToString("0.00", CultureInfo.InvariantCulture);
		}
		return s;
	}
}
