using UnityEngine;

public class HintAnimation : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

    //Used to enable my hint on right tool
    public void HintEnable(string name)
    {
        // Finds by name; returns null if no active object has that name.
        GameObject game = GameObject.Find(name);
        if (name != "sugarcollider_hand")
        {
            game.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled = true;
        }
        else
        {
            // The sugar collider's hint image is child 1, while other tools use child 0.
            game.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().enabled = true;
        }
    }
}
