/*
 * Holds shared effects that other scripts start by name on the GameManager: a quick scale bump for
 * a tool and a burst of finish particles over a given collider. PlayParticles moves the single
 * finishParticles object under the collider, so only one burst location exists at a time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class OnCollision_Script : MonoBehaviour {
    TweenScale tween;
    public GameObject finishParticles;
    ParticleSystem finishParticlePS;
    Vector3 position;
	// Use this for initialization
	void Start () {
        finishParticlePS = finishParticles.GetComponent<ParticleSystem>();
	}
	
    /// <summary>
    /// Grows each axis by 0.1 over 0.1 s, then shrinks back to the scale read at the start. For
    /// example, a scale of (1,1,1) goes to (1.1,1.1,1.1) and back.
    /// </summary>
    IEnumerator ScaleTool(GameObject tool)
    {

        Vector3 tool_scale = tool.transform.localScale;

        iTween.ScaleTo(tool, iTween.Hash("scale", new Vector3(tool_scale.x+0.1f, tool_scale.y+0.1f, tool_scale.z+0.1f), "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeInOutSine));

        yield return new WaitForSeconds(0.1f);
     
        iTween.ScaleTo(tool, iTween.Hash("scale", new Vector3(tool_scale.x, tool_scale.y, tool_scale.z), "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
    }

    IEnumerator PlayParticles(GameObject collider)
    {
        // Offsets are local to the collider and picked by its name; any other name uses
        // (0,0,-400).
        if (collider.name == "marker_collider" || collider.name == "knife_collider") { 
            position = new Vector3(0f, -250f, -400f);
        
        }
        else if (collider.name == "jhilri_collider"){
            position = new Vector3(180f, 0f, -400f);
        }
        else if (collider.name == "lung_collider")
        {
            position = new Vector3(-180f, -150f, -400f);
        }
        else if (collider.name == "sugarcollider_hand")
        {
            position = new Vector3(138f, -168f, -400f);
        }
        else { 
            position = new Vector3(0f, 0f, -400f);
        }
        print("Playing paticles");
        // Reparenting makes the offset chosen above relative to the collider.
        finishParticles.transform.parent = collider.transform;
        finishParticles.transform.localPosition = position;
        finishParticlePS.Play();
        // This delay applies only to the first child's particle system.
        finishParticles.transform.GetChild(0).GetComponent<ParticleSystem>().startDelay = 0.5f;
        // The burst is stopped 1.1 s after it starts playing.
        yield return new WaitForSeconds(1.1f);
        finishParticlePS.Stop();
    }

}
