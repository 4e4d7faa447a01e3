/*
 * Acts as a trigger target for the dragged object named moving_jhilri, and the target's own tag
 * picks one of three branches. Each branch disables its own collider so it fires once, reparents
 * the dragged object under the target and snaps it to a local spot in 0.1 s. It then swaps that
 * object's image for its first child's, retags it and shows tap_text, so the next click in
 * Jhilri_Animation takes the matching step.
 */
using UnityEngine;


public class Lung_Collider : MonoBehaviour {
    private GameObject lung1;
    private GameObject lung2;
    /// <summary>
    /// Static, so every Lung_Collider writes the same pair and every instance's Start clears it;
    /// Jhilri_Animation reads them to choose which lung to remove.
    /// </summary>
    public static bool lungleft_done;
    public static bool lungright_done;
    private OnCollision_Script _CollsionScript;
    public GameObject GameManager;
    public GameObject tap_text;
    private SoundController _soundcontroller;

	void Start ()
    {
        print("Start of Lung Collider");
        lungleft_done = false;
        lungright_done = false;
        _CollsionScript = GameManager.GetComponent<OnCollision_Script>();
        _soundcontroller = FindObjectOfType<SoundController>();

    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        // Right target: sets lungright_done and enables the collider on the parent's first child,
        // which makes that target the next to receive a drop.
        if (this.gameObject.tag == "LungColliderTag_right" && collider.name == "moving_jhilri" )
        {
            print("Lung Collide right");
            _soundcontroller.PlayButtonTapSound();
            _CollsionScript.StartCoroutine("ScaleTool", collider.gameObject);
            // Destroys the TweenScale on the dragged object's parent, so the pulse is removed
            // rather than just paused.
            Destroy(collider.transform.parent.GetComponent<TweenScale>());
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            this.gameObject.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled = false;
            collider.transform.parent = this.gameObject.transform;
            iTween.MoveTo(collider.gameObject, iTween.Hash("position", new Vector3(82, 185 , 0), "time", 0.1f, "islocal", true));
            collider.transform.GetComponent<UnityEngine.UI.Image>().enabled = false;
            collider.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled = true;
            this.gameObject.transform.parent.GetChild(0).GetComponent<BoxCollider2D>().enabled = true;
            lungright_done = true;
            collider.tag = "JhilriClickTag";
            tap_text.SetActive(true);
        }

        // Left target: works like the right branch but sets lungleft_done, widens the dragged
        // object's x scale by 2 and resets tap_text's scale to 1.
        if (this.gameObject.tag == "LungColliderTag_left" && collider.name == "moving_jhilri")
        {
            print("Lung Collide left");
            collider.transform.localScale += new Vector3(2, 0, 0);
            _soundcontroller.PlayButtonTapSound();
            _CollsionScript.StartCoroutine("ScaleTool", collider.gameObject);
            Destroy(collider.transform.parent.GetComponent<TweenScale>());
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
           this.gameObject.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled = false;
            collider.transform.parent = this.gameObject.transform;
            iTween.MoveTo(collider.gameObject, iTween.Hash("position", new Vector3(-73, 185, 0), "time", 0.1f, "islocal", true));
            collider.transform.GetComponent<UnityEngine.UI.Image>().enabled = false;
            collider.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled = true;
            lungleft_done = true;
            collider.tag = "JhilriClickTag";
            tap_text.transform.localScale = new Vector3(1, 1, 1);
            tap_text.SetActive(true);
        }

        // Return target: it sets no flag and only retags the object JhilriClickTag2, which is the
        // tag Jhilri_Animation needs before it brings a lung back.
        if(this.gameObject.tag == "LungGoBackTag" && collider.name == "moving_jhilri")
        {
            print("Lung go back collide");
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            _soundcontroller.PlayButtonTapSound();
            collider.transform.parent = this.gameObject.transform;
            collider.transform.GetComponent<UnityEngine.UI.Image>().enabled = false;
            iTween.MoveTo(collider.gameObject, iTween.Hash("position", new Vector3(-65, 170, 0), "time", 0.1f, "islocal", true));
            collider.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled = true;
            collider.tag = "JhilriClickTag2";
            tap_text.SetActive(true);

        }
    }
}
