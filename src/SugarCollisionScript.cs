/*
 * Handles dropping the sugar meter onto its target. When a TraySugar collider enters while this
 * object is tagged and its tray has stopped tweening, the tool is scaled and its reading text is
 * shown. The hint is destroyed and the collider is disabled so the drop happens once. The tray is
 * untagged, and the meter is reparented as the first child and moved into place. ShowBlood then
 * starts on the machine.
 */
using UnityEngine;

public class SugarCollisionScript : MonoBehaviour {
    public GameObject sugar_machine;
    public  GameObject sugar_hint;
    private UnityEngine.UI.Text sugar_reading;
    private  SugarMachineAnimation _sugarmachine_ani;
    private OnCollision_Script _OnCollision;
    public  GameObject Manager;


    public GameObject expression;
    private _FaceExpressions expressionscript;

    private SoundController _soundcontroller;

    void Start()
    {
        _sugarmachine_ani = sugar_machine.GetComponent<SugarMachineAnimation>();
        // Replaces any Inspector value with the second child, as it is before the drop.
        sugar_hint = gameObject.transform.GetChild(1).gameObject;
        _OnCollision = Manager.GetComponent<OnCollision_Script>();
        expressionscript = expression.GetComponent<_FaceExpressions>();
        _soundcontroller = FindObjectOfType<SoundController>();

    }
 
	// Update is called once per frame
	void Update () {
	
	}



    public void OnTriggerEnter2D(Collider2D collider)
    {

        if (gameObject.tag == "SugarColliderTag" && collider.tag == "TraySugar" && iTween.Count(collider.transform.parent.gameObject) <= 0)
        {
            _OnCollision.StartCoroutine("ScaleTool", collider.gameObject);
          // The reading text is the meter's first child.
          sugar_reading = collider.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>();
        sugar_reading.enabled = true;
        Destroy(sugar_hint);
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
            // Untagged before reparenting, because the next line changes what
            // collider.transform.parent refers to.
            collider.transform.parent.tag = "Untagged";
        collider.transform.parent = gameObject.transform;
        // Puts the meter first among the children, which also shifts the later child indices by
        // one.
        collider.transform.SetAsFirstSibling();
        iTween.MoveTo(collider.gameObject, iTween.Hash("position", new Vector3(75, -260f, 0f), "time", 0.1f, "islocal", true));
        _soundcontroller.PlayButtonTapSound();
       // Index 1 is read after the meter became child 0, so it names the object that was child 0
       // before the drop.
       _sugarmachine_ani.StartCoroutine("ShowBlood", gameObject.transform.GetChild(1).gameObject);
        }
    }

}
