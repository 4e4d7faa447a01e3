using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the part of Unity's scenes for the shell: builds the objects, names, tags, children and
/// inspector fields that the Splash, MainMenu and SelectionScreen scripts use. No art ships, so the
/// objects carry no sprites.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.Scenes["Splash"] = Splash;
		Engine.Scenes["MainMenu"] = MainMenu;
		Engine.Scenes["SelectionScreen"] = SelectionScreen;
	}

	/// <summary>One object: its name, parent and tag, at a local position.</summary>
	public static GameObject Obj(string name, GameObject parent = null, string tag = null, float x = 0f, float y = 0f)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		if (tag != null) go.tag = tag;
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	/// <summary>An object with an Image, shown or hidden.</summary>
	public static GameObject Img(string name, GameObject parent = null, bool shown = true, string tag = null, float x = 0f, float y = 0f)
	{
		GameObject go = Obj(name, parent, tag, x, y);
		go.AddComponent<Image>().enabled = shown;
		return go;
	}

	/// <summary>The splash scene holds the sound and ads controllers, which then live on.</summary>
	public static void Splash()
	{
		Obj("Splash").AddComponent<Splash>();
		GameObject sounds = Obj("SoundController");
		SoundController controller = sounds.AddComponent<SoundController>();
		foreach (System.Reflection.FieldInfo field in typeof(SoundController).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
			field.SetValue(controller, Obj(field.Name, sounds).AddComponent<AudioSource>());
		Obj("AdsController").AddComponent<AdsController>();
	}

	public static void MainMenu()
	{
		SplashManager menu = Obj("MainMenu").AddComponent<SplashManager>();
		menu.rateButton = Obj("RateButton", null, null, -200f, -150f);
		menu.moreButton = Obj("MoreButton", null, null, 0f, -150f);
		menu.musicButton = Obj("MusicButton", null, null, 200f, -150f);
		menu.playButton = Obj("PlayButton", null, null, -600f, 0f);
		menu.playButton.AddComponent<Button>();
		menu.playButton.AddComponent<PlayButtonScaling>().enabled = false;
		menu.playButton.AddComponent<PlayButtonMovingIn>().enabled = false;
	}

	public static void SelectionScreen()
	{
		GameObject manager = Obj("SelectionManager");
		SelectionManagerScript selection = manager.AddComponent<SelectionManagerScript>();
		Card("Character1");
		selection.char_2 = Card("Character2");
		selection.char_3 = Card("Character3");
		CharacterClicked clicked = manager.AddComponent<CharacterClicked>();
		clicked.LoadingScreen = Img("LoadingScreen");
		clicked.LoadingScreen.SetActive(false);
		clicked.CharLock = Obj("CharLock");
		Img("LockBackdrop", clicked.CharLock, false);
		GameObject popup = Obj("LockPopup", clicked.CharLock);
		popup.transform.localScale = new Vector3(0f, 0f, 0f);
		Obj("Cross", popup).AddComponent<Button>();
	}

	/// <summary>A character card: its picture, then its lock overlay.</summary>
	static GameObject Card(string name)
	{
		GameObject card = Obj(name);
		Img("Picture", card);
		Img("Lock", card);
		return card;
	}
}
