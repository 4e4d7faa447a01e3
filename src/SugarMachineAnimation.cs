/*
 * Takes a blood sample and shows a sugar reading. ShowBlood enlarges the drop and fades it out.
 * SugarReadingStart then counts the reading up from 100 every 0.1 seconds to a random target. The
 * reading blinks, particles play, and the meter leaves its holder and returns into the sugar tray.
 * Finally the tray is handed to ToolsMoveOut.
 */
using UnityEngine;
using System.Collections;

public class SugarMachineAnimation : MonoBehaviour {

    public GameObject[] sugar_collider;
    public GameObject tray_sugar;
    public GameObject GameManager;
    
    private UnityEngine.UI.Text sugar_reading;
    private int random_reading;
    private int initial_sugarlevel;
    private ToolsMoveOutScript _toolsMoveOutScript;
    private OnCollision_Script _OnCollision;
    private SoundController _soundcontroller;




    void Start()
    {
        sugar_reading = gameObject.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>();
        // The first tick shows 101, since the value is raised before display.
        initial_sugarlevel = 100;
        _toolsMoveOutScript = GameManager.GetComponent<ToolsMoveOutScript>();
        _OnCollision = GameManager.GetComponent<OnCollision_Script>();
        _soundcontroller = FindObjectOfType<SoundController>();

    }

    IEnumerator ShowBlood(GameObject blood)
    {
        yield return new WaitForSeconds(0.5f);
        blood.transform.GetComponent<TweenScale>().enabled = true;
        yield return new WaitForSeconds(2f);
        blood.GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0f, 0.4f, true);
        // Counting starts 0.3 seconds into the 0.4 second fade.
        Invoke("SugarReadingStart" , 0.3f);
    }

    void SugarReadingStart()
    {
        // The maximum is exclusive, so the target is 100 to 199. A target of 100 stops on the
        // first tick with 101 shown.
        random_reading = UnityEngine.Random.Range(100, 200);
        InvokeRepeating("SugarReading", 0.1f, 0.1f);
    }

    public void SugarReading()
    {
        initial_sugarlevel++;
        sugar_reading.text = initial_sugarlevel.ToString();
        // Using greater-or-equal ends the count even when the first displayed value already passes
        // the target.
        if (initial_sugarlevel >= random_reading)
        {
            CancelInvoke("SugarReading");
            StartCoroutine("BlinkReading");
        }
    }
    IEnumerator BlinkReading()
    {
        yield return new WaitForSeconds(1f);
        // Blinks twice and ends visible before the particles play.
        sugar_reading.enabled = false;
        yield return new WaitForSeconds(0.5f);
        sugar_reading.enabled = true;
        yield return new WaitForSeconds(0.5f);
        sugar_reading.enabled = false;
        yield return new WaitForSeconds(0.5f);
        sugar_reading.enabled = true;
        _soundcontroller.particlesEffect();
        // Indexed with Constans.CHAR_NO - 1, so character 1 uses element 0.
        _OnCollision.StartCoroutine("PlayParticles", sugar_collider[Constans.CHAR_NO - 1].gameObject);
        StartCoroutine("moveback_movingsugar");

    }

    IEnumerator moveback_movingsugar()
    {
        yield return new WaitForSeconds(1.5f);
        sugar_reading.enabled = false;
        // The holder starts sliding away, and this object is detached from it at once, so it stays
        // where it is.
        iTween.MoveTo(gameObject.transform.parent.gameObject, iTween.Hash("position", new Vector3(800f ,0f, 0f), "time", 0.25, "islocal", true));
        gameObject.transform.SetParent(tray_sugar.transform);
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(tray_sugar, iTween.Hash("position", new Vector3(-7f, 54f, 0f), "time", 0.35f, "islocal", true));
        // The target is local to the tray, which is now this object's parent.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-13, 12f, 0), "time", 0.35f, "islocal", true));
        StartCoroutine("ChangeImages");

    }
    IEnumerator ChangeImages()
    {
       
        // The wait matches the 0.35 second tray move, so the images swap once the tray arrives.
        yield return new WaitForSeconds(0.35f);
        gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
        tray_sugar.GetComponent<UnityEngine.UI.Image>().enabled = true;
        _toolsMoveOutScript.StartCoroutine("ToolMoveOut", tray_sugar);
    }
}
