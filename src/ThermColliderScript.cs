/*
 * Acts as the drop target for the thermometer. When the tray thermometer enters and its tray is
 * not tweening, it is snapped in place and its reading text is shown. The character then smiles,
 * and ThermMachineAnimation slides the machine in to start measuring.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThermColliderScript : MonoBehaviour
{
    ThermMachineAnimation _thermMachineAnimation;
    public GameObject thermMachine;
    public GameObject thermHint;
    public GameObject GameManager;
    OnCollision_Script _OnCollision;
    public GameObject expression;
    _FaceExpressions expressionscript;
    SoundController _soundcontroller;

    void Start()
    {
        _thermMachineAnimation = thermMachine.GetComponent<ThermMachineAnimation>();
        // Replaces any inspector value with this object's first child, which is destroyed on the
        // first valid hit.
        thermHint = gameObject.transform.GetChild(0).gameObject;
        _OnCollision = GameManager.GetComponent<OnCollision_Script>();
        expressionscript = expression.GetComponent<_FaceExpressions>();
        _soundcontroller = FindObjectOfType<SoundController>();

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (gameObject.tag == "ThermColliderTag")
        {
            // A zero iTween.Count on the parent means the tray is not moving, so a thermometer
            // still returning to its tray cannot trigger a drop.
            if (collider.tag == "TrayTemperature" && iTween.Count(collider.transform.parent.gameObject) <= 0)
            {

                Destroy(thermHint);
                _OnCollision.StartCoroutine("ScaleTool", collider.gameObject);
                expressionscript.StartCoroutine("SmileExpression", 5);
                collider.transform.GetChild(0).GetComponent<Text>().enabled = true;
                collider.transform.parent.tag = "Untagged";
                collider.transform.parent = gameObject.transform;
                // Disabling the trigger and clearing the tray's tag make the drop happen once and
                // stop further dragging.
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                iTween.MoveTo(collider.gameObject, iTween.Hash("position", new Vector3(67, -54, 0f), "time", 0.1f, "islocal", true));
                iTween.RotateTo(collider.gameObject, iTween.Hash("z", 12.3f, "time", 0.1f));
                _soundcontroller.PlayButtonTapSound();
                _thermMachineAnimation.StartCoroutine("ToolsMoveIn");
            }
        }
    }


}
