/*
 * Unlocks tray tools in order: globalLockNo is a 1-based index into trayTools. Each NextToolEnable
 * call makes the current tool fully opaque, pulses its scale and advances the index.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ToolLockCount : MonoBehaviour
{
    public GameObject[] trayTools;
    TweenScale tween;
    public int globalLockNo = 1;
    // Use this for initialization
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {

    }
    public void NextToolEnable()
    {
        trayTools[globalLockNo - 1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
        StartCoroutine("ScaleTools", trayTools[globalLockNo - 1].gameObject);
        print("Count");
        print("globalLockNo : " + globalLockNo);
        // Starting from 1, trayTools[0] is unlocked and the index becomes 2; ToolsMoveOutScript
        // reads this value to pick the next tool.
        globalLockNo++;
    }

    IEnumerator ScaleTools(GameObject image)
    {
        yield return new WaitForSeconds(0.02f);
        tween = image.AddComponent<TweenScale>();
        tween.from = gameObject.transform.localScale;
        tween.to = new Vector2(1.15f, 1.15f);
        tween.duration = 0.15f;
        tween.enabled = true;
        tween.style = TweenScale.Style.PingPong;

        yield return new WaitForSeconds(0.6f);
        Destroy(tween);
    }

}
