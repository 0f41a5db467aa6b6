/*
 * Waits five seconds of unscaled time after each enable, then loads the scene named in NextScenes.
 */
using UnityEngine;

public class LoadingScenesControll : MonoBehaviour
{
	public string NextScenes;
	float countTime = 5f;

	void OnEnable()
	{
		countTime = 5f;
	}

	void Update()
	{
		countTime -= Time.unscaledDeltaTime;
		if (countTime <= 0)
		{
			// Unscaled time keeps counting while MenuDemoControl.Play holds timeScale at 0. The
			// 150 second value keeps the load from firing again on the next frames.
			countTime = 150f;
			Next ();
		}
	}

	void Next()
	{
		Application.LoadLevel (NextScenes);
	}
}
