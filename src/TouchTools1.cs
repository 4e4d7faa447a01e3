/*
 * Drag handlers for one tray tool. BeginDrag swaps the still tray image for the moving child
 * image, Drag makes the object follow the pointer, and EndDrag tweens it back to returnPosition
 * and swaps the images back. The tag works as a lock: once a drop target sets it to Untagged, all
 * three handlers do nothing. Tools tagged TraySugar also slide the current character's hand in and
 * out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TouchTools1 : MonoBehaviour
{
    public GameObject GameManager;
    public Vector3 returnPosition;
    Image trayImage;
    Image movingImage;
    public GameObject[] hand;
    /// <summary>
    /// Only printed here.
    /// </summary>
    public int imageLockNo;

    ToolLockCount _toolLockCount;

    // Use this for initialization
    void Start()
    {
        _toolLockCount = GameManager.GetComponent<ToolLockCount>();

        trayImage = gameObject.GetComponent<Image>();
        movingImage = gameObject.transform.GetChild(0).GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BeginDrag()
    {
        print("globalLockNo : " + _toolLockCount.globalLockNo);
        print("imageLockNo : " + imageLockNo);
        if (gameObject.tag != "Untagged")
        {
                trayImage.enabled = false;
                movingImage.enabled = true;
                if (gameObject.tag == "TraySugar")
                {
                    StartCoroutine("HandPopup_comein");
                }
        }
    }

    public void Drag()
    {
        if (gameObject.tag != "Untagged")
        {
            print("Drag");

            // ScreenToWorldPoint at z 10 places the tool 10 units from the camera.
            gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));

        }
    }

    public void EndDrag()
    {
        if (gameObject.tag != "Untagged")
        {
            iTween.MoveTo(gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
            // 0.23 s is just under the 0.25 s return, so the tray image reappears as the tool
            // lands.
            Invoke("ChangeImages", 0.23f);
            if (gameObject.tag == "TraySugar")
            {
                StartCoroutine("HandPopup_goback");
            }
        }
    }

    public void ChangeImages()
    {
        movingImage.enabled = false;
        trayImage.enabled = true;
    }

    IEnumerator HandPopup_comein()
    {
        yield return new WaitForSeconds(0.2f);
        // hand is indexed by the 1-based CHAR_NO; the hand moves to its local origin here and back
        // out to x 800 in HandPopup_goback.
        iTween.MoveTo(hand[Constans.CHAR_NO - 1], iTween.Hash("position", new Vector3(0.0f, 0.0f, 0.0f), "time", 0.25, "islocal", true));
    }

    IEnumerator HandPopup_goback()
    {
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(hand[Constans.CHAR_NO - 1], iTween.Hash("position", new Vector3(800f, 0f, 0f), "time", 0.25, "islocal", true));
    }
}
