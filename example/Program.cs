using UnityEngine;

/// <summary>
/// The start: does Unity's part for the first scenes and plays them as a person would, printing
/// what the game does (scene loads, music and sounds, ads, URLs) as it happens.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.Load("Splash");
		Engine.Run(0.1f);
		Say("first launch: character " + PlayerPrefs.GetInt(MyConstants.SELECTED_CHARACTER) + " selected, unlocked 1/2/3: "
			+ MyUtils.GetBool(MyConstants.CHAACTER_1) + "/" + MyUtils.GetBool(MyConstants.CHAACTER_2) + "/" + MyUtils.GetBool(MyConstants.CHAACTER_3)
			+ ", music " + MyUtils.GetBool(MyConstants.KEY_SOUND) + ", effects " + MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)
			+ ", level " + PlayerPrefs.GetInt(MyConstants.SELECTED_LEVEL));
		Engine.Run(3f);

		Say("tap Play");
		Object.FindObjectOfType<SplashManager>().PlayClicked(GameObject.Find("PlayButton"));
		Engine.Run(1f);

		CharacterClicked characters = Object.FindObjectOfType<CharacterClicked>();
		Say("tap the locked character 2");
		characters.CharaterClick(2);
		Engine.Run(1f);
		Say("close the lock pop-up");
		characters.CrossClicked(GameObject.Find("Cross"));
		Engine.Run(1f);

		Say("tap character 1");
		characters.CharaterClick(1);
		for (int frame = 0; frame < 500 && Application.loadedLevelName != "GamePlay_1"; frame++) Engine.Step();
		Say("now in " + Application.loadedLevelName);
	}

	static void Say(string line)
	{
		System.Console.WriteLine("-- " + line);
	}
}
