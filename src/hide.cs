/*
 * Each frame casts a ray forward from this object. A first hit tagged "hideObject" has its
 * material alpha set to 0.2. Any other hit restores alpha 1 on every tagged object, and a ray that
 * hits nothing changes nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class hide : MonoBehaviour
{
	public virtual void  Update ()
	{
		RaycastHit hit;
		var fwd = transform.TransformDirection(Vector3.forward);
		
		if (Physics.Raycast(transform.position, fwd, out hit))
		{
			if (hit.collider.CompareTag("hideObject"))
			{
				var hitObj = hit.collider.gameObject;
				var tempColor = hitObj.renderer.material.color;
				tempColor.a = 0.2f;
				hitObj.renderer.material.color = tempColor;
			}
			else
			{
				var hitObjs = GameObject.FindGameObjectsWithTag("hideObject");
				foreach (var obj in hitObjs)
				{
					var tempColor = obj.renderer.material.color;
					tempColor.a = 1f;
					obj.renderer.material.color = tempColor;
				}
			}
		}
	}
}
