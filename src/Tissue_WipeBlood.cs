/*
 * Wipes blood off the knife through repeated trigger contacts from the dragged tissue: each
 * contact fades the blood image by 0.05 alpha, makes the bloody-tissue image 0.05 more opaque and
 * advances the progress bar. When the blood is gone it removes the knife's child, sends the tissue
 * and its tray away, and two seconds later shows the spreader hint.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tissue_WipeBlood : MonoBehaviour
{
		Color blood_color;
		Color tissue_color;
		public GameObject bloodytissue;
		public GameObject GameManager;
		Image blood_img;
		Image bloodytissue_img;
		bool wiped;
		ToolsMoveOut_2 _toolsMoveOutScript;
		OnCollision_Script _CollsionScript;

	SoundController _soundcontroller;
	public GameObject progress_bar;
	ProgressBarScipt bar_script;



		void Start ()
		{
				blood_img = this.gameObject.GetComponent<Image> ();
				bloodytissue_img = bloodytissue.GetComponent<Image> ();

				blood_color = blood_img.color;
				tissue_color = bloodytissue_img.color;

				// The bloody-tissue image starts fully transparent but enabled, so raising its
				// alpha during wiping is enough to show it.
				tissue_color.a = 0f;
				bloodytissue_img.color = tissue_color;
				bloodytissue_img.enabled = true;

				wiped = false;

				_toolsMoveOutScript = GameManager.GetComponent<ToolsMoveOut_2> ();
				_CollsionScript = GameManager.GetComponent<OnCollision_Script> ();

		_soundcontroller = FindObjectOfType<SoundController>();
		bar_script = progress_bar.GetComponent<ProgressBarScipt>();



		}
	
		void OnTriggerEnter2D (Collider2D collider)
		{

		// Only this exact pair of object names counts; any other object or collider does nothing
		// here.
		if(this.gameObject.name=="knife_blood" && collider.name=="movingtissue_blank")
		{
		progress_bar.GetComponent<TweenPosition>().enabled = true;
				print ("Tissue Collide");

				if (blood_color.a <= 1f) {
			_soundcontroller.PlayCottonBudrubbingSound();
						blood_color.a -= 0.05f;
						blood_img.color = blood_color;
						tissue_color.a += 0.05f;
						bloodytissue_img.color = tissue_color;
			bar_script.ShowProgress(5f/100f);
						// From an alpha of 1 this takes about twenty contacts; wiped lets the
						// finishing steps run only once.
						if (blood_color.a <= 0f && !wiped) {
								print ("Blood wiped out!");
				Destroy(this.gameObject.transform.GetChild(0).gameObject);
								wiped = true;
				iTween.MoveTo(collider.gameObject,iTween.Hash("position",new Vector3(-7f,60f,0f),"time",0.25,"islocal",true));
				_soundcontroller.particlesEffect();
				// Clearing the tray's tag sends ToolMoveOut into its branch that brings in the
				// next tool, unless the tray's name is one it lists.
				collider.transform.parent.tag = "Untagged";
								StartCoroutine ("BloodyTissue_GoAway",collider.gameObject);
				_CollsionScript.StartCoroutine("PlayParticles", this.gameObject);
						}
				}
		}
		}

		/// <summary>
		/// The parameter is the tissue that collided, and it hides the field of the same name
		/// inside this method.
		/// </summary>
		IEnumerator BloodyTissue_GoAway (GameObject bloodytissue)
		{
				yield return new WaitForSeconds (0.2f);
				print ("Go back bloody tissue");
		progress_bar.GetComponent<TweenPosition>().PlayReverse();
		bar_script.StartCoroutine("EmptyBar");

				bloodytissue.SetActive (false);
				_toolsMoveOutScript.StartCoroutine ("ToolMoveOut", bloodytissue.transform.parent.gameObject);

				yield return new WaitForSeconds (2f);
				GameObject strecher_coll = GameObject.FindGameObjectWithTag ("StrecherColliderTag");
		strecher_coll.transform.GetChild(0).GetComponent<Image>().enabled = true;
		}
}
