/*
 * Sets up the scene for the current character and slides tray tools into view one at a time. Start
 * activates the character and expression picked by the 1-based Constans.CHAR_NO. ToolMoveIn,
 * started by name from ToolsMoveOutScript, plays a two-stage slide and shows sparks on the tool.
 * It then calls ToolLockCount.NextToolEnable to unlock the next tool.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ToolsMoveInScript : MonoBehaviour
{
    TweenPosition tweenPos;
    public GameObject Manager;
    public GameObject sparks;
    ToolLockCount _toolLockCount;
    public GameObject[] Characters;
    SoundController _soundcontroller;
    public GameObject[] expression;
    _FaceExpressions expressionscript;

    // Use this for initialization
    void Start()
    {
        _toolLockCount = Manager.GetComponent<ToolLockCount>();
        print("CHARNO" + Constans.CHAR_NO);
        Characters[Constans.CHAR_NO-1].SetActive(true);
        _soundcontroller = FindObjectOfType<SoundController>();
        expressionscript = expression[Constans.CHAR_NO - 1].GetComponent<_FaceExpressions>();

        expressionscript.StartCoroutine("SmileExpression", 2);
        MyConstants.GamePlay1 = true;
    }

    IEnumerator ToolMoveIn(GameObject image)
    {
        yield return new WaitForSeconds(1.0f);
        tweenPos = image.gameObject.AddComponent<TweenPosition>();
        tweenPos.from = image.transform.localPosition;
        // Overshoots to x 30 in 0.15 s, then settles back to x -7 in 0.10 s.
        tweenPos.to = new Vector3(30, image.transform.localPosition.y, image.transform.localPosition.z);
        tweenPos.duration = 0.15f;
        tweenPos.enabled = true;
        yield return new WaitForSeconds(0.15f);
        Destroy(tweenPos);
        yield return new WaitForSeconds(0.01f);
        tweenPos = image.gameObject.AddComponent<TweenPosition>();
        tweenPos.from = image.transform.localPosition;
        tweenPos.to = new Vector3(-7, image.transform.localPosition.y, image.transform.localPosition.z);
        tweenPos.duration = 0.10f;
        tweenPos.enabled = true;

        yield return new WaitForSeconds(0.10f);
        StartCoroutine("show_sparks", image);
        Destroy(tweenPos);
        _toolLockCount.NextToolEnable();
    }

    IEnumerator show_sparks(GameObject tool)
    {
        yield return new WaitForSeconds(0.1f);
        print("creating sparks");
        var PS_sparks = sparks.GetComponent<ParticleSystem>();
        print("Sparks" + tool.transform.GetChild(0).name);
        // One shared spark system is moved onto each tool in turn at local z -100, played for 1 s,
        // then left parented under the tool's first child.
        sparks.transform.SetParent(tool.transform);
        sparks.transform.localPosition = new Vector3(0, 0, -100f);
        PS_sparks.Play();
        yield return new WaitForSeconds(1.0f);
        PS_sparks.Stop();
        sparks.transform.SetParent(tool.transform.GetChild(0));
    }
}
