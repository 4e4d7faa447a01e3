/*
 * Drives a click-and-drag sequence for one dragged UI tool, using iTween to move paired left and
 * right layers and lungs out of place and back. JhilriPointerClick picks the step from three
 * inputs: the object's current tag, four private progress flags, and the static flags of
 * jhilri_collider and Lung_Collider. Lung_Collider sets its flags and retags the tool when the
 * tool enters one of its trigger targets. Each step then retags the object, so the next drop or
 * click lands in the following step. MovingToolsTag is what lets JhilriBeginDrag and JhilriDrag
 * move the tool. Delayed coroutines show hints, play sounds and, after the last step, return the
 * tool to its tray.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Jhilri_Animation : MonoBehaviour {
    public GameObject layer_left;
    public GameObject layer_right;
    public GameObject tray_jhilri;
    public GameObject lung_left;
    public GameObject lung_right;
    public GameObject lung_c;
    public GameObject jhilri_c;
    public GameObject vein_c;
    public GameObject strecher_handle;
    public GameObject skeleton_c_hint;
    public GameObject strecher_hint;
    public GameObject tap_text;

    /// <summary>
    /// First child of this object; MoveBack and ChangeImages hide its image when the tool goes back
    /// to the tray.
    /// </summary>
    GameObject jhilri_inposition;
    private ToolsMoveOut_2 _toolsMoveOutScript;
    private ToolsMoveIn_2 _toolsMoveInScript;
    public GameObject GameManager;
    private ToolLockCount_2 _toolLockCount;
    private SoundController _soundcontroller;

    /// <summary>
    /// Progress flags for the click sequence: Start clears them, and afterwards each is only ever
    /// set to true, so every step runs forward once.
    /// </summary>
    bool layers_remove;
    bool lungs_remove;
    bool leftlung_back;
    bool lefttissue_back;

    private OnCollision_Script _CollsionScript;
    void Start()
    {
        // Needs at least one child, and a GameManager carrying ToolsMoveOut_2, ToolsMoveIn_2,
        // ToolLockCount_2 and OnCollision_Script, because later calls go through these cached
        // references; FindObjectOfType takes the first SoundController it finds in the scene.
        jhilri_inposition = gameObject.transform.GetChild(0).gameObject;
        _toolsMoveOutScript = GameManager.GetComponent<ToolsMoveOut_2>();
        _toolsMoveInScript = GameManager.GetComponent<ToolsMoveIn_2>();
        _toolLockCount = GameManager.GetComponent<ToolLockCount_2>();
        layers_remove = false;
        lungs_remove = false;
        leftlung_back = false;
        lefttissue_back = false;
        _CollsionScript = GameManager.GetComponent<OnCollision_Script>();
        _soundcontroller = FindObjectOfType<SoundController>();
    }

    /// <summary>
    /// Called on pointer click. The four top-level blocks test the tag as it stands at each test,
    /// so a block that retags the object to MovingToolsTag or Untagged keeps every later block from
    /// running on the same click.
    /// </summary>
    public void JhilriPointerClick()
    {
        ///FIRST LAYER
        if (gameObject.tag == "JhilriClickTag")
        {
            if (!layers_remove)
            {
                // Left-layer step, only when the left flag is set and the right is not. The tool
                // becomes draggable (MovingToolsTag) and its first child gets a scale pulse and
                // hint image for the next drop.
                if (jhilri_collider.left_done && !jhilri_collider.right_done)
                {
                    // All moves here use local coordinates over 1 second; the layer keeps its y
                    // and only its x changes, e.g. to -315.
                    iTween.MoveTo(layer_left, iTween.Hash("position", new Vector3(-315, layer_left.transform.localPosition.y, 0), "time", 1, "islocal", true));
                    iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-250, gameObject.transform.localPosition.y, 0), "time", 1, "islocal", true));
                    iTween.MoveTo(tray_jhilri, iTween.Hash("position", new Vector3(-7, 60, 0), "time", 1, "islocal", true));

                    _soundcontroller.PlayPopupWooshSound();

                    gameObject.tag = "MovingToolsTag";
                    gameObject.transform.GetChild(0).tag = "MovingToolsTag";
                    StartCoroutine("JhilriHint", "layer");

                    gameObject.transform.GetChild(0).GetComponent<TweenScale>().enabled = true;
                    gameObject.transform.GetChild(0).GetChild(0).GetComponent<Image>().enabled = true;
                    tap_text.SetActive(false);
                }

                // Right-layer step: it sets layers_remove but leaves the object Untagged, so the
                // lung block below is skipped on this click. It also enables the collider on
                // lung_c's second child and brings the pliers tray in.
                if (jhilri_collider.right_done)
                {
                    iTween.MoveTo(layer_right, iTween.Hash("position", new Vector3(315, layer_left.transform.localPosition.y, 0), "time", 1, "islocal", true));
                    iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(260, gameObject.transform.localPosition.y, 0), "time", 1, "islocal", true));
                    iTween.MoveTo(tray_jhilri, iTween.Hash("position", new Vector3(-7, 60, 0), "time", 1, "islocal", true));
                    _soundcontroller.PlayPopupWooshSound();
                    lung_c.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = true;
                    gameObject.tag = "Untagged";
                    gameObject.transform.GetChild(0).tag = "MovingToolsTag";
                    layers_remove = true;
                    StartCoroutine("Plier_Scissor_Hints", "PlierColliderTag");
                    // GameObject.Find only returns active objects, so tray_pliers must be active
                    // at this point.
                    _toolsMoveInScript.StartCoroutine("ToolMoveIn", GameObject.Find("tray_pliers").gameObject);
                    _CollsionScript.StartCoroutine("PlayParticles", jhilri_c);
                    StartCoroutine("PlayParticleSound");
                    tap_text.SetActive(false);
                }
            }
        }

        // Lung stage, reached once layers_remove is set and a Lung_Collider trigger has retagged
        // the tool JhilriClickTag.
        if (gameObject.tag == "JhilriClickTag" && layers_remove)
        {
            print("Lungs remove");
            print("Left:" + Lung_Collider.lungleft_done);
            print("Right" + Lung_Collider.lungright_done);
            // The right branch requires lungleft_done to be false, so at most one branch runs per
            // click. The left branch ends the lung stage by setting lungs_remove and bringing the
            // scissors tray in.
            if (Lung_Collider.lungleft_done)
            {
                print("Remove left lung");
                iTween.MoveTo(lung_left, iTween.Hash("position", new Vector3(-310, lung_left.transform.localPosition.y, 0), "time", 1, "islocal", true));
                iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-208, gameObject.transform.localPosition.y, 0), "time", 1, "islocal", true));
                iTween.MoveTo(tray_jhilri, iTween.Hash("position", new Vector3(-7, 60, 0), "time", 1, "islocal", true));
                gameObject.tag = "Untagged";
                _soundcontroller.PlayPopupWooshSound();
                _toolsMoveInScript.StartCoroutine("ToolMoveIn", GameObject.Find("tray_scissors").gameObject);
                StartCoroutine("Plier_Scissor_Hints", "ScissorColliderTag");
                lungs_remove = true;
                _CollsionScript.StartCoroutine("PlayParticles", lung_c);
                StartCoroutine("PlayParticleSound");
                tap_text.SetActive(false);
            }

            // Removing the right lung keeps the tool draggable and starts the lung hint, so it can
            // be dropped on the next lung target.
            if (Lung_Collider.lungright_done && !Lung_Collider.lungleft_done)
            {
                print("Remove right lung");
                iTween.MoveTo(lung_right, iTween.Hash("position", new Vector3(310, lung_right.transform.localPosition.y, 0), "time", 1, "islocal", true));
                iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(218, gameObject.transform.localPosition.y, 0), "time", 1, "islocal", true));
                gameObject.tag = "MovingToolsTag";
                StartCoroutine("JhilriHint", "lung");
                gameObject.transform.GetChild(0).GetComponent<TweenScale>().enabled = true;
                gameObject.transform.GetChild(0).GetChild(0).GetComponent<Image>().enabled = true;
                _soundcontroller.PlayPopupWooshSound();
                tap_text.SetActive(false);
            }
        }

        // Return stage, entered after a LungGoBackTag trigger retags the tool JhilriClickTag2. The
        // first such click returns the left lung and the following one returns the right.
        if (gameObject.tag == "JhilriClickTag2" && lungs_remove)
        {
            if (!leftlung_back)
            {
                _soundcontroller.PlayPopupWooshSound();
                print("Bring left lung back");
                // Destroys the first grandchild under lung_c's first child before the left lung
                // slides to x = -180. It then enables the collider on lung_c's third child for the
                // next drop.
                Destroy(lung_c.transform.GetChild(0).GetChild(0).gameObject);
                iTween.MoveTo(lung_left, iTween.Hash("position", new Vector3(-180, lung_left.transform.localPosition.y, 0), "time", 1, "islocal", true));
                iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-78, gameObject.transform.localPosition.y, 0), "time", 1, "islocal", true));
                leftlung_back = true;
                gameObject.tag = "MovingToolsTag";
                lung_c.transform.GetChild(2).GetComponent<BoxCollider2D>().enabled = true;
                gameObject.transform.GetChild(0).GetComponent<TweenScale>().enabled= false;
                StartCoroutine("JhilriHint_back", "lung");
                tap_text.SetActive(false);
            }
            else
            {
                print("Bring right lung back");
                _soundcontroller.PlayPopupWooshSound();
                Destroy(lung_c.transform.GetChild(1).GetChild(0).gameObject);
                // As with the right layer above, the y value comes from the left side.
                iTween.MoveTo(lung_right, iTween.Hash("position", new Vector3(180, lung_left.transform.localPosition.y, 0), "time", 1, "islocal", true));
                iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-235, gameObject.transform.localPosition.y, 0), "time", 1, "islocal", true));
                // GoToTissueCollider waits 0.45 s, then reparents the tool under lung_c's first
                // child and starts a new local move to x = -208.
                StartCoroutine("GoToTissueCollider");
                gameObject.tag = "Untagged";
                _CollsionScript.StartCoroutine("PlayParticles", lung_c);
                StartCoroutine("PlayParticleSound");
                tap_text.SetActive(false);
                StartCoroutine("skeleton_gobckhint");
                // Shows the tissue image on the first child of the object named tray and slides
                // the tray to local (93, -480) over 1.8 s. The tissue is retagged
                // SkeletonGoBackColliderTag with its collider enabled, and the tray whoosh plays
                // 0.3 s later.
                GameObject tray = GameObject.Find("tray");
                GameObject tissue_obj = tray.transform.GetChild(0).gameObject;
                tissue_obj.GetComponent<Image>().enabled = true;
                iTween.MoveTo(tray, iTween.Hash("position", new Vector3(93, -480, 0), "time", 1.8f, "islocal", true));
                StartCoroutine("PlayTrayWhoosh");
                tissue_obj.tag = "SkeletonGoBackColliderTag";
                tissue_obj.GetComponent<BoxCollider2D>().enabled = true;
            }
        }

        // Final stage on JhilriClickTag3. The first click returns the left layer and enables the
        // collider on jhilri_goback; the second returns the right layer and sends the tool back to
        // its tray.
        if (gameObject.tag == "JhilriClickTag3")
        {
            if (!lefttissue_back)
            {
                print("Bring Left Tissue Back");
                _soundcontroller.PlayPopupWooshSound();
                Destroy(jhilri_c.transform.GetChild(0).GetChild(1).gameObject);
                iTween.MoveTo(layer_left, iTween.Hash("position", new Vector3(-121, lung_left.transform.localPosition.y, 0), "time", 1, "islocal", true));
                iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-15, gameObject.transform.localPosition.y, 0), "time", 1, "islocal", true));

                lefttissue_back = true;
                gameObject.tag = "MovingToolsTag";
                GameObject.Find("jhilri_goback").GetComponent<BoxCollider2D>().enabled = true;
                StartCoroutine("JhilriHint_back", "layer");
                gameObject.transform.GetChild(0).GetComponent<TweenScale>().enabled = false;
                gameObject.transform.GetChild(0).GetChild(0).GetComponent<Image>().enabled = false;
                tap_text.SetActive(false);
            }
            else
            {
                print("Bring right Tissue Back");
                _soundcontroller.PlayPopupWooshSound();
                Destroy(jhilri_c.transform.GetChild(1).GetChild(1).gameObject);
                iTween.MoveTo(layer_right, iTween.Hash("position", new Vector3(112, lung_left.transform.localPosition.y, 0), "time", 1, "islocal", true));
                iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-274, gameObject.transform.localPosition.y, 0), "time", 1, "islocal", true));
                gameObject.tag = "Untagged";
                // The tray moves over 1.5 s while MoveBack waits 1 s before reparenting the tool
                // into it; strecherhint fires after 2 s.
                iTween.MoveTo(tray_jhilri, iTween.Hash("position", new Vector3(-7, 60, 0), "time", 1.5f, "islocal", true));
                StartCoroutine("MoveBack");
                StartCoroutine("strecherhint");
                StartCoroutine("PlayParticleSound");
                tap_text.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Only an object tagged MovingToolsTag reacts. Its pulsing child is hidden, reset to scale 1
    /// and stopped, and this object's own image is shown for the drag.
    /// </summary>
    public void JhilriBeginDrag()
    {
            print("Begin Drag");
            if (gameObject.tag == "MovingToolsTag")
            {
                print("Begin Drag Done");
                print(gameObject.name);
                gameObject.GetComponent<Image>().enabled = true;
                gameObject.transform.GetChild(0).GetComponent<Image>().enabled = false;
                gameObject.transform.GetChild(0).localScale = new Vector3(1, 1, 1);
                gameObject.transform.GetChild(0).GetComponent<TweenScale>().enabled = false;
                gameObject.transform.GetChild(0).GetChild(0).GetComponent<Image>().enabled = false;

            }

    }

    /// <summary>
    /// On each drag event while tagged MovingToolsTag, ScreenToWorldPoint with z = 10 places the
    /// object 10 world units in front of the main camera, under the pointer. The position is read
    /// from Input.mousePosition rather than from the pointer event.
    /// </summary>
    public void JhilriDrag()
    {
            print("Drag");
            if (gameObject.tag == "MovingToolsTag")
            {
                print("Jhilri Dragging");
                print(gameObject.name);
                gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));

            }

    }

    /// <summary>
    /// The 1 s wait lets the click's 1 s moves finish. The tool then becomes a child of tray_jhilri
    /// and eases to local (-130, 130) in 0.35 s.
    /// </summary>
    IEnumerator MoveBack()
    {
        yield return new WaitForSeconds(1);
        gameObject.transform.parent = tray_jhilri.transform;
        jhilri_inposition.GetComponent<Image>().enabled = false;
        gameObject.GetComponent<Image>().enabled = true;
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-130, 130, 0), "time", 0.35f, "islocal", true));
        StartCoroutine("ChangeImages", gameObject);
    }

    /// <summary>
    /// The 0.35 s wait matches the move in MoveBack, so the images swap on arrival: the tray image
    /// takes over, the tool's image is hidden, and the tray is sent out through ToolsMoveOut_2.
    /// </summary>
    IEnumerator ChangeImages(GameObject tool)
    {
        yield return new WaitForSeconds(0.35f);
        print("Changing Jhilri Images");
        tray_jhilri.GetComponent<Image>().enabled = true;
        tool.transform.GetComponent<Image>().enabled = false;
        jhilri_inposition.GetComponent<Image>().enabled = false;
        iTween.MoveTo(tool, iTween.Hash("position", new Vector3(0, 0, 0), "time", 0.35f, "islocal", true));
        _toolsMoveOutScript.StartCoroutine("ToolMoveOut", tray_jhilri);
        strecher_handle.tag = "Untagged";
    }

    IEnumerator GoToTissueCollider()
    {
        yield return new WaitForSeconds(0.45f);
        gameObject.transform.parent = lung_c.transform.GetChild(0);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-208, gameObject.transform.localPosition.y, 0), "time", 0.5f, "islocal", true));
    }

    /// <summary>
    /// After 1.5 s, enables the image on the third child of every active object carrying the given
    /// tag, so each such object needs at least three children.
    /// </summary>
    IEnumerator Plier_Scissor_Hints(string type)
    {
        yield return new WaitForSeconds(1.5f);
        GameObject[] obj = GameObject.FindGameObjectsWithTag(type);
        foreach (GameObject g in obj)
        {
            g.transform.GetChild(2).GetComponent<Image>().enabled = true;
        }
    }

    /// <summary>
    /// The 1 s delay matches the 1 s moves started by the click. "layer" shows the hint under
    /// jhilri_c's second child; any other value shows the hint under lung_c's first child.
    /// </summary>
    IEnumerator JhilriHint(string type)
    {
        yield return new WaitForSeconds(1);
        if (type == "layer")
        {
            jhilri_c.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = true;
        }
        else
        {
            lung_c.transform.GetChild(0).GetChild(0).GetComponent<Image>().enabled = true;
        }
    }

    /// <summary>
    /// Sets the hint's TweenPosition endpoints before enabling its image: x 138 to -12 for "layer",
    /// x 100 to -40 otherwise. It then turns the tool child's scale tween and hint image back on.
    /// </summary>
    IEnumerator JhilriHint_back(string type)
    {
        yield return new WaitForSeconds(1.5f);
        if (type == "layer")
        {
            GameObject layer_hint = jhilri_c.transform.GetChild(1).GetChild(1).gameObject;
            layer_hint.transform.GetComponent<TweenPosition>().from = new Vector3(138, -17, 0);
            layer_hint.transform.GetComponent<TweenPosition>().to = new Vector3(-12, -17, 0);
            layer_hint.GetComponent<Image>().enabled = true;
            gameObject.transform.GetChild(0).GetComponent<TweenScale>().enabled = true;
            gameObject.transform.GetChild(0).GetChild(0).GetComponent<Image>().enabled = true;
        }
        else
        {
            GameObject lung_hint = lung_c.transform.GetChild(1).GetChild(0).gameObject;
            lung_hint.transform.GetComponent<TweenPosition>().from = new Vector3(100, 0, 0);
            lung_hint.transform.GetComponent<TweenPosition>().to = new Vector3(-40, 0, 0);
            lung_hint.GetComponent<Image>().enabled = true;
            gameObject.transform.GetChild(0).GetComponent<TweenScale>().enabled = true;
            gameObject.transform.GetChild(0).GetChild(0).GetComponent<Image>().enabled = true;
        }
    }

    /// <summary>
    /// After 1.5 s, points skeleton_c_hint's tween from y -100 to y 170 and shows it.
    /// </summary>
    IEnumerator skeleton_gobckhint()
    {
        yield return new WaitForSeconds(1.5f);
        print("Skeleton Go back hint");
        skeleton_c_hint.GetComponent<TweenPosition>().from = new Vector3(0, -100, 0);
        skeleton_c_hint.GetComponent<TweenPosition>().to = new Vector3(0, 170, 0);
        skeleton_c_hint.GetComponent<Image>().enabled = true;
    }

    /// <summary>
    /// After 2 s, shows strecher_hint and plays the ProgressBar's TweenPosition forward;
    /// ProgressBar must be active for GameObject.Find to return it.
    /// </summary>
    IEnumerator strecherhint()
    {
        yield return new WaitForSeconds(2);
        strecher_hint.GetComponent<Image>().enabled = true;
        GameObject.Find("ProgressBar").GetComponent<TweenPosition>().PlayForward();
    }

    /// <summary>
    /// The 0.2 s delay puts the particle sound just after the woosh played on the same click.
    /// </summary>
    IEnumerator PlayParticleSound()
    {
        yield return new WaitForSeconds(0.2f);
        _soundcontroller.particlesEffect();
    }

    IEnumerator PlayTrayWhoosh()
    {
        yield return new WaitForSeconds(0.3f);
        _soundcontroller.PlayPopupWooshSound();
    }
}
