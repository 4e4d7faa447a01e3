/*
 * On first launch, selects and unlocks character 1 and locks 2 and 3. Every launch then turns
 * music and effects on, sets level 1 and loads the main menu.
 */
using UnityEngine;

public class Splash : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
		if (!MyUtils.GetBool(MyConstants.KEY_IS_APP_LAUNCHED_FIRST_TIME))
		{
			MyUtils.SetInt(MyConstants.SELECTED_CHARACTER, 1);
			MyUtils.SetBool(MyConstants.CHAACTER_1, true);
			MyUtils.SetBool(MyConstants.CHAACTER_2, false);
			MyUtils.SetBool(MyConstants.CHAACTER_3, false);
		}

		MyUtils.SetBool(MyConstants.KEY_SOUND, true);
		MyUtils.SetBool(MyConstants.SFX_KEY_SOUND, true);
		MyUtils.SetInt(MyConstants.SELECTED_LEVEL, 1);
		MyUtils.SetBool(MyConstants.KEY_IS_APP_LAUNCHED_FIRST_TIME, true);

		Application.LoadLevel("MainMenu");
	}
}
