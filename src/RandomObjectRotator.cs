/*
 * Gives an object a random Z rotation once in Awake, keeping its X and Y Euler angles. The angle
 * comes from the configured variants, or is uniform over 0 to 360 when none are set.
 */
using UnityEngine;

public class RandomObjectRotator : MonoBehaviour
{
	[SerializeField] 
	private bool randomizeZ = true;
	
	[SerializeField] 
	private float[] variantsZ = new float[0];
	
	private void Awake()
	{
		var rotation = transform.localRotation;

		if (randomizeZ)
			rotation = Quaternion.Euler(rotation.eulerAngles.x, rotation.eulerAngles.y,
				variantsZ.Length > 0 ? variantsZ[Random.Range(0, variantsZ.Length)] : Random.Range(0f, 360f));
		
		transform.localRotation = rotation;
	}
}
