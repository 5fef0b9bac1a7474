/*
 * Runs a sequence-memory round on a nine-cell grid. show_boxes lights level + 3 distinct random
 * cells blue, one at a time, and only then enables the buttons. The box handlers check each tap
 * against selected_indexes in order, using playing_index as a shared cursor. A wrong tap costs 5
 * points and starts GameEnd. When Update sees the whole sequence tapped, it awards 10 points and
 * starts next_question, which counts the round, may raise the level and loads the next pattern.
 * Level, score and the two counters come from PlayerPrefs at Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FollowGameScript : MonoBehaviour
{
	/// <summary>
	/// Cells of the current pattern, in the order they were shown. Taps must follow this order.
	/// </summary>
	List<int> selected_indexes;
	public Transform gridbox;
	/// <summary>
	/// Rounds solved at the current level. It is not saved, so it restarts at 0 whenever the scene
	/// starts.
	/// </summary>
	int position;
	int level;
	int score;
	int no_of_correct;
	int no_of_false;
	int playing_index;
    public Transform level_lable;
    public Transform correct_lable;
    public Transform falses_lable;
    public Transform score_lable;

    public Transform Panel;

    void Start()
	{
		selected_indexes = new List<int>();
		read_from_prefs();
        update_score_panel();
		load_question_in_ui();
	}

	void Update()
	{
		if (playing_index == (level + 3)) // player has played the game
		{
			// Resetting the cursor first makes this fire once per solved pattern, even though
			// Update runs every frame while next_question waits.
			playing_index = 0;
			score += 10;
            StartScreen.correct.Play();
            StartCoroutine("next_question");
		}
	}
	/// <summary>
	/// The chosen cells are distinct, so tapping a cell that is already green also takes the
	/// failure branch. The eight handlers below repeat this with child indexes 1 to 8.
	/// </summary>
	public void box1_click()
	{
		if (selected_indexes[playing_index] == 0)
		{
			gridbox.GetChild(0).GetComponent<Image>().color = Color.green;
			playing_index++;
		}
		else
		{
			gridbox.GetChild(0).GetComponent<Image>().color = Color.red;
			no_of_false++;
			score -= 5;
            update_score_panel();
            StartCoroutine("GameEnd");
		}
	}
	public void box2_click()
	{
		if (selected_indexes[playing_index] == 1)
		{
			gridbox.GetChild(1).GetComponent<Image>().color = Color.green;
			playing_index++;
		}
		else
		{
			gridbox.GetChild(1).GetComponent<Image>().color = Color.red;
			no_of_false++;
			score -= 5;
            update_score_panel();
            StartCoroutine("GameEnd");
		}
	}
	public void box3_click()
	{
		if (selected_indexes[playing_index] == 2)
		{
			gridbox.GetChild(2).GetComponent<Image>().color = Color.green;
			playing_index++;
		}
		else
		{
			gridbox.GetChild(2).GetComponent<Image>().color = Color.red;
			no_of_false++;
			score -= 5;
            update_score_panel();
            StartCoroutine("GameEnd");
        }
	}
	public void box4_click()
	{
		if (selected_indexes[playing_index] == 3)
		{
			gridbox.GetChild(3).GetComponent<Image>().color = Color.green;
			playing_index++;
		}
		else
		{
			gridbox.GetChild(3).GetComponent<Image>().color = Color.red;
			no_of_false++;
			score -= 5;
            update_score_panel();
            StartCoroutine("GameEnd");
		}
	}
	public void box5_click()
	{
		if (selected_indexes[playing_index] == 4)
		{
			gridbox.GetChild(4).GetComponent<Image>().color = Color.green;
			playing_index++;
		}
		else
		{
			gridbox.GetChild(4).GetComponent<Image>().color = Color.red;
			no_of_false++;
			score -= 5;
            update_score_panel();
            StartCoroutine("GameEnd");
		}
	}
	public void box6_click()
	{
		if (selected_indexes[playing_index] == 5)
		{
			gridbox.GetChild(5).GetComponent<Image>().color = Color.green;
			playing_index++;
		}
		else
		{
			gridbox.GetChild(5).GetComponent<Image>().color = Color.red;
			no_of_false++;
			score -= 5;
			update_score_panel();
            StartCoroutine("GameEnd");
		}
	}
	public void box7_click()
	{
		if (selected_indexes[playing_index] == 6)
		{
			gridbox.GetChild(6).GetComponent<Image>().color = Color.green;
			playing_index++;
		}
		else
		{
			gridbox.GetChild(6).GetComponent<Image>().color = Color.red;
			no_of_false++;
			score -= 5;
            update_score_panel();
            StartCoroutine("GameEnd");
		}
	}
	public void box8_click()
	{
		if (selected_indexes[playing_index] == 7)
		{
			gridbox.GetChild(7).GetComponent<Image>().color = Color.green;
			playing_index++;
		}
		else
		{
			gridbox.GetChild(7).GetComponent<Image>().color = Color.red;
			no_of_false++;
			score -= 5;
            update_score_panel();
            StartCoroutine("GameEnd");
		}
	}
	public void box9_click()
	{
		if (selected_indexes[playing_index] == 8)
		{
			gridbox.GetChild(8).GetComponent<Image>().color = Color.green;
			playing_index++;
		}
		else
		{
			gridbox.GetChild(8).GetComponent<Image>().color = Color.red;
			no_of_false++;
			score -= 5;
            update_score_panel();
            StartCoroutine("GameEnd");
		}
	}

	void choose_indexes()
	{
		StartCoroutine("show_boxes");
	}

	void load_question_in_ui()
	{
		reset_gridbox();
		choose_indexes();
		StopCoroutine("next_question");
	}

	void reset_gridbox()
	{
		selected_indexes.Clear();
		// Assumes gridbox has at least nine children, each with an Image and a Button.
		for (int k = 0; k < 9; k++)
		{
			gridbox.GetChild(k).GetComponent<Image>().color = Color.black;
		}
		// Buttons stay off while the pattern is shown, so early taps do nothing.
		enable_or_disable_boxes(false);
	}

	IEnumerator show_boxes()
	{
		int index = 0;
		playing_index = 0;
		// A duplicate pick undoes k-- and draws again, so the loop ends only after level + 3
		// distinct cells. next_question raises level only while it is below 6, so the count stays
		// at most 9. At 0.6 s per cell, level 2 shows 5 cells over 3 s.
		for (int k = 0; k < level + 3; k++)
		{
			index = Random.Range(0, 9);
			if (selected_indexes.IndexOf(index) == -1)
			{
				selected_indexes.Add(index);
				gridbox.GetChild(index).GetComponent<Image>().color = Color.blue;
				yield return new WaitForSeconds(0.6f);
			}
			else
				k--;
		}
		// Shown cells stay blue, and input opens only after the full sequence is out.
		enable_or_disable_boxes(true);
		StopCoroutine("show_boxes");
	}

	IEnumerator next_question()
	{
		// The 1 s pause keeps the green taps visible before reset_gridbox paints the grid black.
		// The boxes are off during it, so the finished sequence cannot be tapped and scored again.
		enable_or_disable_boxes(false);
		yield return new WaitForSeconds(1f);
		position++;
		playing_index = 0;
		// After 20 solved rounds at one level, the level rises by one and position restarts. For
		// example, level 0 with 3 cells becomes level 1 with 4 cells. At level 6, position simply
		// keeps counting.
		if (position == 20 && level < 6)
		{
            StartScreen.level.Play();
			level = level + 1;
			position = 0;
		}
        // The 10 points that Update added appear on the panel only here, after the pause.
        no_of_correct++;
        update_score_panel();
        load_question_in_ui();
	}

	void enable_or_disable_boxes(bool dir)
	{
		for (int k = 0; k < 9; k++)
		{
			gridbox.GetChild(k).gameObject.GetComponent<Button>().enabled = dir;
		}
	}
	
	void update_score_panel()
	{
        level_lable.gameObject.GetComponent<Text>().text = level.ToString();
        correct_lable.gameObject.GetComponent<Text>().text = no_of_correct.ToString();
        falses_lable.gameObject.GetComponent<Text>().text = no_of_false.ToString();
        score_lable.gameObject.GetComponent<Text>().text = score.ToString();
    }
	void read_from_prefs()
	{
		level = PlayerPrefs.GetInt("follow_level", 0);
		score = PlayerPrefs.GetInt("follow_score", 0);
		no_of_correct = PlayerPrefs.GetInt("follow_no_of_correct", 0);
		no_of_false = PlayerPrefs.GetInt("follow_no_of_false", 0);
	}

	/// <summary>
	/// This is the only place that saves, and it runs only from GameEnd, so progress is stored only
	/// when a round is lost. back_to_menu leaves without saving.
	/// </summary>
	void write_back_to_prefs()
	{
		PlayerPrefs.SetInt("follow_level", level);
		PlayerPrefs.SetInt("follow_score", score);
		PlayerPrefs.SetInt("follow_no_of_correct", no_of_correct);
		PlayerPrefs.SetInt("follow_no_of_false", no_of_false);
	}

	IEnumerator GameEnd()
	{
		// The boxes go off at the first wrong tap, so further taps cannot cost points again.
		enable_or_disable_boxes(false);
        Ads_Script.current.ShowFullScreenAd();
        StartScreen.wrong.Play();
        yield return new WaitForSeconds(0.7f);
        write_back_to_prefs();
		// Disabling the script stops Update, so no round can be awarded after the loss.
		this.transform.gameObject.GetComponent<FollowGameScript>().enabled = false;
		Panel.gameObject.SetActive(true);
		StopCoroutine("GameEnd");
	}

	public void back_to_menu()
	{
		SceneManager.LoadScene("GameSelect");
	}
}
