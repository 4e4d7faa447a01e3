/*
 * Snaps a dragged injection into its slot when a collider named injection_body enters this
 * trigger. The trigger removes its first child, turns its own collider off and clears the tag on
 * the body's grandparent. It then reparents the body under itself and tweens it to a fixed local
 * pose. The shared OnCollision_Script runs ScaleTool on the body, and SoundController plays a tap.
 */
using UnityEngine;

public class injection_collider : MonoBehaviour {
    TweenScale tween;
    public GameObject GameManager;
    OnCollision_Script _CollsionScript;
    SoundController _soundcontroller;

    // Use this for initialization
    void Start () {

        _CollsionScript = GameManager.GetComponent<OnCollision_Script>();
        _soundcontroller = FindObjectOfType<SoundController>();
    }
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (gameObject.tag == "InjectionColliderTag" && collider.name == "injection_body")
        {
            print("Injection Collision");
            _CollsionScript.StartCoroutine("ScaleTool", collider.gameObject);
            Destroy(gameObject.transform.GetChild(0).gameObject);
            // Turning off the collider makes this a one-shot trigger, so later entries are not
            // reported.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            // This assumes the body has both a parent and a grandparent.
            GameObject injection_body = collider.transform.parent.gameObject;
            GameObject injection = injection_body.transform.parent.gameObject;
            injection.tag = "Untagged";

            
            injection_body.transform.SetParent(gameObject.transform);
            // The move is local because the body was just reparented, so (52, -40) is measured
            // from this trigger.
            iTween.MoveTo(injection_body, iTween.Hash("position", new Vector3(52f, -40f, 0f),
            "time", 0.1f, "islocal", true));
            iTween.RotateTo(injection_body, iTween.Hash("z", 30f, "time", 0.1f));
           
            _soundcontroller.PlayButtonTapSound();
        }
        
    }

}
