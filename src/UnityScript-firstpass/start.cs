/*
 * Runs the game's state machine through the static pos and npos pair, which gesturedetection2 also
 * reads along with speed. Start sets both to 0, and Update then resets the scene, shows the board
 * and moves npos to 100. From 100, tapf starts a run (1,1), which Update sets up once and marks 99
 * while moving this object forward and scoring distance. When pos and npos are both 2, Update
 * shows the final score, saves a new best and marks 98, from which homef returns to 0.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class start : MonoBehaviour
{
	public GameObject board;

	public GameObject scoreb;

	public Text scorev;

	public Text highscore;

	public Text highscoret;

	public GameObject home;

	public GameObject tap;

	public GameObject pause;

	public GameObject play;

	public GameObject nhs;

	public GameObject tapper;

	[NonSerialized]
	public static int pos;

	[NonSerialized]
	public static int t;

	[NonSerialized]
	public static int npos;

	/// <summary>
	/// Forward units per second, shared with gesturedetection2. It is reset to 16 and raised one
	/// step per 400 units up to 40.
	/// </summary>
	[NonSerialized]
	public static int speed;

	[NonSerialized]
	public static int cy;

	[NonSerialized]
	public static int score;

	public Transform eric;

	public Transform eric1;

	public Transform cam;

	[NonSerialized]
	public static int i;

	public int f;

	public int c;

	public int n;

	public virtual void Start()
	{
		f = 0;
		i = 0;
		npos = 0;
		pos = 0;
	}

	public virtual void tapf()
	{
		if (npos == 100)
		{
			npos = 1;
			pos = 1;
		}
	}

	public virtual void homef()
	{
		if (npos == 98)
		{
			npos = 0;
			pos = 0;
		}
	}

	public virtual void rate()
	{
		Debug.Log("LL");
		Application.OpenURL("market://details?id=com.example.runner");
	}

	public virtual void pausef()
	{
		pause.gameObject.active = false;
		play.gameObject.active = true;
		// A timeScale of 0 halts Time.deltaTime-driven movement and also delays tapp's
		// WaitForSeconds.
		Time.timeScale = 0f;
	}

	public virtual void playf()
	{
		pause.gameObject.active = true;
		play.gameObject.active = false;
		Time.timeScale = 1f;
	}

	public virtual IEnumerator tapp()
	{
		yield return new WaitForSeconds(3f);
		// Runs after three seconds of scaled time.
		tapper.gameObject.active = false;
	}

	public virtual void Update()
	{
		if (pos == 1)
		{
			if (npos == 1)
			{
				tapper.gameObject.active = true;
				StartCoroutine(tapp());
				cam.transform.localPosition = new Vector3(0f, 3.1f, -5f);
				cam.transform.localRotation = Quaternion.Euler(25f, 0f, 0f);
				eric.transform.GetComponent<Animation>().CrossFade("run");
				eric1.transform.GetComponent<Animation>().CrossFade("run");
				board.gameObject.active = false;
				scoreb.gameObject.active = true;
				npos = 99;
			}
			// n counts 400-unit stretches. At z 400, n is 1 and above c at 0, so speed goes from
			// 16 to 17, reaching 40 after 24 steps at z 9600.
			n = (int)(transform.position.z / 400f);
			if (n > c && speed < 40)
			{
				c = n;
				speed++;
			}
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
			// The score is the distance travelled, truncated to whole units.
			score = (int)transform.position.z;
			scorev.text = RuntimeServices.op_Addition("Score : ", score);
		}
		else if (pos == 0)
		{
			if (npos == 0)
			{
				// f counts resets, and i is zeroed on even counts below 20.
				f++;
				if (f % 2 == 0 && f < 20)
				{
					i = 0;
				}
				cam.transform.localPosition = new Vector3(0f, 1.5f, 3f);
				cam.transform.localRotation = Quaternion.Euler(6f, 180f, 0f);
				gesturedetection2.lane = 0;
				c = 0;
				score = 0;
				npos = 100;
				// The bodies are kinematic while they are placed and are handed back to physics
				// afterwards.
				eric.transform.GetComponent<Rigidbody>().isKinematic = true;
				eric1.transform.GetComponent<Rigidbody>().isKinematic = true;
				eric.transform.localPosition = new Vector3(-1f, 0f, -0.47f);
				eric.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				eric1.transform.localPosition = new Vector3(1f, 0f, -0.47f);
				eric1.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				eric.transform.GetComponent<Rigidbody>().isKinematic = false;
				eric1.transform.GetComponent<Rigidbody>().isKinematic = false;
				eric.transform.GetComponent<Animation>().CrossFade("MOB1_M1_Crouch_Idle");
				eric1.transform.GetComponent<Animation>().CrossFade("MOB1_M1_Crouch_Idle");
				transform.position = new Vector3(0f, 0f, 0f);
				// The best score persists under the PlayerPrefs key Ghs and defaults to 0.
				highscore.text = RuntimeServices.op_Addition(string.Empty, PlayerPrefs.GetInt("Ghs", 0));
				highscoret.text = "HighScore";
				scorev.text = "Score : 0";
				board.gameObject.active = true;
				pause.gameObject.active = true;
				play.gameObject.active = false;
				tap.gameObject.active = true;
				home.gameObject.active = false;
				nhs.active = false;
				scoreb.gameObject.active = false;
				tapper.gameObject.active = false;
				speed = 16;
			}
		}
		else if (pos == 2 && npos == 2)
		{
			board.gameObject.active = true;
			tap.gameObject.active = false;
			home.gameObject.active = true;
			scoreb.gameObject.active = false;
			highscoret.text = "  Score";
			highscore.text = RuntimeServices.op_Addition(string.Empty, score);
			// Only a strictly higher score replaces the stored best and shows nhs.
			if (PlayerPrefs.GetInt("Ghs", 0) < score)
			{
				nhs.active = true;
				PlayerPrefs.SetInt("Ghs", score);
			}
			// 98 stops this block from repeating and is the only state homef accepts.
			npos = 98;
		}
	}

	public virtual void Main()
	{
	}
}
