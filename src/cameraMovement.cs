/*
 * Moves and turns this transform toward end every frame after a start delay, keeping one static
 * instance; any later duplicate component destroys itself.
 */
using UnityEngine;

public class cameraMovement : MonoBehaviour
{
	public static cameraMovement instance = null;
	public Transform end;
	public float speed;
	public float startCooldown;
	public bool constantSpeed;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != this)
			Destroy(this);
	}

	public void print()
	{
		Debug.Log(this.gameObject.transform.position);	
	}
	
	void Update()
	{
		// No movement happens until the delay has counted down to zero.
		if (startCooldown > 0)
		{
			startCooldown -= Time.deltaTime;
			return;
		}
		
		// MoveTowards steps at most speed units per frame, while Lerp closes the fraction speed of
		// the remaining gap and so slows near end.
		if (constantSpeed)
		{
			transform.position = Vector3.MoveTowards(transform.position, end.position, speed);
			transform.rotation = Quaternion.Lerp(transform.rotation, end.rotation, speed);
		}
		else
		{
			transform.position = Vector3.Lerp(transform.position, end.position, speed);
			transform.rotation = Quaternion.Lerp(transform.rotation, end.rotation, speed);
		}
	}
}
