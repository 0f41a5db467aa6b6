/*
 * Shows the splash screen for four seconds, then loads the scene at build index 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class splPageControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(goMenu());
    }


    public IEnumerator goMenu (){
		yield return new WaitForSeconds(4f);
        SceneManager.LoadScene (1);
    }
}
