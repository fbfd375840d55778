/*
 * Same side detection as attackRivals, but the rays start 1 unit up. It writes the rival flags on
 * tallguyControls: a hit tagged Opponent sets that side and clears the other, and a miss leaves
 * both flags unchanged.
 */
using UnityEngine;

public class attackingRival : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast(transform.position + new Vector3(0.4f, 1f, 0), Vector3.right, out hit, 10.0f))
		{	
			Debug.DrawRay(transform.position + new Vector3(0.4f, 1f, 0), Vector3.right * 10, Color.red);
			if (hit.collider.tag.Contains("Opponent"))
			{
				tallguyControls.rivalOnRight = true;
				tallguyControls.rivalOnLeft = false;
			}
			else
			{
				tallguyControls.rivalOnRight = false;
			}
		}
		
		if (Physics.Raycast(transform.position + new Vector3(-0.4f, 1f, 0), Vector3.left, out hit, 10.0f))
		{	
			Debug.DrawRay(transform.position + new Vector3(-0.4f, 1f, 0), Vector3.left * 10, Color.red);
			// Runs after the right check, so left wins when both sides hit.
			if (hit.collider.tag.Contains("Opponent"))
			{
				tallguyControls.rivalOnLeft = true;
				tallguyControls.rivalOnRight = false;
			}
			else
			{
				tallguyControls.rivalOnLeft = false;
			}
		}
	}
}
