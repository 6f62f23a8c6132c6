using UnityEngine;
using System.Net;

public class BotUtility : MonoBehaviour {

	public string url = "http://localhost:8080/";
	public static BotUtility Instance {get; private set;}

	void Awake(){
		Instance = this;
	}

	public TrapPercentageContainer GetTrapPercentage(){
		return JsonUtility.FromJson<TrapPercentageContainer>(new WebClient().DownloadString(url + "traps.json"));
	}

	public void SendScreen(){
		new WebClient().UploadData(url + "screen.png", ScreenCapture.CaptureScreenshotAsTexture().EncodeToPNG());
	}
}
