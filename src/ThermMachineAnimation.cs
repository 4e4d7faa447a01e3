/*
 * Runs the thermometer machine: it slides in, counts a displayed reading up from 50 to a random
 * target, slides out and sends the thermometer back to its tray. ThermColliderScript starts
 * ToolsMoveIn, and after that only timers drive the sequence. The repeating tick stops itself at
 * the target and schedules ToolsMoveOut and MoveBackThermTool. ChangeImages then hands the tray to
 * ToolsMoveOutScript and enables the next hint. Each slide is built from two TweenPosition
 * components added one after another, each destroyed once its duration has passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ThermMachineAnimation : MonoBehaviour
{
    public GameObject[] therm_collider;
    public GameObject Manager;
    TweenPosition Tween;
    int randomNo;
    Text temperatureText;
    Text movingTherm_text;
    public GameObject trayTherm;
    public GameObject movingTherm;
    ToolsMoveOutScript _toolsMoveOutScript;
    HintAnimation _HintAnimationScript;
    int temperatureReading = 50;
    OnCollision_Script _OnCollision;
    SoundController _soundcontroller;

    // Use this for initialization
    void Start()
    {
        temperatureText = gameObject.transform.GetChild(0).GetComponent<Text>();
        movingTherm_text = movingTherm.transform.GetChild(0).GetComponent<Text>();

        _toolsMoveOutScript = Manager.GetComponent<ToolsMoveOutScript>();
        _HintAnimationScript = Manager.GetComponent<HintAnimation>();

        _OnCollision = Manager.GetComponent<OnCollision_Script>();
        _soundcontroller = FindObjectOfType<SoundController>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator ToolsMoveOut()
    {

        yield return new WaitForSeconds(1.0f);
        Tween = gameObject.AddComponent<TweenPosition>();
        Tween.from = gameObject.transform.localPosition;
        // First a 0.08 s nudge to x 112, then a 0.15 s slide to x 612; each new tween starts from
        // the current position, so the two stages join up.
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

        // Mirror of ToolsMoveOut: 0.15 s to x 122, then 0.08 s back to 158, after which the
        // reading starts counting.
        yield return new WaitForSeconds(1.0f);
        Tween = gameObject.AddComponent<TweenPosition>();
        Tween.from = gameObject.transform.localPosition;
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
        TemperatureTextAnimationStart();
    }

    public void TemperatureTextAnimationStart()
    {
        // Integer Range excludes its upper bound, so the target is 98 to 103.
        randomNo = UnityEngine.Random.Range(98, 104);
        // One tick every 0.1 s starting from 50: a target of 100 is reached after 50 ticks, about
        // 5 s.
        InvokeRepeating("TemperatureTextAnimation", 0.1f, 0.1f);
    }

    public void TemperatureTextAnimation()
    {
        temperatureReading++;
        temperatureText.text = temperatureReading.ToString();
        movingTherm_text.text = temperatureReading.ToString();
        Debug.Log(randomNo);
        if (temperatureReading == randomNo)
        {
            _soundcontroller.particlesEffect();
            // Particles play on the collider that matches the current character; CHAR_NO is used
            // as a 1-based index.
            _OnCollision.StartCoroutine("PlayParticles",therm_collider[Constans.CHAR_NO - 1]);
            CancelInvoke("TemperatureTextAnimation");
            StartCoroutine("ToolsMoveOut");
            // The 2 s delay lets ToolsMoveOut's 1 s wait and both slides finish before the
            // thermometer leaves.
            Invoke("MoveBackThermTool", 2f);
        }
    }

    public void MoveBackThermTool()
    {
        movingTherm_text.enabled = false;
        // Reparenting under the tray makes both move together and makes the tray the parent whose
        // image ChangeImages turns on.
        movingTherm.transform.parent = trayTherm.transform;
        iTween.MoveTo(trayTherm.gameObject, iTween.Hash("position", new Vector3(-7, 54, 0f), "time", 0.35f, "islocal", true));
        iTween.MoveTo(movingTherm.gameObject, iTween.Hash("position", new Vector3(-13, 12, 0f), "time", 0.35f, "islocal", true));
        StartCoroutine("ChangeImages", movingTherm.gameObject);
    }
    IEnumerator ChangeImages(GameObject image)
    {
        // Matches the 0.35 s moves above, so the images swap only after arrival.
        yield return new WaitForSeconds(0.35f);
        image.GetComponent<Image>().enabled = false;
        image.transform.parent.GetComponent<Image>().enabled = true;
        Debug.Log(image.transform.parent.name);
        _toolsMoveOutScript.StartCoroutine("ToolMoveOut", image.transform.parent.gameObject);

        yield return new WaitForSeconds(2.0f);
        _HintAnimationScript.HintEnable("bpCollider");


    }




}
