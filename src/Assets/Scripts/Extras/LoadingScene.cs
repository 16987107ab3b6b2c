/*
 * Saves the game, then asynchronously loads the scene named in s_sceneToLoad from a coroutine
 * started in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour
{
	/// <summary>
	/// Must be set before this scene starts, because Load reads it.
	/// </summary>
	public static string s_sceneToLoad;

	private void Start()
	{
		base.StartCoroutine(this.Load());
	}

	private IEnumerator Load()
	{
		// Two frames pass before the save runs.
		yield return null;
		yield return null;
		DataManager.Instance.SaveGame();
		yield return null;
		Debug.LogWarning("ASYNC LOAD STARTED - DO NOT EXIT PLAY MODE UNTIL SCENE LOADS... UNITY WILL CRASH");
		AsyncOperation async = SceneManager.LoadSceneAsync(s_sceneToLoad);
		yield return async;
		yield break;
	}
}
