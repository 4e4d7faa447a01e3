/*
 * Spawns item prefabs at this object's height. Every 0.8 s it makes a pair at random x between
 * -2.5 and 2.5, items[0] first and items[1] 0.3 s later, and pressing A adds an extra pair.
 */
using UnityEngine;
using System.Collections;

public class ItemSpawner : MonoBehaviour {
	public GameObject[] items;
	
	// Use this for initialization
	void Start () {
	
		StartCoroutine (CollectableSpawnerE());
	}

	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.A))
		{
			StartCoroutine(SpawnPosition1());
		}
	}
	
	IEnumerator CollectableSpawnerE(){
		while(true){
			int a = Random.Range (0, 3);
			print ("a : " + a);
			StartCoroutine(SpawnPosition1());
			yield return new WaitForSeconds(0.8f);
		}
	}

	IEnumerator SpawnPosition1(){
		// items must hold at least two entries.
		Instantiate (items [0].gameObject, new Vector3(Random.Range(-2.5f,2.5f),transform.position.y, transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds (0.3f);
		Instantiate (items [1].gameObject, new Vector3(Random.Range(-2.5f,2.5f),transform.position.y, transform.position.z), Quaternion.identity);
	}
}
