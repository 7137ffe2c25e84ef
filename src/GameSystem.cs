/*
 * Runs one timed round. Start hides the result UI and starts CountDown, which shows "Ready?" and
 * then "Go!" before handing over to StartTimer. StartTimer lowers the public count field once per
 * second from timeLimit to 0, then shows the result from Shot.currentScore. Each frame, Update
 * reads count to toggle bakudan and to raise static spown flags on spawner classes in two-second
 * windows spaced three seconds apart. The static check flag lets each window fire once, and wait
 * reopens it 2.5 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

public class GameSystem : MonoBehaviour {
	
	/// <summary>
	/// The initializer makes it true, but Start sets it false before the first frame. CountDown
	/// sets it true at "Go!" and StartTimer sets it false once the timer loop ends; Shot hides the
	/// score while it is false.
	/// </summary>
	public static bool isPlaying = true;
	
	/// <summary>
	/// One gate shared by every spawn window in Update: a firing window clears it, and only wait
	/// sets it back to true.
	/// </summary>
	public static bool check = true;
	
	/// <summary>
	/// Update hides it while count is 46 to 60 and shows it while count is 1 to 45. At 0 or below
	/// neither test matches, so it keeps its last state, including before StartTimer first sets
	/// count.
	/// </summary>
	public GameObject bakudan;
	
	/// <summary>
	/// 次の状態を表示するためのオブジェクト
	/// </summary>
	public GameObject ready;
	private Text readyText;
	
	/// <summary>
	/// ゲームの残り時間を表示するためのオブジェクト
	/// </summary>
	public GameObject timer;
	private Text timerText;
	/// <summary>
	/// ゲームの制限時間
	/// </summary>
	private int timeLimit = 60;

	public GameObject canvas;
	
	public GameObject result;
	private Text resultText;

	public GameObject resultTitle;
	/// <summary>
	/// タイマーが動き出すまでの時間
	/// </summary>
	private float countTime = 1.5f;
	
	public AudioSource sound;
	
	public AudioClip StartHoissur;
	
	public AudioClip EndHoissur;

	public virtual void Start () {
		// The lookups must come first, because CountDown writes readyText.text in its first step,
		// and that step runs inside StartCoroutine before it returns.
		sound = gameObject.GetComponent<AudioSource>();
		timerText = timer.GetComponent<Text>();
		readyText = ready.GetComponent<Text>();
		resultText = result.GetComponent<Text>();
		canvas.SetActive(false);
		resultTitle.SetActive(false);
		StartCoroutine(CountDown());
		// This runs after CountDown has paused at its first yield, so play is off while "Ready?"
		// shows.
		isPlaying = false;
	}
	public virtual IEnumerator CountDown () {
		float count = countTime;
		while (count > 0) {
			readyText.text = "Ready?";
			yield return new WaitForSeconds(1.0f);
			--count;
		}
		// After the loop, it shows "Go!", plays the start sound and turns play on, then waits one
		// more second before hiding the label.
		readyText.text = "Go!";
		sound.PlayOneShot(StartHoissur);
		isPlaying = true;
		yield return new WaitForSeconds(1.0f);
		ready.SetActive(false);
		StartCoroutine(StartTimer());
		isPlaying = true;
	}
	public virtual IEnumerator StartTimer () {
		// This writes the field count that Update reads; until this line count is 0, so no spawn
		// window matches.
		count = timeLimit;
		// With 60, the label shows 60, 59, …, 0, each for one second, and count is left at -1 when
		// the loop exits.
		while (count > -1) {
			timerText.text = System.Convert.ToString(count);
			yield return new WaitForSeconds(1.0f);
			count--;
		}
		// The ready label is reused for "Finish!" and isPlaying drops, so Shot hides its score.
		// Two seconds later the canvas shows the final Shot.currentScore while the ready and timer
		// objects hide.
		ready.SetActive(true);
		sound.PlayOneShot(EndHoissur);
		readyText.text = "Finish!";
		isPlaying = false;
		yield return new WaitForSeconds(2.0f);
		canvas.SetActive(true);
		resultText.text = (string.Empty + Shot.currentScore);
		ready.SetActive(false);
		timer.SetActive(false);
		resultTitle.SetActive(true);
	}
	
	/// <summary>
	/// Seconds left in the round; only StartTimer changes it, and all spawn timing in Update is
	/// derived from it.
	/// </summary>
	public int count;

	public virtual void Update () {
		// Update runs every frame, so these SetActive calls repeat on every frame while count
		// stays in each range.
		if ((count <= timeLimit) && (45 < count)) bakudan.SetActive(false);
		if ((count <= 45) && (0 < count)) bakudan.SetActive(true);
		// Each window covers two count values and fires at most once. Trace: it fires at 59, wait
		// runs 2.5 seconds later while count is 57, which no window includes, and the next window
		// fires at 56. Range(1, 2) with ints excludes 2, so pattern is always 1 here.
		if ((count <= 59) && (57 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 2);
			if (pattern == 1) {
				check = false;
				// These set static flags read by the spawner classes. For Spowner1, the
				// Spowner<T>.Update drops one random ballPrefab at its own position on its next
				// frame if its own check allows.
				Spowner9.spown = true;
				Spowner4.spown = true;
				Spowner1.spown = true;
				pattern = 0;
			}
			// Invoke is reached only in the frame the window fires, because check is already false
			// in later frames.
			Invoke("wait", 2.5f);
		}
		if ((count <= 56) && (54 < count) && check) {
			int pattern = 0;
			// Range(1, 4) yields 1, 2 or 3 with equal chance, so one of the three sets is always
			// chosen and check is always cleared.
			pattern = UnityEngine.Random.Range(1, 4);
			if (pattern == 1) {
				check = false;
				Spowner2.spown = true;
				Spowner1.spown = true;
				Spowner9.spown = true;
				pattern = 0;
			} else if (pattern == 2) {
				check = false;
				Spowner4.spown = true;
				Spowner1.spown = true;
				Spowner3.spown = true;
				pattern = 0;
			} else if (pattern == 3) {
				check = false;
				Spowner2.spown = true;
				Spowner4.spown = true;
				Spowner3.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
		if ((count <= 53) && (51 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 4);
			if (pattern == 1) {
				check = false;
				Spowner1.spown = true;
				Spowner2.spown = true;
				Spowner8.spown = true;
				pattern = 0;
			} else if (pattern == 2) {
				check = false;
				Spowner7.spown = true;
				Spowner9.spown = true;
				Spowner3.spown = true;
				pattern = 0;
			} else if (pattern == 3) {
				check = false;
				Spowner4.spown = true;
				Spowner9.spown = true;
				Spowner10.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
		if ((count <= 50) && (48 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 4);
			if (pattern == 1) {
				check = false;
				Spowner7.spown = true;
				Spowner5.spown = true;
				Spowner9.spown = true;
				pattern = 0;
			} else if (pattern == 2) {
				check = false;
				Spowner10.spown = true;
				Spowner6.spown = true;
				Spowner2.spown = true;
				pattern = 0;
			} else if (pattern == 3) {
				check = false;
				Spowner7.spown = true;
				Spowner2.spown = true;
				Spowner15.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
		// Window 46–47 is the last one while bakudan is hidden; from count 45 on it is shown
		// alongside the spawns.
		if ((count <= 47) && (45 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 4);
			if (pattern == 1) {
				check = false;
				Spowner26.spown = true;
				Spowner25.spown = true;
				Spowner3.spown = true;
				pattern = 0;
			} else if (pattern == 2) {
				check = false;
				Spowner27.spown = true;
				Spowner24.spown = true;
				Spowner11.spown = true;
				pattern = 0;
			} else if (pattern == 3) {
				check = false;
				Spowner12.spown = true;
				Spowner8.spown = true;
				Spowner25.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
		// From this window on, some choices raise four or more flags, so more objects drop
		// together.
		if ((count <= 44) && (42 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 4);
			if (pattern == 1) {
				check = false;
				Spowner24.spown = true;
				Spowner5.spown = true;
				Spowner8.spown = true;
				pattern = 0;
			} else if (pattern == 2) {
				check = false;
				Spowner2.spown = true;
				Spowner10.spown = true;
				Spowner16.spown = true;
				Spowner15.spown = true;
				pattern = 0;
			} else if (pattern == 3) {
				check = false;
				Spowner5.spown = true;
				Spowner7.spown = true;
				Spowner9.spown = true;
				Spowner25.spown = true;
				Spowner26.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
		if ((count <= 41) && (39 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 4);
			if (pattern == 1) {
				check = false;
				Spowner20.spown = true;
				Spowner23.spown = true;
				Spowner8.spown = true;
				pattern = 0;
			} else if (pattern == 2) {
				check = false;
				Spowner9.spown = true;
				Spowner12.spown = true;
				Spowner16.spown = true;
				Spowner14.spown = true;
				pattern = 0;
			} else if (pattern == 3) {
				check = false;
				Spowner23.spown = true;
				Spowner24.spown = true;
				Spowner26.spown = true;
				Spowner25.spown = true;
				Spowner27.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
		if ((count <= 38) && (36 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 4);
			if (pattern == 1) {
				check = false;
				Spowner13.spown = true;
				Spowner17.spown = true;
				Spowner18.spown = true;
				pattern = 0;
			} else if (pattern == 2) {
				check = false;
				Spowner20.spown = true;
				Spowner21.spown = true;
				Spowner23.spown = true;
				Spowner24.spown = true;
				pattern = 0;
			} else if (pattern == 3) {
				check = false;
				Spowner8.spown = true;
				Spowner7.spown = true;
				Spowner9.spown = true;
				Spowner24.spown = true;
				Spowner20.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
		if ((count <= 35) && (33 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 4);
			if (pattern == 1) {
				check = false;
				Spowner26.spown = true;
				Spowner25.spown = true;
				Spowner3.spown = true;
				pattern = 0;
			} else if (pattern == 2) {
				check = false;
				Spowner27.spown = true;
				Spowner14.spown = true;
				Spowner11.spown = true;
				pattern = 0;
			} else if (pattern == 3) {
				check = false;
				Spowner12.spown = true;
				Spowner8.spown = true;
				Spowner25.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
		if ((count <= 32) && (30 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 4);
			if (pattern == 1) {
				check = false;
				Spowner7.spown = true;
				Spowner5.spown = true;
				Spowner3.spown = true;
				pattern = 0;
			} else if (pattern == 2) {
				check = false;
				Spowner11.spown = true;
				Spowner2.spown = true;
				Spowner1.spown = true;
				Spowner17.spown = true;
				pattern = 0;
			} else if (pattern == 3) {
				check = false;
				Spowner10.spown = true;
				Spowner6.spown = true;
				Spowner14.spown = true;
				Spowner25.spown = true;
				Spowner24.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
		// Range(1, 2) always gives 1, so at count 28–29 all 27 spawner flags are set in one frame.
		if ((count <= 29) && (27 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 2);
			if (pattern == 1) {
				check = false;
				Spowner1.spown = true;
				Spowner2.spown = true;
				Spowner3.spown = true;
				Spowner4.spown = true;
				Spowner5.spown = true;
				Spowner6.spown = true;
				Spowner7.spown = true;
				Spowner8.spown = true;
				Spowner9.spown = true;
				Spowner10.spown = true;
				Spowner11.spown = true;
				Spowner12.spown = true;
				Spowner13.spown = true;
				Spowner14.spown = true;
				Spowner15.spown = true;
				Spowner16.spown = true;
				Spowner17.spown = true;
				Spowner18.spown = true;
				Spowner19.spown = true;
				Spowner20.spown = true;
				Spowner21.spown = true;
				Spowner22.spown = true;
				Spowner23.spown = true;
				Spowner24.spown = true;
				Spowner25.spown = true;
				Spowner26.spown = true;
				Spowner27.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
		if ((count <= 26) && (24 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 4);
			if (pattern == 1) {
				check = false;
				Spowner1.spown = true;
				Spowner3.spown = true;
				Spowner7.spown = true;
				Spowner8.spown = true;
				pattern = 0;
			} else if (pattern == 2) {
				check = false;
				Spowner2.spown = true;
				Spowner25.spown = true;
				Spowner4.spown = true;
				Spowner24.spown = true;
				pattern = 0;
			} else if (pattern == 3) {
				check = false;
				Spowner12.spown = true;
				Spowner15.spown = true;
				Spowner11.spown = true;
				Spowner16.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
		if ((count <= 23) && (21 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 4);
			if (pattern == 1) {
				check = false;
				Spowner21.spown = true;
				Spowner22.spown = true;
				Spowner9.spown = true;
				Spowner8.spown = true;
				pattern = 0;
			} else if (pattern == 2) {
				check = false;
				Spowner14.spown = true;
				Spowner25.spown = true;
				Spowner26.spown = true;
				Spowner27.spown = true;
				pattern = 0;
			} else if (pattern == 3) {
				check = false;
				Spowner7.spown = true;
				Spowner5.spown = true;
				Spowner1.spown = true;
				Spowner3.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
		if ((count <= 20) && (18 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 4);
			if (pattern == 1) {
				check = false;
				Spowner8.spown = true;
				Spowner6.spown = true;
				Spowner3.spown = true;
				pattern = 0;
			} else if (pattern == 2) {
				check = false;
				Spowner7.spown = true;
				Spowner5.spown = true;
				Spowner2.spown = true;
				Spowner4.spown = true;
				pattern = 0;
			} else if (pattern == 3) {
				check = false;
				Spowner19.spown = true;
				Spowner20.spown = true;
				Spowner21.spown = true;
				Spowner23.spown = true;
				Spowner24.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
		if ((count <= 17) && (15 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 4);
			if (pattern == 1) {
				check = false;
				Spowner7.spown = true;
				Spowner2.spown = true;
				Spowner4.spown = true;
				pattern = 0;
			} else if (pattern == 2) {
				check = false;
				Spowner8.spown = true;
				Spowner6.spown = true;
				Spowner1.spown = true;
				Spowner3.spown = true;
				pattern = 0;
			} else if (pattern == 3) {
				check = false;
				Spowner17.spown = true;
				Spowner18.spown = true;
				Spowner22.spown = true;
				Spowner26.spown = true;
				Spowner27.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
		// Here and in the 10–11 window, each choice raises five to seven flags.
		if ((count <= 14) && (12 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 4);
			if (pattern == 1) {
				check = false;
				Spowner13.spown = true;
				Spowner27.spown = true;
				Spowner7.spown = true;
				Spowner5.spown = true;
				Spowner9.spown = true;
				pattern = 0;
			} else if (pattern == 2) {
				check = false;
				Spowner8.spown = true;
				Spowner6.spown = true;
				Spowner22.spown = true;
				Spowner2.spown = true;
				Spowner17.spown = true;
				Spowner4.spown = true;
				pattern = 0;
			} else if (pattern == 3) {
				check = false;
				Spowner9.spown = true;
				Spowner10.spown = true;
				Spowner25.spown = true;
				Spowner20.spown = true;
				Spowner19.spown = true;
				Spowner17.spown = true;
				Spowner18.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
		if ((count <= 11) && (9 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 4);
			if (pattern == 1) {
				check = false;
				Spowner26.spown = true;
				Spowner27.spown = true;
				Spowner17.spown = true;
				Spowner18.spown = true;
				Spowner22.spown = true;
				pattern = 0;
			} else if (pattern == 2) {
				check = false;
				Spowner24.spown = true;
				Spowner26.spown = true;
				Spowner25.spown = true;
				Spowner1.spown = true;
				Spowner9.spown = true;
				Spowner4.spown = true;
				pattern = 0;
			} else if (pattern == 3) {
				check = false;
				Spowner2.spown = true;
				Spowner4.spown = true;
				Spowner9.spown = true;
				Spowner20.spown = true;
				Spowner19.spown = true;
				Spowner21.spown = true;
				Spowner18.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
		if ((count <= 8) && (6 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 4);
			if (pattern == 1) {
				check = false;
				Spowner10.spown = true;
				Spowner8.spown = true;
				Spowner6.spown = true;
				Spowner24.spown = true;
				pattern = 0;
			} else if (pattern == 2) {
				check = false;
				Spowner15.spown = true;
				Spowner16.spown = true;
				Spowner13.spown = true;
				Spowner12.spown = true;
				Spowner11.spown = true;
				Spowner14.spown = true;
				pattern = 0;
			} else if (pattern == 3) {
				check = false;
				Spowner1.spown = true;
				Spowner2.spown = true;
				Spowner3.spown = true;
				Spowner4.spown = true;
				Spowner6.spown = true;
				Spowner7.spown = true;
				Spowner9.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
		// This is the final window, and it again sets all 27 flags; no window covers count 3 or
		// below, so nothing more is raised before the finish.
		if ((count <= 5) && (3 < count) && check) {
			int pattern = 0;
			pattern = UnityEngine.Random.Range(1, 2);
			if (pattern == 1) {
				check = false;
				Spowner1.spown = true;
				Spowner2.spown = true;
				Spowner3.spown = true;
				Spowner4.spown = true;
				Spowner5.spown = true;
				Spowner6.spown = true;
				Spowner7.spown = true;
				Spowner8.spown = true;
				Spowner9.spown = true;
				Spowner10.spown = true;
				Spowner11.spown = true;
				Spowner12.spown = true;
				Spowner13.spown = true;
				Spowner14.spown = true;
				Spowner15.spown = true;
				Spowner16.spown = true;
				Spowner17.spown = true;
				Spowner18.spown = true;
				Spowner19.spown = true;
				Spowner20.spown = true;
				Spowner21.spown = true;
				Spowner22.spown = true;
				Spowner23.spown = true;
				Spowner24.spown = true;
				Spowner25.spown = true;
				Spowner26.spown = true;
				Spowner27.spown = true;
				pattern = 0;
			}
			Invoke("wait", 2.5f);
		}
	}
	/// <summary>
	/// This is the only place check is reopened. In the trace above, it runs after a window's two
	/// values have passed and before the next window's first value.
	/// </summary>
	public virtual void wait () {
		check = true;
	}
}
