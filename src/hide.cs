using System;
using UnityEngine;

[Serializable]
public class hide : MonoBehaviour
{
	public virtual void  Update ()
	{
		var hit = default(RaycastHit);
		var fwd = transform.TransformDirection(Vector3.forward);
		
		// The ray has no length limit and only the first collider hit counts. If nothing is hit,
		// faded objects keep their current alpha.
		if (Physics.Raycast(transform.position, fwd, out hit))
		{
			GameObject hitObj;
			if (hit.collider.CompareTag("hideObject"))
			{
				hitObj = hit.collider.gameObject;
				float Alpha = 0.2f;
				var tempColor = hitObj.renderer.material.color;
				tempColor.a = Alpha;
				hitObj.renderer.material.color = tempColor;
			}
			else
			{
				GameObject[] hitObjs = null;
				hitObjs = GameObject.FindGameObjectsWithTag("hideObject");
				{
					var objList = hitObjs;
					int index = 0;
					while (index < objList.Length)
					{
						var obj = objList[index];
						var Alpha = 1f;
						var tempColor = obj.renderer.material.color;
						tempColor.a = Alpha;
						obj.renderer.material.color = tempColor;
						index++;
					}
				}
			}
		}
	}
}
