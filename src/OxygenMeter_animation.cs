/*
 * Runs the oxygen machine once the mask is on. ToolsMoveIn slides the machine in two steps and
 * then starts a counter that raises the reading from 50 every 0.1 seconds. When the counter hits a
 * random target, the machine slides out and the sound stops. The mask then returns to its tray,
 * the images swap, the tray goes to ToolsMoveOut, and the thermometer hint appears.
 */
using UnityEngine;
using System.Collections;

public class OxygenMeter_animation : MonoBehaviour {

    public GameObject[] oxy_collider;

    public GameObject Manager;

    /// <summary>
    /// Reused for each temporary TweenPosition. Each tween is destroyed after its duration so the
    /// next one starts from where it ended.
    /// </summary>
    private TweenPosition Tween;
    private int randomNo;
    private UnityEngine.UI.Text OxyText;
	private UnityEngine.UI.Text movingTherm_text;
    public GameObject trayOxy;
    public GameObject movingOxy;
    private ToolsMoveOutScript _toolsMoveOutScript;
    private HintAnimation _HintAnimationScript;
    private OnCollision_Script _OnCollision;
    private SoundController _soundcontroller;

    /// <summary>
    /// Starts at 50 and is never reset in this class, so a later count would continue from the
    /// previous value.
    /// </summary>
    private int oxygenReading = 50;

    // Use this for initialization
    void Start () {
        OxyText = gameObject.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>();
        _toolsMoveOutScript = Manager.GetComponent<ToolsMoveOutScript>();
        _HintAnimationScript = Manager.GetComponent<HintAnimation>();
        _OnCollision = Manager.GetComponent<OnCollision_Script>();
        _soundcontroller = FindObjectOfType<SoundController>();

    }

    IEnumerator ToolsMoveOut()
    {
        yield return new WaitForSeconds(1f);
        Tween = gameObject.AddComponent<TweenPosition>();

        Tween.from = gameObject.transform.localPosition;
  
        // This is a small nudge to x 112; the second tween then carries the machine off to x 612.
        Tween.to = new Vector2(112, gameObject.transform.localPosition.y);
        Tween.duration = 0.08f;
        Tween.enabled = true;
        yield return new WaitForSeconds(0.08f);
        Destroy(Tween);


        yield return new WaitForSeconds(0.01f);
        Tween = gameObject.AddComponent<TweenPosition>();
        Tween.from = gameObject.transform.localPosition;
        Tween.to = new Vector2(612, gameObject.transform.localPosition.y);
        Tween.duration = 0.15f;
        Tween.enabled = true;
        yield return new WaitForSeconds(0.15f);
        Destroy(Tween);

    }

    IEnumerator ToolsMoveIn()
    {
        yield return new WaitForSeconds(1f);
        Tween = gameObject.AddComponent<TweenPosition>();
        Tween.from = gameObject.transform.localPosition;
        // This fast move to x 122 is followed by a slower settle at x 158.
        Tween.to = new Vector2(122, gameObject.transform.localPosition.y);
        Tween.duration = 0.15f;
        Tween.enabled = true;
        yield return new WaitForSeconds(0.15f);
        Destroy(Tween);


        yield return new WaitForSeconds(0.01f);
        Tween = gameObject.AddComponent<TweenPosition>();
        Tween.from = gameObject.transform.localPosition;
        Tween.to = new Vector2(158, gameObject.transform.localPosition.y);
        Tween.duration = 0.08f;
        Tween.enabled = true;
        yield return new WaitForSeconds(0.08f);
        Destroy(Tween);

        OxygenTextAnimationStart();

    }

    public void OxygenTextAnimationStart()
    {
        // The integer Range excludes its maximum, so the target is between 90 and 103.
        randomNo = UnityEngine.Random.Range(90, 104);
        InvokeRepeating("OxygenTextAnimation", 0.1f, 0.1f);
    }
    public void OxygenTextAnimation()
    {
        // Counting from 50 to a target of 95 takes 45 ticks, about 4.5 seconds.
        oxygenReading++;
        OxyText.text = oxygenReading.ToString();
        print(randomNo);
        // Equality works because the count starts below every possible target and rises by exactly
        // one.
        if (oxygenReading == randomNo)
        {
            CancelInvoke("OxygenTextAnimation");
            StartCoroutine("ToolsMoveOut");
            _soundcontroller.StopOxygenMaskSound();
            StartCoroutine("MoveBackOxygen");
        }
     


    }

    IEnumerator MoveBackOxygen()
    {
        yield return new WaitForSeconds(1.5f);
        // Indexed with Constans.CHAR_NO - 1, so character 1 uses element 0.
        _OnCollision.StartCoroutine("PlayParticles", oxy_collider[Constans.CHAR_NO - 1]);
        _soundcontroller.particlesEffect();
        // The mask becomes a child of the tray so it travels with the tray's move below.
        movingOxy.transform.parent = trayOxy.transform;
        iTween.MoveTo(trayOxy, iTween.Hash("position", new Vector3(-7f, 47f, 0f), "time", 0.35f, "islocal", true));
        StartCoroutine("ChangeImages" , movingOxy);
    }

    IEnumerator ChangeImages(GameObject image)
    {
        yield return new WaitForSeconds(0.35f);       
        // This target is local to the tray, which is now the mask's parent.
        iTween.MoveTo(image, iTween.Hash("position", new Vector3(-11f, -78f, 0f), "time", 0.35f, "islocal", true));
        image.GetComponent<UnityEngine.UI.Image>().enabled = false;
        image.transform.parent.GetComponent<UnityEngine.UI.Image>().enabled = true;
            Debug.Log(image.transform.parent.name);
            // The mask's parent is the tray since it was reparented in MoveBackOxygen.
            _toolsMoveOutScript.StartCoroutine("ToolMoveOut", image.transform.parent.gameObject);
        yield return new WaitForSeconds(2f);
        _HintAnimationScript.HintEnable("thermCollider");
    }
}
