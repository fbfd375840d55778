/*
 * Attaches a Unity behaviour whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;

public class bikemovement : MonoBehaviour
{	
	void Start () 
	{
	}
	
	void Update () 
	{
	}
}
