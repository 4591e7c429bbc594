/*
 * Turns single-finger swipes into runner moves while start.pos is 1. Upward and downward swipes
 * play a jump or slide animation on eric, with a sound. Sideways swipes shift this object 3.5
 * units through updateSwipe and the jumpObject coroutine. The moving flag allows one action per
 * touch until the next touch begins.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class gesturedetection2 : MonoBehaviour
{
	public float startTime;

	public Vector2 startPos;

	public float minSwipeDist;

	public float maxSwipeTime;

	public float minSwipeTime;

	public float comfortZoneVerticalSwipe;

	public float comfortZoneHorizontalSwipe;

	public float minSwipeDistance;

	public Transform eric;

	public Transform bigc;

	[NonSerialized]
	public static int lane;

	public bool moving;

	public AudioClip j;

	public AudioClip s;

	public gesturedetection2()
	{
		maxSwipeTime = 20000f;
	}

	public virtual void updateSwipe(object right)
	{
		if (RuntimeServices.ToBool(right))
		{
			lane++;
			// The target is one lane right, with z advanced by one frame of start.speed, and it is
			// fixed when the coroutine starts.
			StartCoroutine(jumpObject(transform, transform.position, new Vector3(transform.position.x + 3.5f, transform.position.y, transform.position.z + Time.deltaTime * start.speed), 0.1f));
		}
		else
		{
			lane--;
			StartCoroutine(jumpObject(transform, transform.position, new Vector3(transform.position.x - 3.5f, transform.position.y, transform.position.z + Time.deltaTime * start.speed), 0.1f));
		}
	}

	public virtual IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0f;
		// With time 0.1, rate is 10, so at 60 frames per second i grows about 0.17 a frame.
		// Vector3.Lerp clamps any overshoot past 1 to endPos.
		float rate = 1f / time;
		while (i < 1f)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	public virtual void Start()
	{
		comfortZoneVerticalSwipe = 30f;
		comfortZoneHorizontalSwipe = 150f;
	}

	public virtual void Update()
	{
		if (start.npos == 1)
		{
			lane = 0;
		}
		if (Input.touchCount > 0 && start.pos == 1)
		{
			Touch touch = Input.touches[0];
			TouchPhase phase = touch.phase;
			if (phase == TouchPhase.Began)
			{
				// A new touch records its origin and clears moving, allowing one action for this
				// touch.
				startTime = Time.time;
				moving = false;
				startPos = touch.position;
			}
			else if (phase == TouchPhase.Moved)
			{
				float swipeDist = (touch.position - startPos).magnitude;
				// Mathf.Sign returns 1 for 0, so a swipe with no vertical change also counts as
				// upward here.
				if (Mathf.Abs(touch.position.x - startPos.x) < comfortZoneVerticalSwipe && swipeDist > minSwipeDistance && Mathf.Sign(touch.position.y - startPos.y) > 0f && !moving && (start.pos == 1 || start.npos == 97) && !eric.GetComponent<Animation>().IsPlaying("Allosaurus_Jump"))
				{
					moving = true;
					GetComponent<AudioSource>().PlayOneShot(j);
					eric.GetComponent<Animation>().CrossFade("Allosaurus_Jump");
					eric.GetComponent<Animation>().CrossFadeQueued("Allosaurus_Run");
				}
				// The slide needs a strictly downward change and plays the hit animation at double
				// speed.
				if (Mathf.Abs(touch.position.x - startPos.x) < comfortZoneVerticalSwipe && swipeDist > minSwipeDistance && Mathf.Sign(touch.position.y - startPos.y) < 0f && !moving && (start.pos == 1 || start.npos == 97) && !eric.GetComponent<Animation>().IsPlaying("slide"))
				{
					moving = true;
					GetComponent<AudioSource>().PlayOneShot(s);
					bigc.transform.localPosition = new Vector3(0f, 0f, 0f);
					eric.GetComponent<Animation>()["Allosaurus_Hit02"].speed = 2f;
					eric.GetComponent<Animation>().CrossFade("Allosaurus_Hit02");
					eric.GetComponent<Animation>().CrossFadeQueued("Allosaurus_Run");
				}
				if (lane >= 0)
				{
					// Vertical drift must stay under comfortZoneHorizontalSwipe pixels.
					if (Mathf.Abs(touch.position.y - startPos.y) < comfortZoneHorizontalSwipe && swipeDist > minSwipeDistance && Mathf.Sign(touch.position.x - startPos.x) < 0f && !moving)
					{
						moving = true;
						updateSwipe(false);
					}
				}
				if (lane <= 0)
				{
					if (Mathf.Abs(touch.position.y - startPos.y) < comfortZoneHorizontalSwipe && swipeDist > minSwipeDistance && Mathf.Sign(touch.position.x - startPos.x) > 0f && !moving)
					{
						moving = true;
						updateSwipe(true);
					}
				}
			}
		}
	}

	public virtual void Main()
	{
		minSwipeDist = 50f;
		minSwipeTime = 0f;
		minSwipeDistance = 50f;
	}
}
