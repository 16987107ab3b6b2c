/*
 * On start, fills the required Text with the current user's first and last name, separated by a
 * space.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class UserName : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		GetComponent<Text>().text = DataManager.Instance.CurrentUser.firstName + " " + DataManager.Instance.CurrentUser.lastName;
	}
}
