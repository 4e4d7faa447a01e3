/*
 * Handles the two trigger events on the fresh-heart drop zone. When the dragged fresh heart
 * enters, it is locked onto yellow_heart and its tray slides away. Each of the four vein entries
 * is then readied: its pipe is tagged for click_pipes in HeartMachine_Animation, its hint image is
 * shown, and the four scissor colliders are switched back on. When the tongs enter instead, they
 * are parented to this object and posed, and their own animation coroutine is started.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FreshHeart_Collider : MonoBehaviour
{

    public GameObject yellow_heart;
    public GameObject vein_colliders;
    public GameObject tongs;
    private GameObject[] pipes;
    public GameObject finishParticles;
    private ParticleSystem finishParticlePS;
    private TongAnimation _tongani;
    private GameObject colliders;
    private SoundController _soundController;

    private OnCollision_Script _CollsionScript;
    public GameObject GameManager;

    void Start()
    {
        pipes = new GameObject[4];
        finishParticlePS = finishParticles.GetComponent<ParticleSystem>();
        _CollsionScript = GameManager.GetComponent<OnCollision_Script>();
        _tongani = tongs.GetComponent<TongAnimation>();
        _soundController = FindObjectOfType<SoundController>();
    }


    void OnTriggerEnter2D(Collider2D collider)
    {
        if (gameObject.tag == "FreshHeartColliderTag" && collider.tag == "FreshHeartTag")
        {
            _soundController.PlayButtonTapSound();
            // Read before the reparent below, because after it the collider's parent would be
            // yellow_heart.
            GameObject fresh_heart_go_back = collider.transform.parent.gameObject;
            gameObject.transform.GetChild(0).GetComponent<Image>().enabled = false;
            Invoke("DisbaleHint", 1.0f);
            // Disabling the collider and clearing the tag stop this branch from running again for
            // the same heart.
            collider.GetComponent<BoxCollider2D>().enabled = false;
            collider.tag = "Untagged";
            collider.transform.parent = yellow_heart.transform;
            collider.transform.SetSiblingIndex(0);
            // Target scale and position are local, so they are measured in yellow_heart's space
            // after the reparent above.
            iTween.ScaleTo(collider.gameObject, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "time", 1.0f, "islocal", true));
            iTween.MoveTo(collider.gameObject, iTween.Hash("position", new Vector3(16, -33, 0), "time", 1.0f, "islocal", true));
            //Go back tray
            iTween.MoveTo(fresh_heart_go_back, iTween.Hash("position", new Vector3(596, -480, 0), "time", 1.8f, "islocal", true));
            _soundController.PlayPopupWooshSound();
            for (int i = 0; i < 4; i++)
            {
                print("Changing Pipe Tags");
                pipes[i] = vein_colliders.transform.GetChild(i).GetChild(4).gameObject;
                pipes[i].tag = "PipeClickTag";
                vein_colliders.transform.GetChild(i).GetChild(3).localScale = new Vector3(0.4f, 0.4f, 0.4f);
                vein_colliders.transform.GetChild(i).GetChild(3).GetComponent<Image>().enabled = true;
                // This runs last in the iteration because moving child 3 to the end shifts the
                // later sibling down an index, and the pipe at index 4 has already been taken by
                // then.
                vein_colliders.transform.GetChild(i).GetChild(3).SetAsLastSibling();
            }
            finishParticlePS.transform.parent = vein_colliders.transform;
            print("Opening colliders again");
            for (var j = 1; j < 5; j++)
                GameObject.Find("scissorcollider" + j).transform.GetComponent<BoxCollider2D>().enabled = true;
        }

        /* -------------------------------Tongs Collision-------------------- */
        if (gameObject.tag == "FreshHeartColliderTag" && collider.name == "moving_tongs")
        {
            print("Tongs collided with fresh heart");
            _CollsionScript.StartCoroutine("ScaleTool", collider.gameObject);
            // Untags the tongs' current parent before the next line changes what that parent is.
            collider.transform.parent.tag = "Untagged";
            collider.transform.parent = gameObject.transform;
            iTween.MoveTo(collider.gameObject, iTween.Hash("position", new Vector3(115, -300, 0), "time", 1.0f, "islocal", true));
            iTween.RotateTo(collider.gameObject, iTween.Hash("z", -5, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
            collider.transform.GetChild(0).GetComponent<Image>().enabled = true;
            collider.GetComponent<Image>().enabled = false;
            _tongani.StartCoroutine("TongAni");
            gameObject.transform.GetChild(1).GetComponent<Image>().enabled = false;
        }
    }

    void DisbaleHint()
    {
        // Invoke calls this by name one second after the heart lands, so the string there must
        // match this name.
        gameObject.transform.GetChild(0).GetComponent<Image>().enabled = false;
    }
}
