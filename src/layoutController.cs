/*
 * Keeps the level-pack screen in step with game progress. It switches on the one icon, grid and
 * crown object that matches the selected pack and writes the progress counters.
 * changeLevelPacksCrowns and changeLevelPackProgress both read GM.getLevelPacksProgress, an array
 * of strings in which each character is one level's state, and levelCleared runs both. Awake
 * registers the singleton and fills the daily text, and Update shows the version object once
 * versionFadeInTime runs out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class layoutController : MonoBehaviour {

    public static layoutController instance = null;

    public GameObject version;
    public bool showVersion = true;
    public float versionFadeInTime = 3f;

    public Text[] levelPackProgress;
    /// <summary>
    /// Indexed by area in setCurrentLevelText, so it needs an entry for each area index passed in.
    /// </summary>
    public Text[] levelText = new Text[6];
    public Text dailyText;
    public Text levelPackClearedText;
    public Text levelPackClearedTextTitle;
    public GameObject[] selectedPackIcon;
    public GameObject[] selectedPackLevelIcon1;
    public GameObject[] selectedPackLevelIcon2;
    public GameObject[] selectedPackLevelIcon3;


    public GameObject[] selectedPackGrid;
    public GameObject[] selectedPackGridLevelGrid1;
    public GameObject[] selectedPackGridLevelGrid2;
    public GameObject[] selectedPackGridLevelGrid3;

    public GameObject[] selectedPackMovementButtonPosition;
    public GameObject[] selectedPackHelpButtonPosition;


    /// <summary>
    /// Crowns for two sets of 25 levels: indices 0-24 serve packs below 6, and 25-49 serve packs 6
    /// and up.
    /// </summary>
    public GameObject[] selectedPackCrowns;

    /// <summary>
    /// One entry per level slot, indexed 0 to 24 by changeLevelPacksCrowns.
    /// </summary>
    public List<Clickable> clickableButtons;
    

    public Transform currentLevel;
    public GameObject selectedPackMovementButton;
    public GameObject selectedPackHelpButton;

    public GameObject levelClear;
    public GameObject levelPackText;

    public GameObject[] levelPackBlock;

    public void showVersionOnStart() {
        version.SetActive(showVersion);
    }
    
    /// <summary>
    /// Hides every entry of the four icon arrays and then shows the one at iconNumber in each, so
    /// all four arrays share one indexing and must be longer than iconNumber.
    /// </summary>
    public void changeLevelPackIcon(int iconNumber) {
        foreach(GameObject go in selectedPackIcon) {
			go.SetActive (false);
		}
        foreach(GameObject go in selectedPackLevelIcon1) {
            go.SetActive(false);
        }
        foreach(GameObject go in selectedPackLevelIcon2) {
            go.SetActive(false);
        }
        foreach(GameObject go in selectedPackLevelIcon3) {
            go.SetActive(false);
        }
        selectedPackIcon [iconNumber].SetActive (true);
        selectedPackLevelIcon1[iconNumber].SetActive(true);
        selectedPackLevelIcon2[iconNumber].SetActive(true);
        selectedPackLevelIcon3[iconNumber].SetActive(true);
    }

    /// <summary>
    /// Sizes below 5 index directly, size 5 reuses entry 4, and larger sizes leave every grid
    /// hidden. Example: size 5 shows entry 4 of each array, and size 6 shows none.
    /// </summary>
    public void changeGridOnLevelPack(int size) {
        foreach (GameObject go in selectedPackGrid) {
            go.SetActive(false);
        }
        foreach (GameObject go in selectedPackGridLevelGrid1) {
            go.SetActive(false);
        }
        foreach (GameObject go in selectedPackGridLevelGrid2) {
            go.SetActive(false);
        }
        foreach (GameObject go in selectedPackGridLevelGrid3) {
            go.SetActive(false);
        }

        if (size < 5) {
            selectedPackGrid[size].SetActive(true);
            selectedPackGridLevelGrid1[size].SetActive(true);
            selectedPackGridLevelGrid2[size].SetActive(true);
            selectedPackGridLevelGrid3[size].SetActive(true);
        } else if (size == 5) {
            selectedPackGrid[4].SetActive(true);
            selectedPackGridLevelGrid1[4].SetActive(true);
            selectedPackGridLevelGrid2[4].SetActive(true);
            selectedPackGridLevelGrid3[4].SetActive(true);
        }

        
    }

    /// <summary>
    /// Sizes 0 to 5 each have their own position entry; larger sizes leave both buttons where they
    /// are.
    /// </summary>
    public void changeButtonPositionsOnLevelPack(int gridSize) {
        if (gridSize < 6) {
            selectedPackMovementButton.transform.position = selectedPackMovementButtonPosition[gridSize].transform.position;
            selectedPackHelpButton.transform.position = selectedPackHelpButtonPosition[gridSize].transform.position;
        }
    }

    /// <summary>
    /// Walks the 25 characters of the pack's progress string. E hides and disables the slot, X
    /// shows it clickable without a crown, and O shows it with a crown; any other character leaves
    /// the slot untouched. The crown set is chosen from GM's selectedLevelPack, not from the
    /// levelPack argument.
    /// </summary>
    public void changeLevelPacksCrowns(int levelPack) {
        string[] actualList = GM.instance.getLevelPacksProgress();
        for (int i = 0; i < 25; i++) {
            // The character is turned into a one-character string so it can match the string
            // cases.
            switch (string.Empty + actualList [levelPack] [i]) {
            case "E":
                    clickableButtons[i].clickable = false;
                    clickableButtons[i].gameObject.SetActive(false);
                if (GM.instance.selectedLevelPack < 6) {
                    selectedPackCrowns [i].SetActive (false);
                } else {
                    selectedPackCrowns[i + 25].SetActive (false);
                }
                break;
            case "X":
                    clickableButtons[i].clickable = true;
                    clickableButtons[i].gameObject.SetActive(true);
                    if (GM.instance.selectedLevelPack < 6) {
                    selectedPackCrowns [i].SetActive (false);
                    } else {
                    selectedPackCrowns[i + 25].SetActive (false);
                }
                break;
            case "O":
                    clickableButtons[i].clickable = true;
                    clickableButtons[i].gameObject.SetActive(true);
                    if (GM.instance.selectedLevelPack < 6) {
                    selectedPackCrowns [i].SetActive (true);
                    } else {
                    selectedPackCrowns[i + 25].SetActive (true);
                }
                break;
            default:
                break;
            }
        }
    }

	/// <summary>
	/// Counts the O characters in each of the nine progress strings and writes the count over that
	/// pack's total, zero-padded below 10, then toggles levelPackBlock pairs by a per-pack
	/// threshold. Example: pack 2 with 12 O's shows 12/16 and, since 12 meets its threshold, hides
	/// entry 4 and shows entry 5.
	/// </summary>
	public void changeLevelPackProgress () {
        string[] levelPacksString = GM.instance.getLevelPacksProgress();
        // Expects at least nine progress strings of at least 25 characters each.
        for(int i = 0; i < 9; i++) {
            int sum = 0;
            for(int j = 0; j < 25; j++) {
                string tempString = string.Empty + levelPacksString[i][j];
                if(tempString.Equals("O")) {
                    sum++;
                }
            }
            switch (i)
            {
                case 0:
                    // Pack 0 always pads with one zero, giving for example 07/09.
                    levelPackProgress[0].text = "0" + sum + "/09";
                    // Pack 0 switches its block pair only at exactly nine cleared; packs 1 to 4
                    // switch at 9, 12, 16 and 17 or more.
                    if(sum == 9)
                    {
                        levelPackBlock[0].SetActive(false);
                        levelPackBlock[1].SetActive(true);
                    }
                    else
                    {
                        levelPackBlock[0].SetActive(true);
                        levelPackBlock[1].SetActive(false);


                    }
                    break;
                case 1:
                    if (sum<10) {
                        levelPackProgress[1].text = "0" + sum + "/12";
                    } else {
                        levelPackProgress[1].text = string.Empty + sum + "/12";
                    }
                    if (sum >= 9)
                    {
                        levelPackBlock[2].SetActive(false);
                        levelPackBlock[3].SetActive(true);
                    }
                    else
                    {
                        levelPackBlock[2].SetActive(true);
                        levelPackBlock[3].SetActive(false);
                    }
                    break;
                case 2:
                    
                    if (sum < 10) {
                        levelPackProgress[2].text = "0" + sum + "/16";
                    } else {
                        levelPackProgress[2].text = string.Empty + sum + "/16";
                    }
                    if (sum >= 12)
                    {
                        levelPackBlock[4].SetActive(false);
                        levelPackBlock[5].SetActive(true);
                    }
                    else
                    {
                        levelPackBlock[4].SetActive(true);
                        levelPackBlock[5].SetActive(false);
                    }
                    break;
                case 3:                
                    if(sum<10) {
                        levelPackProgress[3].text = "0" + sum + "/20";
                    } else {
                        levelPackProgress[3].text = string.Empty + sum + "/20";
                    }
                    // Pack 3 toggles two block pairs together, 6/7 and 10/11.
                    if (sum >= 16)
                    {
                        levelPackBlock[6].SetActive(false);
                        levelPackBlock[10].SetActive(false);
                        levelPackBlock[7].SetActive(true);
                        levelPackBlock[11].SetActive(true);
                    }
                    else
                    {
                        levelPackBlock[6].SetActive(true);
                        levelPackBlock[10].SetActive(true);
                        levelPackBlock[7].SetActive(false);
                        levelPackBlock[11].SetActive(false);
                    }
                    break;
                case 4:
                
                    if(sum<10) {
                        levelPackProgress[4].text = "0" + sum + "/25";
                    } else {
                        levelPackProgress[4].text = string.Empty + sum + "/25";
                    }
                    if (sum >= 17)
                    {
                        levelPackBlock[8].SetActive(false);
                        levelPackBlock[9].SetActive(true);
                    }
                    else
                    {
                        levelPackBlock[8].SetActive(true);
                        levelPackBlock[9].SetActive(false);
                    }
                    break;              
                // Packs 5 to 8 only update their counter text and toggle no blocks.
                case 5:
                    if (sum < 10) {
                        levelPackProgress[5].text = "0" + sum + "/25";
                    } else {
                        levelPackProgress[5].text = string.Empty + sum + "/25";
                    }
                    break;
                case 6:
                    if (sum < 10) {
                        levelPackProgress[6].text = "0" + sum + "/25";
                    } else {
                        levelPackProgress[6].text = string.Empty + sum + "/25";
                    }
                    break;
                case 7:
                    if (sum < 10) {
                        levelPackProgress[7].text = "0" + sum + "/25";
                    } else {
                        levelPackProgress[7].text = string.Empty + sum + "/25";
                    }
                    break;
                case 8:
                    if (sum < 10) {
                        levelPackProgress[8].text = "0" + sum + "/25";
                    } else {
                        levelPackProgress[8].text = string.Empty + sum + "/25";
                    }
                    break;                   
                default:
                    break;
            }           
        }
    }

    /// <summary>
    /// Writes GM's current level label into the text at index area; loop passes the target slot and
    /// changeMainLevel passes the starting slot.
    /// </summary>
    public void setCurrentLevelText(int area) {
        levelText[area].text = GM.instance.getLevelTextID();
    }
    
    /// <summary>
    /// Crowns are refreshed for the selected pack first, then the totals for all nine packs.
    /// </summary>
    public void levelCleared() {
        changeLevelPacksCrowns(GM.instance.selectedLevelPack);
		changeLevelPackProgress ();
    }

    private void Awake()
    {
        // The date comes from the device's local clock and current culture at the moment Awake
        // runs.
        dailyText.text = "The following levels are generated automatically everyday.\nThese are the levels corresponding to "
            + System.DateTime.Now.ToString("MMMM - dd - yyyy");
        if (instance == null)
            instance = this;
        else if (instance != this)
            Destroy(gameObject);
    }

    

	void Update() {
        
        // Counts down from the inspector value, and when the timer drops below zero the version
        // object is shown once; after that the negative value keeps this branch from running
        // again.
        if (versionFadeInTime > 0)
        {
            versionFadeInTime -= UnityEngine.Time.deltaTime;
            if (versionFadeInTime < 0)
            {
                showVersionOnStart();
            }
        }
    }
}
