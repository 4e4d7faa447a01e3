/*
 * Handles three trigger roles, chosen by this object's tag, for a collider named moving_jhilri: a
 * left slot, a right slot and a go-back spot. Each branch does four things: it turns off its own
 * collider so it fires once, reparents the jhilri under itself, tweens it to a local position and
 * swaps its image for its first child's image. Each branch also shows tap_text and plays a tap
 * sound through the shared SoundController. The left branch arms the trigger on the parent's
 * second child, so placement can continue after it.
 */
using UnityEngine;
using UnityEngine.UI;
public class jhilri_collider : MonoBehaviour {

    /// <summary>
    /// This flag is static, so every instance shares it. It goes true once the left slot is
    /// reached, and any instance's Start resets it to false.
    /// </summary>
    public static bool left_done;
    /// <summary>
    /// This is the static right-side counterpart of left_done, reset in the same way by Start.
    /// </summary>
    public static bool right_done;
    OnCollision_Script _CollsionScript;
    public GameObject GameManager;

    public GameObject tap_text;
    private SoundController _soundcontroller;
    // Use this for initialization
    void Start()
    {
        left_done = false;
        right_done = false;
        _CollsionScript = GameManager.GetComponent<OnCollision_Script>();
        _soundcontroller = FindObjectOfType<SoundController>();


    }
    private void OnTriggerEnter2D(Collider2D collider)
    {

        if (gameObject.tag == "JhilriColliderTag_left" && collider.name == "moving_jhilri")
        {
            _soundcontroller.PlayButtonTapSound();
            left_done = true;
            print("Jhilri collision left");
            _CollsionScript.StartCoroutine("ScaleTool", collider.gameObject);
            tap_text.SetActive(true);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            gameObject.transform.GetChild(0).GetComponent<Image>().enabled = false;
            // The old parent is retagged before the next-but-one line reparents the jhilri, while
            // collider.transform.parent still refers to it.
            collider.transform.parent.tag = "Untagged";
            collider.tag = "JhilriClickTag";
            collider.transform.parent = gameObject.transform;
            iTween.MoveTo(collider.gameObject, 
            iTween.Hash("position", new Vector3(-58f, 185f, 0f),
            "time", 0.1f, "islocal", true));
            collider.transform.GetComponent<Image>().enabled = false;
            collider.transform.GetChild(0).GetComponent<Image>().enabled = true;
            // This arms the collider on the parent's second child, so that trigger can respond
            // after the left placement.
            gameObject.transform.parent.GetChild(1).GetComponent<BoxCollider2D>().enabled = true;


        }
        if (gameObject.tag == "JhilriColliderTag_right" && collider.name == "moving_jhilri")
        {
            right_done = true;
            // A negative x scale mirrors the tap text horizontally for the right side.
            tap_text.transform.localScale = new Vector3(-1f, 1f, 1f);
            tap_text.SetActive(true);
            _soundcontroller.PlayButtonTapSound();
            // Subtracting 2 from x flips a unit scale, turning 1 into -1 and mirroring the jhilri.
            // Any other starting x is shifted rather than mirrored.
            collider.transform.localScale += new Vector3(-2f, 0f, 0f);
            print("Jhilri collision right");
            _CollsionScript.StartCoroutine("ScaleTool", collider.gameObject);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            // This removes the scale tween from the jhilri's current parent before the jhilri is
            // moved away from that parent.
            Destroy(collider.transform.parent.GetComponent<TweenScale>());
            gameObject.transform.GetChild(0).GetComponent<Image>().enabled = false;
            collider.transform.parent = gameObject.transform;
            collider.tag = "JhilriClickTag";
            iTween.MoveTo(collider.gameObject,
            iTween.Hash("position", new Vector3(53f, 185f, 0f),
            "time", 0.1f, "islocal", true));
            collider.transform.GetComponent<Image>().enabled = false;
            collider.transform.GetChild(0).GetComponent<Image>().enabled = true;
            
        }
        if (gameObject.tag == "JhilriGoBackTag" && collider.name == "moving_jhilri")
        {
            print("Jhilri go back collision");
            
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            _CollsionScript.StartCoroutine("ScaleTool", collider.gameObject);
            collider.transform.parent = gameObject.transform;
            collider.transform.GetComponent<Image>().enabled = false;
            collider.transform.GetChild(0).GetComponent<Image>().enabled = true;
           
            iTween.MoveTo(collider.gameObject, iTween.Hash
            ("position", new Vector3(-67f, collider.transform.localPosition.y, 0f),
            "time", 0.1f, "islocal", true));
            // A third click tag marks the jhilri as being in the go-back state.
            collider.tag = "JhilriClickTag3";
            _soundcontroller.PlayButtonTapSound();
            tap_text.SetActive(true);
        }

    }
}
