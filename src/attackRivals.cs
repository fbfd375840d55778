/*
 * Every frame, casts a 10-unit ray out of each side of the object, starting 0.5 up. It sets the
 * static rivalOnRight and rivalOnLeft flags on PlayerControl when the hit collider's tag contains
 * "Opponent".
 */
using UnityEngine;

public class attackRivals : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast(transform.position + new Vector3(0.4f, 0.5f, 0), Vector3.right, out hit, 10.0f))
		{	
			Debug.DrawRay(transform.position + new Vector3(0.4f, 0.5f, 0), Vector3.right * 10, Color.red);
			// If a ray hits nothing, its flag keeps its last value.
			if (hit.collider.tag.Contains("Opponent"))
			{
				PlayerControl.rivalOnRight = true;
				PlayerControl.rivalOnLeft = false;
			}
			else
			{
				PlayerControl.rivalOnRight = false;
			}
		}
		
		if (Physics.Raycast(transform.position + new Vector3(-0.4f, 0.5f, 0), Vector3.left, out hit, 10.0f))
		{	
			Debug.DrawRay(transform.position + new Vector3(-0.4f, 0.5f, 0), Vector3.left * 10, Color.red);
			// The left check runs second, so when rivals are on both sides, only rivalOnLeft ends
			// up true.
			if (hit.collider.tag.Contains("Opponent"))
			{
				PlayerControl.rivalOnLeft = true;
				PlayerControl.rivalOnRight = false;
			}
			else
			{
				PlayerControl.rivalOnLeft = false;
			}
		}
	}
}
