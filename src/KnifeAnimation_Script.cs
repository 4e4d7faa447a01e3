/*
 * Turns downward pointer drags into a cut. Each qualifying drag event moves the knife down and
 * grows the blood and cut fills until the blood fill is full. The knife is then retagged Untagged,
 * particles play, and the knife returns to its tray. Start has to run before any drag, since it
 * caches both images and makes the blood transparent.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class KnifeAnimation_Script : MonoBehaviour {
    public GameObject blood;
    public GameObject tray_knife;
    public GameObject GameManager;
    public GameObject cut;
    public GameObject marker_line;
    public GameObject knife_collider;
    Image blood_image;
    Image cut_image;
    private ToolsMoveOut_2 _toolsMoveOutScript;
    /// <summary>
    /// Working copy of the blood colour; each drag step raises its alpha and writes it back to the
    /// image.
    /// </summary>
    Color color;
    /// <summary>
    /// Pointer position from the previous drag call; it starts at zero, and every call updates it.
    /// </summary>
    private Vector2 LastPosition;
    private OnCollision_Script _CollsionScript;
    private SoundController _soundcontroller;
    void Start () {
        _toolsMoveOutScript = GameManager.GetComponent<ToolsMoveOut_2>();
        blood_image = blood.GetComponent<Image>();
        cut_image = cut.GetComponent<Image>();
        color = blood_image.color;
        color.a = 0;
        blood_image.color = color;
        _CollsionScript = GameManager.GetComponent<OnCollision_Script>();
        _soundcontroller = FindObjectOfType<SoundController>();
    }

    public void KnifeDrag()
    {
            blood_image.enabled = true;
            print("KnifeDrag");
            if (gameObject.tag != "Untagged")
            {
                
                // Progress needs the pointer to be lower than on the previous call. From an empty
                // fill, each step adds 0.006, so filling takes 167 steps (1.002, which Image
                // clamps to 1) and moves the knife 167 × 3.5 = 584.5 units down. Alpha gains 0.02
                // per step and passes 1 after 50 steps.
                if (Input.mousePosition.y < LastPosition.y && blood_image.fillAmount < 1)
                {
                    gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y - 3.5f, 0);
                    blood_image.fillAmount += 0.006f;
                    cut_image.fillAmount += 0.006f;
                    color.a += 0.02f;
                    blood_image.color = color;
                    if (blood_image.fillAmount >= 1)
                    {
                        gameObject.tag = "Untagged";
                        // Putting the tray at the knife's world position lets MoveBackKnife
                        // reparent the knife and tween both of them.
                        tray_knife.transform.position = gameObject.transform.position;
                        marker_line.GetComponent<Image>().enabled = false;
                        _soundcontroller.particlesEffect();
                        StartCoroutine("MoveBackKnife");
                        _CollsionScript.StartCoroutine("PlayParticles", knife_collider);
                    knife_collider.transform.GetChild(2).gameObject.SetActive(false);
                }
                }
            }

        LastPosition = Input.mousePosition;
    }

    IEnumerator MoveBackKnife()
    {

        yield return new WaitForSeconds(1);
        print("Inside move back marker " + gameObject.name);
        gameObject.transform.parent = tray_knife.transform;
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-13, 12, 0), "time", 0.35f, "islocal", true));
        iTween.MoveTo(tray_knife, iTween.Hash("position", new Vector3(-7, 60, 0), "time", 0.35f, "islocal", true));
        StartCoroutine("ChangeImages", gameObject);
    }

    /// <summary>
    /// Waits out the 0.35 s moves before the knife's image is swapped for the tray's; the
    /// knife_blood child image appears 2 s after the tray is sent out.
    /// </summary>
    IEnumerator ChangeImages(GameObject tool)
    {
        yield return new WaitForSeconds(0.35f);
        tool.GetComponent<Image>().enabled = false;
        tray_knife.GetComponent<Image>().enabled = true;
        _toolsMoveOutScript.StartCoroutine("ToolMoveOut", tray_knife);
        yield return new WaitForSeconds(2);
        GameObject blood_obj = GameObject.Find("knife_blood");
        blood_obj.transform.GetChild(0).GetComponent<Image>().enabled = true;
    }
}
