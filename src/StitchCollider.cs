/*
 * Counts stitches cut by the sewing tool. Each cut collider reacts once to the object named
 * moving_sew: it removes its first child, disables itself, takes the sew under itself, and plays
 * the cut sound and animation. On the eighth cut it also starts the sew's MoveBack coroutine.
 */
using UnityEngine;
using UnityEngine.UI;

public class StitchCollider : MonoBehaviour
{

    public GameObject moving_sew;
    sew_animation _sewing_ani;
    /// <summary>
    /// Static, so all stitch colliders share one count; each instance's Start resets it to 0.
    /// </summary>
    static int stitch = 0;

    SoundController _soundcontroller;
	// Use this for initialization
	void Start () {
        stitch = 0;
        _sewing_ani = moving_sew.GetComponent<sew_animation>();
         _soundcontroller = FindObjectOfType<SoundController>();
	}

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (this.gameObject.tag == "StitchCutColliderTag")
        {
            if (collider.name == "moving_sew")
            {
                print("stitch cut collide");
                stitch++;
                Destroy(this.gameObject.transform.GetChild(0).gameObject);
                // Disabled so each stitch counts only once.
                this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                // Untagging both makes drag handlers that check the tag, as those in these files
                // do, stop responding.
                collider.transform.parent.tag = "Untagged";
                collider.gameObject.tag = "Untagged";
                collider.transform.parent = this.gameObject.transform;
                // Moving the sew to the last sibling draws it on top of the stitch's other
                // children in the UI hierarchy.
                collider.transform.SetAsLastSibling();

                iTween.MoveTo(collider.gameObject, iTween.Hash("position", new Vector3(10f, -65f, 0), "time", 0.1f, "islocal", true));

                _soundcontroller.PlayStitchesSound();
                _sewing_ani.StartCoroutine("SewAnimation", "Cut");
                // Checks equality, so the finishing step runs once, at exactly the eighth cut.
                if (stitch == 8)
                {
                    _soundcontroller.particlesEffect();
                    _sewing_ani.StartCoroutine("MoveBack", "tray_medicine");
                }
            }
        }
    }
}
