/*
 * When the object named "moving_tongs" touches the heart while it is tagged "HeartTag", the heart
 * is attached under the tongs and carried with them, and the hand tray slides away after a
 * one-second delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class Heart_Tong_Collider : MonoBehaviour {

    private OnCollision_Script _CollsionScript;
    public GameObject GameManager;
    public GameObject hand_tray;

    void Start()
    {
        _CollsionScript = GameManager.GetComponent<OnCollision_Script>();
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (gameObject.tag == "HeartTag" && collider.name == "moving_tongs")
        {
            print("Tong Collision");
            collider.transform.parent.tag = "Untagged";
            // Clearing the heart's tag makes the attach happen only once.
            gameObject.tag = "Untagged";
            collider.tag = "MovingToolsTag";
            _CollsionScript.StartCoroutine("ScaleTool", collider.gameObject);
            collider.GetComponent<BoxCollider2D>().enabled=false;
            gameObject.transform.parent = collider.transform;
            // As first sibling the heart draws behind the tongs' own image, at a position local to
            // the tongs.
            gameObject.transform.SetAsFirstSibling();
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-67, 226, 0), "time", 0.1f, "islocal", true));
            gameObject.transform.GetChild(0).GetComponent<Image>().enabled = false;
            //Go back tray
            iTween.MoveTo(hand_tray, iTween.Hash("position", new Vector3(94, -480, 0), "time", 0.5f, "islocal", true, "delay",1.0f));
        }
        
    }
}
