/*
 * Handles dropping the oxygen mask onto the patient. When a TrayOxygen collider enters this tagged
 * target and its tray is not tweening, the hint is destroyed, the tool is scaled, and the face
 * smiles. The mask is then reparented here and slid into place. Its particles play, the oxygen
 * machine's ToolsMoveIn starts, and the mask sound begins. Disabling the box collider stops a
 * second drop.
 */
using UnityEngine;

public class OxygenCollisionScript : MonoBehaviour {

    public GameObject Manager;
    public GameObject trayOxygen;
    public GameObject hint_oxygen;
    public GameObject OxyMachine;

    public Vector3 returnPosition;
    private ToolsMoveOutScript _toolsMoveOutScript;
    private HintAnimation _HintAnimationScript;
    private OnCollision_Script _OnCollision;

    public GameObject expression;
    private _FaceExpressions expressionscript;

    private SoundController _soundcontroller;
    private OxygenMeter_animation _OxyAni;
    private GameObject OxygenParticles;
    private ParticleSystem OxygenPS;

    void Start()
    {
        _toolsMoveOutScript = Manager.GetComponent<ToolsMoveOutScript>();
        _HintAnimationScript = Manager.GetComponent<HintAnimation>();
        // Overwrites any Inspector value with this object's first child.
        hint_oxygen = gameObject.transform.GetChild(0).gameObject;
        _OnCollision = Manager.GetComponent<OnCollision_Script>();
        expressionscript = expression.GetComponent<_FaceExpressions>();
        _soundcontroller = FindObjectOfType<SoundController>();
        _OxyAni = OxyMachine.GetComponent<OxygenMeter_animation>();

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        print("Collide");
        // iTween.Count on the tray ensures the mask only counts once the tray has stopped moving.
        if (gameObject.tag == "OxygenColliderTag" && collider.tag == "TrayOxygen" && iTween.Count(collider.transform.parent.gameObject) <= 0)
        {
            Destroy(hint_oxygen);
            _OnCollision.StartCoroutine("ScaleTool" , collider.gameObject);
            expressionscript.StartCoroutine("SmileExpression", 3);
            // The tray must be untagged before the next line, because after it
            // collider.transform.parent refers to this object instead.
            collider.transform.parent.tag = "Untagged";
            collider.transform.parent = gameObject.transform;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;

            // The local target is relative to this object, since the mask is now its child.
            iTween.MoveTo(collider.gameObject, iTween.Hash("position", new Vector3(1, -102f, 0), "time", 0.1f, "islocal", true));
            // The mask's first child carries the oxygen particle system.
            OxygenParticles = collider.transform.GetChild(0).gameObject;
            OxygenPS = OxygenParticles.transform.GetComponent<ParticleSystem>();
            OxygenPS.Play();
            _OxyAni.StartCoroutine("ToolsMoveIn");
            _soundcontroller.PlayOxygenMaskSound();
        }
    }
}
