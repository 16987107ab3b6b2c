/*
 * MonoBehaviour holding two inspector-assigned Text fields; its Start callback does nothing.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;


public class DataTest : MonoBehaviour
{
	[SerializeField] private Text _textBox;
	[SerializeField] private Text _textBoxWriteResult;

	void Start ()
	{
	}

	
}
