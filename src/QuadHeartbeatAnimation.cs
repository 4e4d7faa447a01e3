using UnityEngine;

public class QuadHeartbeatAnimation : MonoBehaviour {

	private Renderer rend;
	public float scrollSpeed = -0.5f;

	// Use this for initialization
	void Start () {
		rend = GetComponent<Renderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The offset grows with time. At -0.5 the texture scrolls half its height per second.
		float offset = Time.time * scrollSpeed;
		// Writing .material changes this renderer's own material instance.
		rend.material.mainTextureOffset = new Vector2 (0, offset);
	}
}
