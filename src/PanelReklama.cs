using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start is empty, so this component does nothing at runtime.
/// </summary>
public class PanelReklama : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}   
}
