/*
 * Applies medicine from a dragged bottle onto this area and then brings the bottle back to its
 * tray. The medicine image starts fully transparent. The first trigger entry by an object named
 * "bottle" captures the bottle, disables this collider and untags the bottle's tray so its
 * MoveMedicine drag handlers stop. Three chained coroutines then fade the medicine in while the
 * bottle's particles play, return bottle and cap to the tray, swap the tray image back and start
 * ToolMoveOut. After two more seconds they reveal the bandage step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MedicineBottleCollider : MonoBehaviour {

    Image medicine;

    public GameObject GameManager, tray_medicine, cap;

    OnCollision_Script _CollsionScript;

    ToolsMoveOut_2 _toolsMoveOutScript;
    SoundController _soundcontroller;

	// Use this for initialization
	void Start () {

        medicine = this.gameObject.GetComponent<Image>();
        // A duration of zero hides the image at once; BottleAnimation fades it back in later.
        medicine.CrossFadeAlpha(0, 0, false);

        _CollsionScript = GameManager.GetComponent<OnCollision_Script>();

        _toolsMoveOutScript = GameManager.GetComponent<ToolsMoveOut_2>();

        _soundcontroller = FindObjectOfType<SoundController>();
       
	}

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (this.gameObject.tag == "MedicineColliderTag")
        {
            if (collider.name == "bottle")
            {
                print("Medicine Collision");
                _soundcontroller.PlayMedicineSound();
                _CollsionScript.StartCoroutine("ScaleTool", collider.gameObject);
                // Disabled so the application runs only once, even if the bottle enters again.
                this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                collider.transform.parent.tag = "Untagged";
                // Reparenting under this area makes the anchored position on the next line
                // relative to the medicine image.
                collider.transform.parent = this.gameObject.transform;
                collider.GetComponent<RectTransform>().anchoredPosition = new Vector2(110f, -100f);
                iTween.RotateTo(collider.gameObject, iTween.Hash("z", 40, "easetype", iTween.EaseType.easeInOutSine, "time", 0.5f));

                medicine.enabled = true;
                StartCoroutine("BottleAnimation",collider.gameObject);
            }
        }
    }

    IEnumerator BottleAnimation(GameObject bottle)
    {
        // Times from the trigger: the fade starts at 0.5 s, the bottle lifts at 0.7 s, and it
        // heads back at 2.2 s. The tray image returns at 2.55 s and the bandage appears at 4.55 s.
        yield return new WaitForSeconds(0.5f);

        print("Medicine Animation");
        _soundcontroller.PlayPyodineSound();
        medicine.CrossFadeAlpha(1, 1.8f, false);
        bottle.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(bottle, iTween.Hash("position", new Vector3(110f, 200f, 0), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));

        StartCoroutine("BottleGoBack", bottle);
    }

    IEnumerator BottleGoBack(GameObject b)
    {
        yield return new WaitForSeconds(1.5f);
        _CollsionScript.StartCoroutine("PlayParticles", this.gameObject);
        // The fade ignores time scale because the third argument is true.
        this.gameObject.GetComponent<Image>().CrossFadeAlpha(0, 3.5f, true);
        
        b.transform.parent = tray_medicine.transform;
        // Putting the bottle back at index 0 keeps the cap at child index 1, which the next line
        // and MoveMedicine's cached bottle and cap both rely on.
        b.transform.SetAsFirstSibling();
        cap = tray_medicine.transform.GetChild(1).gameObject;

        iTween.RotateTo(cap, iTween.Hash("z", 0, "easetype", iTween.EaseType.easeInOutSine, "time", 0.25f));
        iTween.MoveTo(cap, iTween.Hash("position", new Vector3(16f, 94f, 0), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));


        // This is the same local spot the bottle returns to in MoveMedicine.EndDrag.
        iTween.MoveTo(b, iTween.Hash("position",new Vector3(25f, -30f, 0),"time",0.25,"islocal",true,"easeType",iTween.EaseType.linear));
        
        iTween.RotateTo(b, iTween.Hash("z",0,"time",0.25,"islocal",true,"easeType",iTween.EaseType.linear));

    
        StartCoroutine("ChangeImages", b);
    }

    IEnumerator ChangeImages(GameObject bottle)
    {
        yield return new WaitForSeconds(0.35f);
        _soundcontroller.particlesEffect();
        tray_medicine.GetComponent<Image>().enabled = true;
        bottle.GetComponent<Image>().enabled = false;
        _toolsMoveOutScript.StartCoroutine("ToolMoveOut",tray_medicine);
        cap.GetComponent<Image>().enabled = false;


        // Enabling bandage

        yield return new WaitForSeconds(2f);
        // Needs bandage_collider to have at least seven children, each with a child of its own, or
        // GetChild throws.
        GameObject b_coll = GameObject.Find("bandage_collider");
        b_coll.transform.GetChild(6).GetChild(0).GetComponent<TweenPosition>().enabled = true;
        for (int i = 0; i < 7 ;i++ )
        {
            b_coll.transform.GetChild(i).GetChild(0).GetComponent<Image>().enabled = true;
            b_coll.transform.GetChild(i).GetComponent<Image>().enabled = true;
        }
    }


}
