/*
 * Animates the scissors: scissor_drag makes them follow the pointer, and ScissorAnimation snips
 * the two blades with temporary rotation tweens while particles play on the target.
 * MoveBackScissor parks the scissors back on their tray and hands the heart its tag under
 * everything. ChangeImages then shows the tray image, hides the scissors and starts ToolMoveOut on
 * the tray.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class scissor_animation : MonoBehaviour {
    public GameObject tray_scissor, heart, everything,hand_tray;
    public GameObject GameManager;
    GameObject scissor1, scissor2;
    TweenRotation tween1, tween2;
    OnCollision_Script _CollsionScript;
    SoundController _soundcontroller;
    ToolsMoveOut_2 _toolsMoveOutScript;
    // Use this for initialization
    void Start () {
        _toolsMoveOutScript = GameManager.GetComponent<ToolsMoveOut_2>();
        scissor1 = gameObject.transform.GetChild(0).gameObject;
        scissor2 = gameObject.transform.GetChild(1).gameObject;
        _CollsionScript = GameManager.GetComponent<OnCollision_Script>();
        _soundcontroller = FindObjectOfType<SoundController>();
    }

    public void scissor_drag()
    {
        print("ScissorDrag");
        // Unlike the plier's Drag, this has no tag check, so the scissors follow the pointer
        // whenever it is called.
        gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
    }
       
    IEnumerator ScissorAnimation(GameObject c)
    {
        yield return new WaitForSeconds(0.5f);
        _soundcontroller.PlayScissorCuttingSound();
        tween1 = scissor1.AddComponent<TweenRotation>();
        tween1.from = new Vector3(0f, 0f, 0f);
        tween1.to = new Vector3(0f, 0f, -15f);
        tween1.enabled = true;
        tween1.duration = 0.2f;
        tween1.style = UITweener.Style.PingPong;
        _CollsionScript.StartCoroutine("PlayParticles", c);


        tween2 = scissor2.AddComponent<TweenRotation>();
        tween2.from = new Vector3(0f, 0f, 0f);
        tween2.to = new Vector3(0f, 0f, 15f);
        tween2.enabled = true;
        tween2.duration = 0.2f;
        tween2.style = UITweener.Style.PingPong;
        // The 0.8 s wait gives four 0.2 s PingPong swings before both tweens are removed.
        yield return new WaitForSeconds(0.8f);
        Destroy(tween1);
        Destroy(tween2);
        
    }
    IEnumerator MoveBackScissor()
    {
        yield return new WaitForSeconds(1.3f);
        gameObject.transform.parent = tray_scissor.transform;
        // Both tweens run together: the tray moves to (-7, 60) while the scissors slide to the
        // tray's origin.
        iTween.MoveTo(tray_scissor, iTween.Hash("position", new Vector3(-7f, 60f, 0f),
        "time", 0.35f, "islocal", true));
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0f, 0f, 0f),
            "time", 0.35f, "islocal", true));
        StartCoroutine("ChangeImages");
        // The heart is retagged and moved under everything while the scissors are still returning.
        heart.tag = "HeartTag";
        heart.transform.parent = everything.transform;
    }
    IEnumerator ChangeImages()
    {
        yield return new WaitForSeconds(0.35f);
        tray_scissor.GetComponent<Image>().enabled = true;
        gameObject.SetActive(false);
        // The coroutine runs on the GameManager's component, so it survives this object being
        // deactivated on the line above.
        _toolsMoveOutScript.StartCoroutine("ToolMoveOut", tray_scissor);
    }
}
