/*
 * Slides a finished tool off screen and decides what comes next. After each exit, ToolMoveOut
 * checks ToolLockCount.globalLockNo. Below 5, it asks ToolsMoveInScript to bring in
 * trayTools[globalLockNo - 1]. At 5, it plays a smile, shows the loading screen and loads the next
 * gameplay scene for the current character. Start opens an analytics session named after the
 * scene, and LoadNewScene ends it before loading.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ToolsMoveOutScript : MonoBehaviour
{
    TweenPosition tweenPos;
    public GameObject Manager;
    ToolsMoveInScript _toolsMoveInScript;
    ToolLockCount _toolLockCount;
    public GameObject LoadingScreen;
    public GameObject[] expression;
    _FaceExpressions expressionscript;

    // Use this for initialization
    void Start()
    {
        FlurryAnalyticsCheck.StartFlurry("NewHeartSurgery-" + Application.loadedLevelName);
        _toolsMoveInScript = Manager.GetComponent<ToolsMoveInScript>();
        _toolLockCount = Manager.GetComponent<ToolLockCount>();

    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator ToolMoveOut(GameObject image)
    {   
        yield return new WaitForSeconds(0.2f);

        // Set here because Smile uses it, and Smile is reached only through this method.
        expressionscript = expression[Constans.CHAR_NO - 1].GetComponent<_FaceExpressions>();

        tweenPos = image.gameObject.AddComponent<TweenPosition>();
        tweenPos.from = image.transform.localPosition;
        // A brief pull back to x -49 in 0.1 s, then a 0.15 s slide to x 616.
        tweenPos.to = new Vector3(-49, image.transform.localPosition.y, image.transform.localPosition.z);
        tweenPos.duration = 0.1f;
        tweenPos.enabled = true;
        yield return new WaitForSeconds(0.1f);
        Destroy(tweenPos);
        yield return new WaitForSeconds(0.01f);

        tweenPos = image.gameObject.AddComponent<TweenPosition>();
        tweenPos.from = image.transform.localPosition;
        tweenPos.to = new Vector3(616, image.transform.localPosition.y, image.transform.localPosition.z);
        tweenPos.duration = 0.15f;
        tweenPos.enabled = true;
        yield return new WaitForSeconds(0.15f);
        Destroy(tweenPos);
        // The index starts at 1 and each NextToolEnable adds one, so this branch is left once four
        // tools have been unlocked.
        if (_toolLockCount.globalLockNo != 5)
        {
            _toolsMoveInScript.StartCoroutine("ToolMoveIn", _toolLockCount.trayTools[_toolLockCount.globalLockNo-1].gameObject);
        }
        else
        {
           StartCoroutine(Smile());
        }
    }

    IEnumerator LoadNewScene()
    {
        yield return new WaitForSeconds(5.0f);
        FlurryAnalyticsCheck.EndSessionFlurry();
        // Characters 1, 2 and 3 lead to GamePlay_2, GamePlay_3 and GamePlay_4.
        if(Constans.CHAR_NO == 1)
        {
        async = Application.LoadLevelAsync("GamePlay_2");
        }
        if(Constans.CHAR_NO == 2)
        {
            async = Application.LoadLevelAsync("GamePlay_3");
        }
        if(Constans.CHAR_NO == 3)
        {
            async = Application.LoadLevelAsync("GamePlay_4");
        }

        // Yields once per frame until loading completes.
        while (!async.isDone)
        {
            yield return null;
        }
    }

    AsyncOperation async;

    IEnumerator Smile()
    {
        yield return new WaitForSeconds(0.1f);
        expressionscript.StartCoroutine("SmileExpression", 2);
        yield return new WaitForSeconds(2.0f);
        LoadingScreen.SetActive(true);
        StartCoroutine(LoadNewScene());
    }

}
