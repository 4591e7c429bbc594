/*
 * A trigger contact while start.pos is 1 sets pos and npos to 2.
 */
using System;
using UnityEngine;

[Serializable]
public class crash : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (start.pos == 1)
		{
			start.pos = 2;
			start.npos = 2;
		}
	}
}
