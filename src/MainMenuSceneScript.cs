/*
 * Shows a random menu enemy in six-second rounds: both meshes start hidden, and whenever no round
 * runs, Update starts MenuEvent, which shows one enemy or none and hides both after the wait.
 */
using UnityEngine;
using System.Collections;

public class MainMenuSceneScript : MonoBehaviour {

	public GameObject Enemy1;
	public GameObject Enemy2;
	bool runningScript = false;
	int randomNum;

	// Use this for initialization
	void Start () {

		Enemy1.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
		Enemy2.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;

		if (!runningScript)
		{
		StartCoroutine(MenuEvent());
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(!runningScript)
		{
		StartCoroutine(MenuEvent());
		}



	}
	
	
	public IEnumerator MenuEvent(){
		// Set before the first yield, so Update cannot start a second round in the same frame.
		runningScript = true;
		try
		{
			// Range excludes 8: 0 or 1 shows Enemy1, 2 shows Enemy2, 3 to 7 show nothing.
			randomNum = Random.Range(0,8);

			if(randomNum == 0 || randomNum == 1){

				Enemy1.GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
			}

			if(randomNum == 2){

				Enemy2.GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
			}
		}

		catch(System.Exception e){
			Debug.LogException(e);
			}

		yield return new WaitForSeconds(6);

		try
		{
			Enemy1.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
			Enemy2.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
			runningScript = false;


			
		}
		catch(System.Exception e){
			Debug.LogException(e);
		}
	}
}
