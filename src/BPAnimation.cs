/*
 * Drives the blood-pressure cuff tool. Each press swaps in the compressed image and rotates the
 * meter arrow down, and each release restores the image and lets the arrow fall back. On the sixth
 * press the tool is untagged, particles play, and the meter slides away. The cuff then returns to
 * its tray, the tray is handed to ToolsMoveOut, and the sugar hint appears. Constans.CHAR_NO picks
 * which collider and expression are used.
 */
using UnityEngine;
using System.Collections;

public class BPAnimation : MonoBehaviour
{

    /// <summary>
    /// Indexed with Constans.CHAR_NO - 1, so character 1 uses element 0.
    /// </summary>
    public GameObject[] bp_collider;

    public GameObject Compressed_BP;
    public GameObject BP_meter;
    public GameObject trayBP;
    public GameObject Manager;
    public Vector3 returnPosition;
    private ToolsMoveOutScript _toolsMoveOutScript;
    private HintAnimation _HintAnimationScript;
    private OnCollision_Script _OnCollision;

    public GameObject[] expression;
    private _FaceExpressions expressionscript;

    private SoundController _soundcontroller;
    private UnityEngine.UI.Image comp_bp, moving_bp;
    private BPmeter_Ani _BPmeter_ani;

    /// <summary>
    /// Counts accepted presses. It reaches 6 to finish and is then pushed to 7.
    /// </summary>
    private int clicks;

    void Start()
    {
        comp_bp = Compressed_BP.transform.GetComponent<UnityEngine.UI.Image>();
        moving_bp = transform.GetComponent<UnityEngine.UI.Image>();
        _BPmeter_ani = BP_meter.GetComponent<BPmeter_Ani>();
        _toolsMoveOutScript = Manager.GetComponent<ToolsMoveOutScript>();
        _HintAnimationScript = Manager.GetComponent<HintAnimation>();
        _OnCollision = Manager.GetComponent<OnCollision_Script>();
        // Constans.CHAR_NO must lie between 1 and expression.Length, or this index throws.
        expressionscript = expression[Constans.CHAR_NO - 1].GetComponent<_FaceExpressions>();
        clicks = 0;
        _soundcontroller = FindObjectOfType<SoundController>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PointerDown()
    {
        // Presses only count while the tool is tagged. Finishing clears the tag, so later presses
        // are ignored.
        if (gameObject.tag != "Untagged")
        {
            print("Click:" + clicks);
            _soundcontroller.ClickBP();
            clicks++;
            print("pointer down!");
            comp_bp.enabled = true;
            moving_bp.enabled = false;
            _BPmeter_ani.StartCoroutine("MoveBpArrow");

            // Presses one to five only move the arrow. The sixth also starts the finish sequence
            // below.
            if (clicks == 6)
            {
                gameObject.tag = "Untagged";
                _OnCollision.StartCoroutine("PlayParticles",bp_collider[Constans.CHAR_NO -1]);
                _soundcontroller.particlesEffect();
                _BPmeter_ani.StartCoroutine("MoveBackMeter");

                StartCoroutine("MoveBackBPTool");
                clicks++;     //Click will be 7 and will restrict other clicks

            }
        }
    }

    /// <summary>
    /// Not gated by the tag, so releases still swap the images and lower the arrow after the tool
    /// has finished.
    /// </summary>
    public void PointerUp()
    {

        print("Pointer Up");
        Compressed_BP.transform.GetComponent<UnityEngine.UI.Image>().enabled = false;
        transform.GetComponent<UnityEngine.UI.Image>().enabled = true;
        _BPmeter_ani.StartCoroutine("MoveBpArrow_down");
    }

    IEnumerator MoveBackBPTool()
    {

        print("Moving back BP tool!");
        // Waits two seconds after the sixth press, while the meter slides back, before the cuff is
        // reparented.
        yield return new WaitForSeconds(2f);


        // Both cuff images go under the tray at local zero, so they travel with the tray's tween
        // below.
        gameObject.transform.parent = trayBP.transform;
        Compressed_BP.transform.parent = trayBP.transform;
        gameObject.transform.localPosition = new Vector3(0, 0, 0);
        Compressed_BP.transform.localPosition = new Vector3(0, 0, 0);
        iTween.MoveTo(trayBP, iTween.Hash("position", returnPosition, "time", 0.2f, "islocal", true));
        StartCoroutine("ChangeImages");
    }

    IEnumerator ChangeImages()
    {
        // The 0.35 second wait outlasts the 0.2 second tray move, so the images swap once the tray
        // has arrived.
        yield return new WaitForSeconds(0.35f);
        gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
        gameObject.transform.parent.GetComponent<UnityEngine.UI.Image>().enabled = true;
        _toolsMoveOutScript.StartCoroutine("ToolMoveOut", trayBP);
        yield return new WaitForSeconds(2f);
        _HintAnimationScript.HintEnable("sugarcollider_hand");

    }



}
