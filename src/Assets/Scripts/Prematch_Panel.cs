/*
 * A MonoBehaviour whose Start and Update hooks have empty bodies.
 */
using UnityEngine;

public class Prematch_Panel : MonoBehaviour
{
	void Start ()
	{
	}
    
	private void Update()
	{
	}
}
