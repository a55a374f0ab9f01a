/*
 * Drives the move from one level slot to another. A movement button calls enableButtons and then
 * loop, which builds the target level and points cameraMovement at the next slot. Update then runs
 * a timed sequence: it first waits out waitBeforeCountdown with the camera held still, then plays
 * a move sound and counts down countdown, and finally calls changeMainLevel once to rebuild the
 * selected level at the starting slot. loop must run first, since it sets issueCommand,
 * currentPosition and movementValue, which the last step reads.
 */
using UnityEngine;

public class InfiniteLoopController : MonoBehaviour {

	/// <summary>
	/// Singleton reference set in Awake; other scripts reach the controller through it.
	/// </summary>
	public static InfiniteLoopController instance = null;

	public Transform[] positionList;
	public GameObject[] movementButtons;
	public GameObject[] levelButtons;
	public GameObject[] otherButtons;

	public float speed = 0.035f;

	public int targetPosition;
   

	/// <summary>
	/// Slot the current loop started from, or -1 between transitions; changeMainLevel uses it to
	/// index positionList and levelText.
	/// </summary>
	private int currentPosition = -1;

	public bool atEnd;
	public bool nearEnd;
	public Transform[] levelPackPositions;
	public float transitionWaitTime = .5f;

	public float clearLevelWaitTime = 1;

	public float waitBeforeCountdown;



	/// <summary>
	/// Seconds left before the level swap; loop resets it to transitionWaitTime and changeCountdown
	/// can override it.
	/// </summary>
	private float countdown;
	/// <summary>
	/// Set by loop and cleared by Update right after changeMainLevel, so the swap happens once per
	/// loop.
	/// </summary>
	private bool issueCommand;

	/// <summary>
	/// Makes Update play the move sound and set the camera speed on the first countdown frame only.
	/// </summary>
	private bool startMoving;

	private int movementValue;

	/// <summary>
	/// Level buttons are switched on or off as whole objects, while movement and other buttons stay
	/// visible and only have their Clickable flag changed; entries without a Clickable are skipped.
	/// </summary>
	public void setButtonColliders (bool value) {
		foreach (GameObject a in levelButtons) {
			a.SetActive (value);
		}
		foreach (GameObject b in movementButtons) {
			Clickable c = b.GetComponent<Clickable> ();
			if (c) {
				c.clickable = value;
			}
		}
		foreach (GameObject d in otherButtons) {
			Clickable c = d.GetComponent<Clickable> ();
			if (c) {
				c.clickable = value;
			}
		}
	}

	/// <summary>
	/// Marks the last level of the selected pack as atEnd and the one before it as nearEnd: pack 0
	/// ends at ID 8, packs 1 to 3 at 11, 15 and 19, and any other pack at 24. IDs 0 and 1 are
	/// tested before these flags, so they take precedence. Example: pack 1 with ID 10 gives
	/// nearEnd, which hides entries 5 and 11.
	/// </summary>
	public void enableButtons () {
		int currentLevelID = GM.instance.getLevelID();
		switch (GM.instance.selectedLevelPack) {
		case 0:
			atEnd = currentLevelID == 8;
			nearEnd = currentLevelID == 7;
			break;
		case 1:
			atEnd = currentLevelID == 11;
			nearEnd = currentLevelID == 10;
			break;
		case 2:
			atEnd = currentLevelID == 15;
			nearEnd = currentLevelID == 14;
			break;
		case 3:
			atEnd = currentLevelID == 19;
			nearEnd = currentLevelID == 18;
			break;
		default:
			atEnd = currentLevelID == 24;
			nearEnd = currentLevelID == 23;
			break;
		}
		// movementButtons is expected to hold at least 12 entries; indices 0-2 and 6-8 move back,
		// 3-5 and 9-11 move forward, with 0/6 and 5/11 the two-step moves, which the second level
		// and the near-end cases disable.
		if (currentLevelID == 0) {
            movementButtons[0].SetActive(false);
            movementButtons[1].SetActive(false);
            movementButtons[2].SetActive(false);

            movementButtons[3].SetActive(true);
            movementButtons[4].SetActive(true);
            movementButtons[5].SetActive(true);

            movementButtons[6].SetActive(false);
            movementButtons[7].SetActive(false);
            movementButtons[8].SetActive(false);

            movementButtons[9].SetActive(true);
            movementButtons[10].SetActive(true);
            movementButtons[11].SetActive(true);
        } else if (currentLevelID == 1) {
            movementButtons[0].SetActive(false);
            movementButtons[1].SetActive(true);
            movementButtons[2].SetActive(true);

            movementButtons[3].SetActive(true);
            movementButtons[4].SetActive(true);
            movementButtons[5].SetActive(true);

            movementButtons[6].SetActive(false);
            movementButtons[7].SetActive(true);
            movementButtons[8].SetActive(true);

            movementButtons[9].SetActive(true);
            movementButtons[10].SetActive(true);
            movementButtons[11].SetActive(true);
        } else if (atEnd) {
            movementButtons[0].SetActive(true);
            movementButtons[1].SetActive(true);
            movementButtons[2].SetActive(true);

            movementButtons[3].SetActive(false);
            movementButtons[4].SetActive(false);
            movementButtons[5].SetActive(false);

            movementButtons[6].SetActive(true);
            movementButtons[7].SetActive(true);
            movementButtons[8].SetActive(true);

            movementButtons[9].SetActive(false);
            movementButtons[10].SetActive(false);
            movementButtons[11].SetActive(false);
        } else if (nearEnd) {

            movementButtons[0].SetActive(true);
            movementButtons[1].SetActive(true);
            movementButtons[2].SetActive(true);

            movementButtons[3].SetActive(true);
            movementButtons[4].SetActive(true);
            movementButtons[5].SetActive(false);

            movementButtons[6].SetActive(true);
            movementButtons[7].SetActive(true);
            movementButtons[8].SetActive(true);

            movementButtons[9].SetActive(true);
            movementButtons[10].SetActive(true);
            movementButtons[11].SetActive(false);

        } else {
			// Any level away from both ends gets every movement button.
			foreach (GameObject a in movementButtons) {
				a.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Places the level reached by moving movementValue slots at that slot; with movementValue 0
	/// nothing is placed. The parameters shadow the fields of the same names.
	/// </summary>
	public void makeDummies (int currentPosition, int movementValue) {
		string targetLevel = GM.instance.getTargetLevel (movementValue);
		if (movementValue != 0) {
			GM.instance.setLevel (targetLevel, currentPosition + movementValue);
		}
	}

	/// <summary>
	/// Called once per loop from Update after the countdown, while currentPosition and
	/// movementValue still hold the loop's values.
	/// </summary>
	private void changeMainLevel () {
		enableButtons ();
		GM.instance.clearLevel ();
		GM.instance.setLevel (GM.instance.getSelectedLevel (), currentPosition);
		GM.instance.currentLevel = GM.instance.getSelectedLevel ();
		GM.instance.currentLevelSolution = GM.instance.getSelectedLevelSolution ();
		GM.instance.makeMetaLevel ();
		layoutController.instance.setCurrentLevelText (currentPosition);
		layoutController.instance.levelClear.SetActive (false);
		// After a move the camera has travelled to the neighbouring slot, so it is put back at the
		// starting slot, where the selected level was just built; with movementValue 0 the camera
		// stays where it went.
		if (movementValue != 0) {
			cameraMovement.instance.end = positionList [currentPosition];
			cameraMovement.instance.gameObject.transform.position = positionList [currentPosition].position;
		}
		setButtonColliders (true);
	}
		




	public void loop (int currentPosition, int movementValue) {
		makeDummies (currentPosition, movementValue);
		GM.instance.touchedYellow = false;
		GM.instance.selectedLevel = GM.instance.getAnotherValidLevel (movementValue);

		startMoving = true;
		layoutController.instance.setCurrentLevelText (currentPosition + movementValue);


		if (GM.instance.checkIfLevelPackCompleted ()) {
			cameraMovement.instance.end = GM.instance.levelPackCleared;
			GM.instance.levelPack.SetActive (false);
			layoutController.instance.levelPackText.SetActive (false);
			// Zeroing the parameter here is what gets stored in the field below, so Update uses
			// the fixed speed and changeMainLevel skips the camera reset.
			movementValue = 0;
		} else if (movementValue != 0) {
			cameraMovement.instance.constantSpeed = true;
			cameraMovement.instance.end = positionList [currentPosition + movementValue];
		} else {
			cameraMovement.instance.end = levelPackPositions[GM.instance.selectedLevelPack];
		}
		cameraMovement.instance.speed = speed;

		// While a pre-countdown wait is pending, the camera is held still; Update sets its speed
		// once the wait ends.
		if (waitBeforeCountdown > 0) {
			cameraMovement.instance.speed = 0;
		}
		countdown = transitionWaitTime;
		issueCommand = true;
		// The parameters shadow the fields, so this. is needed to keep them for Update.
		this.currentPosition = currentPosition;

		this.movementValue = movementValue;
	}

	public void changeCountdown(float value) {
		countdown = value;
	}

	private void Awake () {
		countdown = transitionWaitTime;

		// Any inspector value is discarded, so a wait only happens when another script sets this
		// field later.
		waitBeforeCountdown = 0;

		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy (gameObject);
	}

	private void Update () {
		if (waitBeforeCountdown > 0) {
			waitBeforeCountdown -= Time.deltaTime;
			cameraMovement.instance.speed = 0;
		} else if (countdown > 0) {
			if (startMoving) {
				AudioClip a = SoundEffectController.instance.getRandomSound (SoundTag.TRIANGLE_MOVE);
				SoundEffectController2.instance.playSound (a);
				if (movementValue != 0) {
					cameraMovement.instance.speed = speed;
				} else {
					// With no movement, the speed is fixed at 0.035 whatever the speed field
					// holds.
					cameraMovement.instance.speed = 0.035f;
				}
				startMoving = false;
			}
			countdown -= Time.deltaTime;
		} else if (issueCommand) {
			cameraMovement.instance.constantSpeed = false;

			changeMainLevel ();

			issueCommand = false;
			// Reset only after changeMainLevel has read the stored values.
			currentPosition = -1;

			movementValue = 0;
			foreach (LevelButton a in GM.instance.dailyButtons) {
				a.gameObject.SetActive (true);
			}
		}
	}

}
