/*
 * On start, sets the required Avatar from the current user's avatar seed.
 */
using UnityEngine;

[RequireComponent(typeof(Avatar))]
public class UserAvatar : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		GetComponent<Avatar>().SetFromSeed( DataManager.Instance.CurrentUser.avatar );
	}
}
